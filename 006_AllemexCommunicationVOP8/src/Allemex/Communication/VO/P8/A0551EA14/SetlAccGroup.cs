namespace Allemex.Communication.VO.P8.A0551EA14
{
    using Allemex.Communication.Msg;

    /// <summary>
    /// 개인투자자E구매Q    차통화환전정전파 Response break list : 
    /// </summary> 
    public class SetlAccGroup
    {

        /// <summary>
        /// 계좌ID
        /// </summary> 
        public string ACCID { get; set; }


        /// <summary>
        /// 계좌명
        /// </summary> 
        public string AccNm { get; set; }


        /// <summary>
        /// 통화코드
        /// </summary> 
        public string CcyCd { get; set; }


        /// <summary>
        /// 현금통화코드
        /// </summary> 
        public string CshExCd { get; set; }


        /// <summary>
        /// 가용잔액
        /// </summary> 
        public string AvlBal { get; set; }


        /// <summary>
        /// 예금기관등록번호
        /// </summary> 
        public string DpBkInNo { get; set; }


        /// <summary>
        /// 제공기관지역코드
        /// </summary> 
        public string OrgInstRgonCd { get; set; }


        /// <summary>
        /// 계좌유형코드
        /// </summary> 
        public string SetlAccTpCd { get; set; }


    }
}
