
/*
 * Carries one settable string, unvalidated and null until assigned, as query input.
 */
namespace Allemex.Communication.VO.P8.A0551E513
{
    public class QueryCondition
    {
        /// <summary>
        /// 查询方式
        /// </summary>
        public string FrCltFxTnPDTpCd { get; set; }
    }
}
