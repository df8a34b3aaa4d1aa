namespace Allemex.Communication.VO.P8.A0551EA14
{
    using Allemex.Communication.Msg;

    /// <summary>
    /// 개인투자자E구매Q    차통화환전정전파 Response break list : 
    /// </summary> 
    public class PdGroup
    {

        /// <summary>
        /// 상품유형코드
        /// </summary> 
        public string FnMkTnTpCd { get; set; }


        /// <summary>
        /// 환율산정방식설명
        /// </summary> 
        public string ExRtDetrModDsc { get; set; }


        /// <summary>
        /// 건별거래Q    t독가능역
        /// </summary> 
        public string PerTxnQot { get; set; }


    }
}
