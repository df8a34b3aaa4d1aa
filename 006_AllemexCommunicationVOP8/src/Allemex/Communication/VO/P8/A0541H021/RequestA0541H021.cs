using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541H021
{
    /// <summary>
    /// 承销投标订单查看
    /// </summary>
    public class RequestA0541H021 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 债券投标发行信息标识
        /// </summary>
        public string BondBidInvIssuInfID { get; set; }
        /// <summary>
        /// 是否总量跟踪标识
        /// </summary>
        public string FcsInd { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string CstNm { get; set; }

        /// <summary>
        /// 客户内码
        /// </summary>
        public string CstID { get; set; }

        /// <summary>
        /// 客户编号
        /// </summary>
        public string EmpeIdLandNm { get; set; }

        /// <summary>
        /// Unlike the other members here this identifier has no summary; it sits beside the
        /// customer fields as one more plain string with no default.
        /// </summary>
        public string PDID { get; set; }
    }
}
