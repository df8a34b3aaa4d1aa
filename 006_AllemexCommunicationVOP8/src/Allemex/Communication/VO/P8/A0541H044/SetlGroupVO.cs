/*
 * Holds one row of eleven string fields under the A0541H044 namespace, each a plain field-backed
 * property. It derives from MvvmLight's ObservableObject, but the setters only assign the private
 * field and call nothing from the base, so setting a property here raises no PropertyChanged
 * event. The eleven names match same-named string properties on RequestA0541H043, which holds
 * these plus RcrdMgTpCd, EmpeIdLandNm and PDID.
 */
namespace Allemex.Communication.VO.P8.A0541H044
{
    /// <summary>
    /// Derives from ObservableObject yet declares only properties and fields, with no constructor
    /// or methods of its own.
    /// </summary>
    public class SetlGroupVO : GalaSoft.MvvmLight.ObservableObject
    {
        /// <summary>
        /// Backing field for ClrAcInfID; unset fields stay null, and any string, including an empty
        /// one, is accepted.
        /// </summary>
        private string _clrAcInfID;

/// <summary>
/// 청산계정ID
/// </summary>
        public string ClrAcInfID
        {
            get { return _clrAcInfID; }
            // Plain assignment: a bound view showing ClrAcInfID sees the new value only when it
            // reads the property again, since no change notification is sent; the same holds for
            // every setter below.
            set { _clrAcInfID = value; }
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
        private string _cstNm;

        /// <summary>
        /// 고객명
        /// </summary>
        public string CstNm
        {
            get { return _cstNm; }
            set { _cstNm = value; }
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
    }
}
