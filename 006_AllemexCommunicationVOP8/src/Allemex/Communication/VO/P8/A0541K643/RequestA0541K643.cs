using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541K643
{
    /// <summary>
    /// Request body that registers an approval form. On success the reply, ResponseA0541K643,
    /// returns a transaction record ID.
    /// </summary>
    public class RequestA0541K643 : RequestMsgBodyEntity
    {
		private string _BrEntrstAprvFormID;
		/// <summary> 
		/// 영업 위탁 승인 양식 ID
		/// </summary> 
		public string BrEntrstAprvFormID{get{return _BrEntrstAprvFormID;}set{_BrEntrstAprvFormID = value;}}
		private string _AprvFormID;
		/// <summary> 
		/// 승인 양식 ID
		/// </summary> 
		public string AprvFormID{get{return _AprvFormID;}set{_AprvFormID = value;}}
		/// <summary>
		/// The day count is a string, so a non-numeric value is not rejected on the client side.
		/// </summary>
		private string _PyDayDlayDys;
		/// <summary> 
		/// 납입 지연 일수
		/// </summary> 
		public string PyDayDlayDys{get{return _PyDayDlayDys;}set{_PyDayDlayDys = value;}}
		private string _FnMktMgTpCd;
		/// <summary> 
		/// 금융 시장 관리 유형 코드
		/// </summary> 
		public string FnMktMgTpCd{get{return _FnMktMgTpCd;}set{_FnMktMgTpCd = value;}}
		private string _HBBnkTxnInd;
		/// <summary> 
		/// 본점이체 여부_조회 지시자
		/// </summary> 
		public string HBBnkTxnInd{get{return _HBBnkTxnInd;}set{_HBBnkTxnInd = value;}}
	}
}
