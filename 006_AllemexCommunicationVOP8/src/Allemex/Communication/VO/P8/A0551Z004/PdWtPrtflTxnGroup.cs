/*
 * Carries seventeen string values as plain mutable storage that other code fills and reads one
 * property at a time; there is no constructor, method or check. Several property names
 * (CcyPairEngShtNm, CstID, FnMkTnDrcCd, TXNDT and SpotPrc) match those in FwdTxnGroup in this
 * namespace. The two classes share no base type, so such values must be copied across property by
 * property.
 */
namespace Allemex.Communication.VO.P8.A0551Z004
{
    public class PdWtPrtflTxnGroup
    {
        #region 变量定义

        /// <summary>
        /// Fields default to null until their property is assigned.
        /// </summary>
        string oTCPrWgtARID;

        string ccyPairEngShtNm;

        string pdWtPrtflCtCd;

        string pdWtPrtflInd;

        string pdWtPrtflID;

        string pdWtPrtflSubID;

        string cstID;

        string pdWtBsnTpCd;

        string fnMkTnDrcCd;

        string tXNDT;

        string prdWgtExpDt;

        string frCltFxTnCcy1Amt;

        string frCltFxTnCcy2Amt;

        string spotPrc;

        string execPrc;

        string cstPdWtFeePnt;

        string pdWtFeeAmt;

        #endregion

        #region 属性定义

        /// <summary>
        /// Setters store the value exactly as given, so null, empty or oddly formatted text is
        /// accepted without complaint.
        /// </summary>
        public string OTCPrWgtARID { get { return oTCPrWgtARID; } set { oTCPrWgtARID = value; } }
        public string CcyPairEngShtNm { get { return ccyPairEngShtNm; } set { ccyPairEngShtNm = value; } }
        public string PdWtPrtflCtCd { get { return pdWtPrtflCtCd; } set { pdWtPrtflCtCd = value; } }
        public string PdWtPrtflInd { get { return pdWtPrtflInd; } set { pdWtPrtflInd = value; } }
        public string PdWtPrtflID { get { return pdWtPrtflID; } set { pdWtPrtflID = value; } }
        public string PdWtPrtflSubID { get { return pdWtPrtflSubID; } set { pdWtPrtflSubID = value; } }
        public string CstID { get { return cstID; } set { cstID = value; } }
        public string PdWtBsnTpCd { get { return pdWtBsnTpCd; } set { pdWtBsnTpCd = value; } }
        public string FnMkTnDrcCd { get { return fnMkTnDrcCd; } set { fnMkTnDrcCd = value; } }
        public string TXNDT { get { return tXNDT; } set { tXNDT = value; } }
        public string PrdWgtExpDt { get { return prdWgtExpDt; } set { prdWgtExpDt = value; } }
        public string FrCltFxTnCcy1Amt { get { return frCltFxTnCcy1Amt; } set { frCltFxTnCcy1Amt = value; } }
        public string FrCltFxTnCcy2Amt { get { return frCltFxTnCcy2Amt; } set { frCltFxTnCcy2Amt = value; } }
        public string SpotPrc { get { return spotPrc; } set { spotPrc = value; } }
        public string ExecPrc { get { return execPrc; } set { execPrc = value; } }
        public string CstPdWtFeePnt { get { return cstPdWtFeePnt; } set { cstPdWtFeePnt = value; } }
        /// <summary>
        /// As with the rest, reading this before it is set yields null, and assigning it changes no
        /// other field.
        /// </summary>
        public string PdWtFeeAmt { get { return pdWtFeeAmt; } set { pdWtFeeAmt = value; } }

        #endregion
    };
}
