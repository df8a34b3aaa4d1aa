using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541H237
{
    /// <summary>
    /// Request body that proposes fund trades for one customer and seller. Every field is a string,
    /// so amounts, counts and dates travel as text and are not checked here. OrdrGRP is never
    /// initialised, so it stays null until a caller assigns a list.
    /// </summary>
    public class RequestA0541H237 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 완제구분
        /// </summary>
        public string MnpltInd { get; set; }

        /// <summary>
        /// 인입출처코드
        /// </summary>
        public string EnqySrcCd { get; set; }

        /// <summary>
        /// 펀드거래제안기록ID
        /// </summary>
        public string FndsTxnOfrRcrdID { get; set; }

        /// <summary>
        /// 고객ID
        /// </summary>
        public string CstID { get; set; }

        /// <summary>
        /// 고객명
        /// </summary>
        public string CstNm { get; set; }

        /// <summary>
        /// EMP사번
        /// </summary>
        public string EMPEIDLANDNM { get; set; }

        /// <summary>
        /// 삭제예정Z
        /// </summary>
        public string EMPENM { get; set; }

        /// <summary>
        /// 로그인사번
        /// </summary>
        public string PDID { get; set; }

        /// <summary>
        /// 판매자ID
        /// </summary>
        public string TrdrID { get; set; }

        /// <summary>
        /// 판매자명
        /// </summary>
        public string TrdrNm { get; set; }

        /// <summary>
        /// 펀드거래주문기록
        /// </summary>
        public List<RequestOrdrGrp> OrdrGRP { get; set; }

    }

    /// <summary>
    /// One order in a proposal. RECORDSEQNO, FndsTxnOrdrRcrdID and OvrlsttnTrckNo also appear on
    /// ResponseOrdrGrp. Keeping them filled lets each returned result be paired with the order it
    /// belongs to. ActPrchDys and FndsTxnDcAmt are numeric in meaning but held as strings, so any
    /// parsing or formatting is the caller's job.
    /// </summary>
    public class RequestOrdrGrp
    {
        /// <summary>
        /// 일련번호
        /// </summary>
        public string RECORDSEQNO { get; set; }

        /// <summary>
        /// 펀드거래주문기록ID
        /// </summary>
        public string FndsTxnOrdrRcrdID { get; set; }

        /// <summary>
        /// 펀드거래제안상세ID
        /// </summary>
        public string FndsTxnOfrDtlID { get; set; }

        /// <summary>
        /// 요청회사코드
        /// </summary>
        public string EntrstCtOfTm { get; set; }

        /// <summary>
        /// 운용사펀드ID
        /// </summary>
        public string FnMkTnOpntID { get; set; }

        /// <summary>
        /// 운용사펀드명
        /// </summary>
        public string FnMkTnOpntNm { get; set; }

        /// <summary>
        /// 운용사펀드약관코드
        /// </summary>
        public string FnMkTnDrcCd { get; set; }

        /// <summary>
        /// 운용사펀드권종코드
        /// </summary>
        public string FnMkTnVrtyCd { get; set; }

        /// <summary>
        /// 실거래일수
        /// </summary>
        public string ActPrchDys { get; set; }

        /// <summary>
        /// 종류형태코드
        /// </summary>
        public string ClSpCd { get; set; }

        /// <summary>
        /// 기준일자
        /// </summary>
        public string ValDt { get; set; }

        /// <summary>
        /// 청약일
        /// </summary>
        public string ExDat { get; set; }

        /// <summary>
        /// 펀드거래제안형태코드
        /// </summary>
        public string FndsTxnOfrModCd { get; set; }

        /// <summary>
        /// 펀드거래결정처리내역
        /// </summary>
        public string FndsTxnDclPrcDsc { get; set; }

        /// <summary>
        /// 펀드거래청약금액
        /// </summary>
        public string FndsTxnDcAmt { get; set; }

        /// <summary>
        /// 통화코드
        /// </summary>
        public string CcyCd { get; set; }

        /// <summary>
        /// 외부통합추적번호
        /// </summary>
        public string OvrlsttnTrckNo { get; set; }
      }
}
