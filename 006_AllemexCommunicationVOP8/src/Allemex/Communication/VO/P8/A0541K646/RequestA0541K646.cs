using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541K646
{
    /// <summary>
    /// Request body for looking up business consignment approval records. The reply arrives as
    /// ResponseA0541K646.
    /// </summary>
    public class RequestA0541K646 : RequestMsgBodyEntity
    {
        private string _BrEntrstAprvFormID;
        /// <summary>
        /// 영업 위탁 승인 양식 ID
        /// </summary>
        public string BrEntrstAprvFormID{get{return _BrEntrstAprvFormID;}set{_BrEntrstAprvFormID = value;}}
        private string _AprvPsnID;
        /// <summary>
        /// 승인 담당자 ID
        /// </summary>
        public string AprvPsnID{get{return _AprvPsnID;}set{_AprvPsnID = value;}}
        private string _AprvPsnNm;
        /// <summary>
        /// 승인 담당자 명
        /// </summary>
        public string AprvPsnNm{get{return _AprvPsnNm;}set{_AprvPsnNm = value;}}	
        private string _DrvtBsnTpCd;
        /// <summary>
        /// 파생 업무 구분 코드
        /// </summary>
        public string DrvtBsnTpCd{get{return _DrvtBsnTpCd;}set{_DrvtBsnTpCd = value;}}
        private string _FnMktClntECEntrstStCd;
        /// <summary>
        /// 금융 시장 고객 EC 위탁 상태코드
        /// </summary>
        public string FnMktClntECEntrstStCd{get{return _FnMktClntECEntrstStCd;}set{_FnMktClntECEntrstStCd = value;}}
        private string _FnMkTnTpCd;
        /// <summary>
        /// 금융 시장 거래 유형 코드
        /// </summary>
        public string FnMkTnTpCd{get{return _FnMkTnTpCd;}set{_FnMkTnTpCd = value;}}
        private string _CstID;
        /// <summary>
        /// 고객 ID
        /// </summary>
        public string CstID{get{return _CstID;}set{_CstID = value;}}
        /// <summary>
        /// Start and end dates are plain strings, so their format and whether start comes before
        /// end are left to the caller and the receiving service.
        /// </summary>
        private string _EntrstStDt;
        /// <summary>
        /// 위탁 시작 일자
        /// </summary>
        public string EntrstStDt{get{return _EntrstStDt;}set{_EntrstStDt = value;}}
        private string _EntrstEdDt;
        /// <summary>
        /// 위탁 종료 일자
        /// </summary>
        public string EntrstEdDt{get{return _EntrstEdDt;}set{_EntrstEdDt = value;}}
        /// <summary>
        /// The same indicator field also appears on RequestA0541K643, so both requests carry it in
        /// the same string form.
        /// </summary>
        private string _HBBnkTxnInd;
        /// <summary>
        /// 본점이체 여부_조회 지시자
        /// </summary>
        public string HBBnkTxnInd{get{return _HBBnkTxnInd;}set{_HBBnkTxnInd = value;}}
    }
}
