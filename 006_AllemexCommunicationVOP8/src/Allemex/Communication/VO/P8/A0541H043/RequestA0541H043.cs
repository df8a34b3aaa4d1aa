/*
 * Carries the string fields of the A0541H043 request body, on top of whatever RequestMsgBodyEntity
 * supplies. Every property is a bare wrapper over a private field: the setter stores the value as
 * given, with no trimming, length or format check, and an unset field stays null. Only PDID starts
 * with a value, so a new instance already holds its message code without the caller setting it.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541H043
{
    /// <summary>
    /// Inherits from RequestMsgBodyEntity, so it can be passed wherever that base body type is
    /// expected; it adds no methods, only properties.
    /// </summary>
    public class RequestA0541H043 : RequestMsgBodyEntity
    {
        /// <summary>
        /// Backing field for RcrdMgTpCd; like the other fields here except the PDID one, it
        /// defaults to null.
        /// </summary>
        private string _rcrdMgTpCd;

        /// <summary>
        /// 기록관리유형코드
        /// </summary>
        public string RcrdMgTpCd
        {
            get { return _rcrdMgTpCd; }
            set { _rcrdMgTpCd = value; }
        }
        private string _clrAcInfID;

        /// <summary>
        /// 청산계정ID
        /// </summary>
        public string ClrAcInfID
        {
            get { return _clrAcInfID; }
            set { _clrAcInfID = value; }
        }
        private string _ourPartyOpntInd;

        /// <summary>
        /// 당사측의견구분
        /// </summary>
        public string OurPartyOpntInd
        {
            get { return _ourPartyOpntInd; }
            set { _ourPartyOpntInd = value; }
        }
        private string _cptlAccAccNm;

        /// <summary>
        /// 자본계정계좌명
        /// </summary>
        public string CptlAccAccNm
        {
            get { return _cptlAccAccNm; }
            set { _cptlAccAccNm = value; }
        }
        private string _cptlAccNo;

        /// <summary>
        /// 자본계정계좌번호
        /// </summary>
        public string CptlAccNo
        {
            get { return _cptlAccNo; }
            set { _cptlAccNo = value; }
        }
        private string _dpBkNm;

        /// <summary>
        /// 예금은행명
        /// </summary>
        public string DpBkNm
        {
            get { return _dpBkNm; }
            set { _dpBkNm = value; }
        }
        private string _setlDepBnkNo;

        /// <summary>
        /// 결제예금은행번호
        /// </summary>
        public string SetlDepBnkNo
        {
            get { return _setlDepBnkNo; }
            set { _setlDepBnkNo = value; }
        }
        private string _bigASmlAmtTpCd;

        /// <summary>
        /// 대건소건유형코드
        /// </summary>
        public string BigASmlAmtTpCd
        {
            get { return _bigASmlAmtTpCd; }
            set { _bigASmlAmtTpCd = value; }
        }
        private string _rcrdModPsnID;

        /// <summary>
        /// 기록수정자ID
        /// </summary>
        public string RcrdModPsnID
        {
            get { return _rcrdModPsnID; }
            set { _rcrdModPsnID = value; }
        }
        private string _rcrdModPsnNm;

        /// <summary>
        /// 기록수정자명
        /// </summary>
        public string RcrdModPsnNm
        {
            get { return _rcrdModPsnNm; }
            set { _rcrdModPsnNm = value; }
        }
        private string _cstNm;

        /// <summary>
        /// 고객명
        /// </summary>
        public string CstNm
        {
            get { return _cstNm; }
            set { _cstNm = value; }
        }
        private string _cstID;

        /// <summary>
        /// 고객ID
        /// </summary>
        public string CstID
        {
            get { return _cstID; }
            set { _cstID = value; }
        }
        /// <summary>
        /// EmpeIdLandNm and RcrdMgTpCd have no counterpart in SetlGroupVO; the other eleven data
        /// properties match its names one for one.
        /// </summary>
        private string _empeIdLandNm;

        /// <summary>
        /// 사원ID지명
        /// </summary>
        public string EmpeIdLandNm
        {
            get { return _empeIdLandNm; }
            set { _empeIdLandNm = value; }
        }
        /// <summary>
        /// Defaults to "P8A0541H043", the P8 prefix joined to this request's own code; the setter
        /// lets a caller replace it, which changes the identifier this body carries.
        /// </summary>
        private string _pDID = "P8A0541H043";

        /// <summary>
        /// PDID
        /// </summary>
        public string PDID
        {
            get { return _pDID; }
            set { _pDID = value; }
        }
    }
}
