/*
 * A plain container of string-only properties that mirrors the main fields of an option
 * combination row. It has no logic of its own, so any formatting must be done before the values
 * are assigned.
 */
namespace Velritor.Plugin.Foreign.Model
{
    public class PdWtTxnExportModel
    {
        public string CcyPairEngShtNm { get; set; }
        public string PdWtBsnTp { get; set; }
        public string FnMkTnDrc { get; set; }
        public string TXNDT { get; set; }
        public string PrdWgtExpDt { get; set; }

        public string FrCltFxTnCcy1Amt { get; set; }
        public string FrCltFxTnCcys2Amt { get; set; }
        public string SpotPrc { get; set; }
        public string ExecPrc { get; set; }

        public string PdWtFeeAmt { get; set; }
        public string CstPdWtFeePnt { get; set; }

    }
}
