/*
 * Holds one row of customer detail data as seventeen string properties, each backed by its own
 * private field, with no logic between them. The first ten properties and the last one match
 * CusGroup by name and order, and six more sit between them. Nothing here converts, validates or
 * links the values. An instance only carries what a caller assigns, and any property it never sets
 * stays null.
 */
namespace Allemex.Communication.VO.P8.A0551EA08
{
    /// <summary>
    /// Code that copies between this type and CusGroup can map the eleven shared property names
    /// directly, but it has to handle the six extra properties separately.
    /// </summary>
    public class CusDetailGroup
    {
        #region CstID

        private string cstID;

        public string CstID
        {
            get { return cstID; }
            // Every setter in this class stores the value exactly as given: no trimming, no null
            // or empty check, no length or format check.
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


        #region CstPrefLvlInd

        /// <summary>
        /// CstPrefLvlInd through CashBuyPrfrPntNum are the six properties that CusGroup does not
        /// have.
        /// </summary>
        private string cstPrefLvlInd;

        public string CstPrefLvlInd
        {
            get { return cstPrefLvlInd; }
            set { cstPrefLvlInd = value; }
        }

        #endregion


        #region PrefStrtAmt

        /// <summary>
        /// Held as a string like every other value here, so any arithmetic or comparison needs the
        /// caller to parse it first, and to handle null or text that will not parse.
        /// </summary>
        private string prefStrtAmt;

        public string PrefStrtAmt
        {
            get { return prefStrtAmt; }
            set { prefStrtAmt = value; }
        }

        #endregion


        #region ExgSellPrfrPntNum

        /// <summary>
        /// The four PrfrPntNum properties are independent fields; nothing keeps them consistent
        /// with each other or with the other properties.
        /// </summary>
        private string exgSellPrfrPntNum;

        public string ExgSellPrfrPntNum
        {
            get { return exgSellPrfrPntNum; }
            set { exgSellPrfrPntNum = value; }
        }

        #endregion


        #region ExgBuyPrfrPntNum

        private string exgBuyPrfrPntNum;

        public string ExgBuyPrfrPntNum
        {
            get { return exgBuyPrfrPntNum; }
            set { exgBuyPrfrPntNum = value; }
        }

        #endregion


        #region CashSellPrfrPntNum

        private string cashSellPrfrPntNum;

        public string CashSellPrfrPntNum
        {
            get { return cashSellPrfrPntNum; }
            set { cashSellPrfrPntNum = value; }
        }

        #endregion


        #region CashBuyPrfrPntNum

        private string cashBuyPrfrPntNum;

        public string CashBuyPrfrPntNum
        {
            get { return cashBuyPrfrPntNum; }
            set { cashBuyPrfrPntNum = value; }
        }

        #endregion


        #region FnMkTnTpCd

        /// <summary>
        /// Declared last here, as in CusGroup, so both types keep the same relative order for their
        /// shared properties.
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
        /// Does nothing, so a new instance has all seventeen fields null until each is assigned.
        /// </summary>
        public CusDetailGroup()
        {
        }
        
        #endregion
    }
}
