using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541H036
{
    /// <summary>
    /// Request body for an order's distribution record. Every field is a string and may be left
    /// null; only PDID is filled on construction.
    /// </summary>
    public class RequestA0541H036 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 고객투자자배분이력기록ID
        /// </summary>
        public string CstEntrstDstrDlRcrdID { get; set; }
        /// <summary>
        /// 고객투자자주문기록ID
        /// </summary>
        public string CstEntrstOrdrRcrdID { get; set; }
        /// <summary>
        /// 고객ID
        /// </summary>
        public string CstID { get; set; }
        /// <summary>
        /// 펀드종목코드
        /// </summary>
        public string FnMkImtECD { get; set; }
        /// <summary>
        /// 채권입찰투자발행정보ID
        /// </summary>
        public string BondBidInvIssuInfID { get; set; }
        /// <summary>
        /// 운용사코드
        /// </summary>
        public string TsInstCd { get; set; }
        /// <summary>
        /// 고객명
        /// </summary>
        public string CstNm { get; set; }
        /// <summary>
        /// 직원ID및명
        /// </summary>
        public string EmpeIdLandNm { get; set; }
        /// <summary>
        /// PDID
        /// </summary>
        public string PDID { get; set; }
        /// <summary>
        /// 배부표시유형코드
        /// </summary>
        public string DstrShowTpCd { get; set; }

        /// <summary>
        /// Each new request gets its own PDID, so a request object reused for a second send carries
        /// the same PDID unless it is reassigned.
        /// </summary>
        public RequestA0541H036()
        {
            // The argument 0 is passed to GenPdid as it stands; its meaning is not defined in this
            // file.
            PDID = ELBELIA.Core.Util.Pdid.PDID.GetInstance().GenPdid(0);
        }
    }
}
