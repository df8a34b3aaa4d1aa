namespace Allemex.Communication.VO.P8.A0551EA14
{
    using Allemex.Communication.Msg;

    /// <summary>
    /// 개인투자자E구매Q    차통화환전정전파 Request
    /// </summary> 
    public class RequestA0551EA14 : RequestMsgBodyEntity
    {

        /// <summary>
        /// 조회구분
        /// </summary> 
        public string EnqrInd { get; set; }


        /// <summary>
        /// 외국인 거주자구분코드
        /// </summary> 
        public string FnMkTnTpCd { get; set; }


        /// <summary>
        /// 외국인시장업무구분코드
        /// </summary> 
        public string FnMktBsnTpCd { get; set; }


        /// <summary>
        /// 고객ID
        /// </summary> 
        public string CstID { get; set; }


        /// <summary>
        /// 통화코드
        /// </summary> 
        public string CcyCd { get; set; }


        /// <summary>
        /// 상대고객환전자기금특성코드
        /// </summary> 
        public string FrCltFxTnFndsCharCd { get; set; }


        /// <summary>
        /// 외환가격파생상품수단재산권구분코드
        /// </summary> 
        public string FXPrcDetrModCd { get; set; }


        /// <summary>
        /// 상대고객환전자기금성격코드
        /// </summary> 
        public string FrCltFxTnNEFndsCharCd { get; set; }


    }
}
