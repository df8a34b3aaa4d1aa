/*
 * Holds thirteen string values as a mutable object with no behaviour of its own. Each private
 * field is read and written only through its matching public property, and nothing is parsed,
 * checked or converted on the way in or out.
 */
namespace Allemex.Communication.VO.P8.A0551Z004
{
    public class FwdTxnGroup
    {
        #region 变量定义

        /// <summary>
        /// Every field starts as null, so a property that was never set returns null rather than an
        /// empty string.
        /// </summary>
        string frCltFnMkTnARID;

        string cstID;

        string ccyPairEngShtNm;

        string fnMkTnTpCd;

        string fnMktBsnTpCd;

        string fnMkTnDrcCd;

        string tXNDT;

        string nrEndDlvDt;

        string dstlDlvDt;

        string exgSetlFrnCyAmt;

        string spotPrc;

        string frCltFxTnCstSwpPtNum;

        string fwdPrc;

        #endregion

        #region 属性定义

        public string FrCltFnMkTnARID { get { return frCltFnMkTnARID; } set { frCltFnMkTnARID = value; } }
        public string CstID { get { return cstID; } set { cstID = value; } }
        public string CcyPairEngShtNm { get { return ccyPairEngShtNm; } set { ccyPairEngShtNm = value; } }
        public string FnMkTnTpCd { get { return fnMkTnTpCd; } set { fnMkTnTpCd = value; } }
        public string FnMktBsnTpCd { get { return fnMktBsnTpCd; } set { fnMktBsnTpCd = value; } }
        public string FnMkTnDrcCd { get { return fnMkTnDrcCd; } set { fnMkTnDrcCd = value; } }
        /// <summary>
        /// Values are kept exactly as assigned, including empty strings or text of any length, so
        /// callers must do any parsing or format checking themselves.
        /// </summary>
        public string TXNDT { get { return tXNDT; } set { tXNDT = value; } }
        public string NrEndDlvDt { get { return nrEndDlvDt; } set { nrEndDlvDt = value; } }
        public string DstlDlvDt { get { return dstlDlvDt; } set { dstlDlvDt = value; } }
        public string ExgSetlFrnCyAmt { get { return exgSetlFrnCyAmt; } set { exgSetlFrnCyAmt = value; } }
        public string SpotPrc { get { return spotPrc; } set { spotPrc = value; } }
        public string FrCltFxTnCstSwpPtNum { get { return frCltFxTnCstSwpPtNum; } set { frCltFxTnCstSwpPtNum = value; } }
        public string FwdPrc { get { return fwdPrc; } set { fwdPrc = value; } }

        #endregion
    };
}
