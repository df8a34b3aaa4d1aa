using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551E662
{
    /// <summary>
    /// Request body for A0551E662. Every filter is a string and none gets a default value, so a
    /// field left unset stays null.
    /// </summary>
    public class RequestA0551E662 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 대외거래ID
        /// </summary>
        public string FXEtrsTxArID { get; set; }
        public string HdlInsID { get; set; }
        public string FrCltFxTnPDTpCd { get; set; }
        /// <summary>
        /// IP번호
        /// </summary>
        public string IPNm { get; set; }
        public string FnMkTnDrcCd { get; set; }
        /// <summary>
        /// 통화쌍영문약명
        /// </summary>
        public string CcyPairEngShtNm { get; set; }
        public string LCSDsc { get; set; }
        public string FnMktOfrTpCd { get; set; }
        /// <summary>
        /// 거래일자시작
        /// </summary>
        public string TxnDtStrt { get; set; }
        /// <summary>
        /// 거래일자종료
        /// </summary>
        public string TxnDtEnd { get; set; }
        /// <summary>
        /// 요청메시지고유번호
        /// </summary>
        public string RqsMsgIDNo { get; set; }
        /// <summary>
        /// 조회시작날짜시간
        /// </summary>
        public string StDtTm { get; set; }
        /// <summary>
        /// 조회종료날짜시간
        /// </summary>
        public string EdDtTm { get; set; }
        /// <summary>
        /// 고객ID
        /// </summary>
        public string CstID { get; set; }
        /// <summary>
        /// 외환거래실행ID
        /// </summary>
        public string FxTnARID { get; set; }
        public string OrgInstRgonCd { get; set; }
        /// <summary>
        /// 외환시장업무종류코드
        /// </summary>
        public string FnMktBsnTpCd { get; set; }
        /// <summary>
        /// 상품주문종류코드
        /// </summary>
        public string PdOrdTpCd { get; set; }
        /// <summary>
        /// 채널종류코드
        /// </summary>
        public string ChnlTpCd { get; set; }
        /// <summary>
        /// 채널대분류코드
        /// </summary>
        public string ChnlLrgClssCd { get; set; }
        public string ChnlSmlCgyCd { get; set; }
        /// <summary>
        /// 상품주문유효일시
        /// </summary>
        public string PdOrdVldDtTm { get; set; }
        /// <summary>
        /// 결제일
        /// </summary>
        public string DstlDlvDt { get; set; }

        /// <summary>
        /// The constructor only chains to the base class, so any shared header setup comes from
        /// RequestMsgBodyEntity.
        /// </summary>
        public RequestA0551E662()
            : base()
        {
        }
    }

    /// <summary>
    /// Response body for A0551E662. OdrList is never assigned by the constructor, so it stays null
    /// until the deserializer sets it; callers should treat null and an empty list as "no matching
    /// orders".
    /// </summary>
    public class ResponseA0551E662 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// 내역리스트
        /// </summary>
        public List<OdrListVO> OdrList { get; set; }

        public ResponseA0551E662()
            : base()
        {
        }
    }
}
