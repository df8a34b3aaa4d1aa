using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541K646
{
    /// <summary>
    /// Reply to RequestA0541K646. Records are nested in two levels, a list of TrackListVO that each
    /// hold a list of TrackVO. Either list stays null if nothing assigns it, so check for null
    /// before iterating.
    /// </summary>
    public class ResponseA0541K646 : ResponseMsgBodyEntity
    {
        private List<TrackListVO> _TrackListVO;
        public List<TrackListVO> TrackListVO{get{return _TrackListVO;}set{_TrackListVO = value;}}
    }

    /// <summary>
    /// Wrapper that only groups TrackVO records. It adds one nesting level to match the shape of
    /// the message.
    /// </summary>
    public class TrackListVO
    {
        private List<TrackVO> _TrackVO;

        public List<TrackVO> TrackVO
        {
            get { return _TrackVO; }
            set { _TrackVO = value; }
        }
        
    }

    /// <summary>
    /// One approval record in the lookup result. Its first four fields match the names of fields in
    /// the request, so lookup values can be compared against them directly.
    /// </summary>
    public class TrackVO
    {
        private string _BrEntrstAprvFormID;
        /// <summary>
		/// 영업 위탁 승인 양식 ID
		/// </summary>
        public string BrEntrstAprvFormID { get { return _BrEntrstAprvFormID; } set { _BrEntrstAprvFormID = value; } }		
        private string _DrvtBsnTpCd;
        /// <summary>
		/// 파생 업무 구분 코드
		/// </summary>
        public string DrvtBsnTpCd { get { return _DrvtBsnTpCd; } set { _DrvtBsnTpCd = value; } }		
        private string _FnMktClntECEntrstStCd;
        /// <summary>
		/// 금융 시장 고객 EC 위탁 상태코드
		/// </summary>
        public string FnMktClntECEntrstStCd { get { return _FnMktClntECEntrstStCd; } set { _FnMktClntECEntrstStCd = value; } }        
        private string _FnMkTnTpCd;
        /// <summary>
		/// 금융 시장 거래 유형 코드
		/// </summary>
        public string FnMkTnTpCd { get { return _FnMkTnTpCd; } set { _FnMkTnTpCd = value; } }        
        private string _TxnPpsCd;
        /// <summary>
		/// 거래 목적 코드
		/// </summary>
        public string TxnPpsCd { get { return _TxnPpsCd; } set { _TxnPpsCd = value; } }        
        private string _NextAprvPsnNm;
        /// <summary>
		/// 차기 승인 담당자 명
		/// </summary>
        public string NextAprvPsnNm { get { return _NextAprvPsnNm; } set { _NextAprvPsnNm = value; } }        
        private string _ValDt;
        /// <summary>
		/// 유효 일자
		/// </summary>
        public string ValDt { get { return _ValDt; } set { _ValDt = value; } }        
        private string _ExpDlvDt;
        /// <summary>
		/// 예상 인수도 일자
		/// </summary>
        public string ExpDlvDt { get { return _ExpDlvDt; } set { _ExpDlvDt = value; } }        
        private string _NmlPnpCcyCd;
        /// <summary>
		/// 정규화 원리금 통화코드
		/// </summary>
        public string NmlPnpCcyCd { get { return _NmlPnpCcyCd; } set { _NmlPnpCcyCd = value; } }        
        /// <summary>
        /// The amount is kept as a string, so it must be parsed before any arithmetic or sorting.
        /// </summary>
        private string _BOPNmlPnAmt;
        /// <summary>
		/// 본지점 정규화 원리금 금액
		/// </summary>
        public string BOPNmlPnAmt { get { return _BOPNmlPnAmt; } set { _BOPNmlPnAmt = value; } }        
        private string _RspbPsnNm;
        /// <summary>
		/// 담당 책임자 명
		/// </summary>
        public string RspbPsnNm { get { return _RspbPsnNm; } set { _RspbPsnNm = value; } }        
        private string _IttDt;
        /// <summary>
		/// 결재 일자
		/// </summary>
        public string IttDt { get { return _IttDt; } set { _IttDt = value; } }        
        private string _SuprAprvDt;
        /// <summary>
		/// 최상위 승인 일자
		/// </summary>
        public string SuprAprvDt { get { return _SuprAprvDt; } set { _SuprAprvDt = value; } }        
    }
}
