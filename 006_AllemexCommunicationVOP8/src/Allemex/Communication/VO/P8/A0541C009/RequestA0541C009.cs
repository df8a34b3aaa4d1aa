using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541C009
{
    /// <summary>
    /// Request body for the A0541C009 bond lookup. Every field is a string, so dates, terms and
    /// codes travel in whatever text format the server expects; nothing here checks or converts
    /// them. A property left null is sent or omitted according to the serializer settings, which
    /// decides whether it narrows the search.
    /// </summary>
    public class RequestA0541C009 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 종목코드
        /// </summary>
        public string BondCd { get; set; }
        /// <summary>
        /// 조회구분
        /// </summary>
        public string EnqrInd { get; set; }
        /// <summary>
        /// 파생어표시약어
        /// </summary>
        public string FnMkImtShrtNm { get; set; }
        /// <summary>
        /// 파생상품표시정식명
        /// </summary>
        public string FnMkImtFullNm { get; set; }
        /// <summary>
        /// 채권유형코드
        /// </summary>
        public string BondTpCd { get; set; }
        /// <summary>
        /// 유통시장코드
        /// </summary>
        public string MktCd { get; set; }
        /// <summary>
        /// 발행일
        /// </summary>
        public string IssuDt { get; set; }
        /// <summary>
        /// 발행만기일
        /// </summary>
        public string IssuEdDt { get; set; }
        /// <summary>
        /// 최단만기
        /// </summary>
        public string MinTrm { get; set; }
        /// <summary>
        /// 최장만기
        /// </summary>
        public string LgstTrm { get; set; }
        /// <summary>
        /// 파생시장금리유형코드
        /// </summary>
        public string FnMktIntRtTpCd { get; set; }
        /// <summary>
        /// 발행기관코드
        /// </summary>
        public string IssuInsID { get; set; }
        /// <summary>
        /// 채권결제소스코드
        /// </summary>
        public string BondVrtySrcCd { get; set; }
    }
}
