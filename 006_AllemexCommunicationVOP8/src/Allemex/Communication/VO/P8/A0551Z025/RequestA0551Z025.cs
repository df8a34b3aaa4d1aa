/*
 * Request body for A0551Z025, sending customer, employee and operator identifier strings; the
 * matching response type carries a customer identifier and a list of CustPriceReminderInfo
 * reminder entries.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551Z025
{
    public class RequestA0551Z025: RequestMsgBodyEntity
    {
        /// <summary>
        /// 客户标识CstID
        /// </summary>
        public string CstID { get; set; }
        /// <summary>
        /// 员工标识及姓名EmpeIdLandNm
        /// </summary>
        public string EmpeIdLandNm { get; set; }
        /// <summary>
        /// 操作人员标识EntpOprID
        /// </summary>
        public string EntpOprID { get; set; }
    }
}
