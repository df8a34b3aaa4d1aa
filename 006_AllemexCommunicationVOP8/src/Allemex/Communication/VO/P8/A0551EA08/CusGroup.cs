/*
 * Carries one row of customer group data as eleven string properties, each a plain get/set over a
 * private field. Its properties match by name the first ten and the last property of
 * CusDetailGroup, which adds six more. No value is checked, converted or derived. Every property
 * starts null and stays null until a caller sets it.
 */
namespace Allemex.Communication.VO.P8.A0551EA08
{
    /// <summary>
    /// 고객그룹조회
    /// </summary>
    public class CusGroup
    {
        #region CstID

        /// <summary>
        /// All eleven backing fields follow the same pattern: the property returns the field and
        /// the setter overwrites it with whatever value is given, null included.
        /// </summary>
        private string cstID;

        public string CstID
        {
            get { return cstID; }
            set { cstID = value; }
        }

        #endregion


        #region CstNm

        private string cstNm;

        public string CstNm
        {
            get { return cstNm; }
            set { cstNm = value; }
        }

        #endregion


        #region ChnlLrgClssCd

        private string chnlLrgClssCd;

        public string ChnlLrgClssCd
        {
            get { return chnlLrgClssCd; }
            set { chnlLrgClssCd = value; }
        }

        #endregion


        #region ChnlSmlCgyCd

        private string chnlSmlCgyCd;

        public string ChnlSmlCgyCd
        {
            get { return chnlSmlCgyCd; }
            set { chnlSmlCgyCd = value; }
        }

        #endregion


        #region ChnlTpCd

        private string chnlTpCd;

        public string ChnlTpCd
        {
            get { return chnlTpCd; }
            set { chnlTpCd = value; }
        }

        #endregion


        #region CcyPairEngShtNm

        private string ccyPairEngShtNm;

        public string CcyPairEngShtNm
        {
            get { return ccyPairEngShtNm; }
            set { ccyPairEngShtNm = value; }
        }

        #endregion


        #region PrefMtdCd

        private string prefMtdCd;

        public string PrefMtdCd
        {
            get { return prefMtdCd; }
            set { prefMtdCd = value; }
        }

        #endregion


        #region PrefAmtCcyCd

        private string prefAmtCcyCd;

        public string PrefAmtCcyCd
        {
            get { return prefAmtCcyCd; }
            set { prefAmtCcyCd = value; }
        }

        #endregion


        #region PrefStDt

        private string prefStDt;

        public string PrefStDt
        {
            get { return prefStDt; }
            set { prefStDt = value; }
        }

        #endregion


        #region PrefTmDt

        private string prefTmDt;

        public string PrefTmDt
        {
            get { return prefTmDt; }
            set { prefTmDt = value; }
        }

        #endregion


        #region FnMkTnTpCd

        /// <summary>
        /// Kept last, matching its place in CusDetailGroup, so the two types list their shared
        /// properties in the same order.
        /// </summary>
        private string fnMkTnTpCd;

        public string FnMkTnTpCd
        {
            get { return fnMkTnTpCd; }
            set { fnMkTnTpCd = value; }
        }

        #endregion


        #region Constructor

        /// <summary>
        /// Empty constructor; callers fill the object property by property.
        /// </summary>
        public CusGroup()
        {
        }

        #endregion
    }
}
