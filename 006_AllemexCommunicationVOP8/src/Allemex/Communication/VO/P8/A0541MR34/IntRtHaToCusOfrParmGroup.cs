/*
 * Holds one parameter group as plain settable properties: string fields plus one nested list. It
 * has no logic, validation or required call order, so any checks on these values are left to the
 * code that fills or reads it.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Allemex.Communication.VO.P8.A0541MR34
{
    public class IntRtHaToCusOfrParmGroup
    {
        public string FnMktClntEndTxnModCd { get; set; }

        public string CcyEngCd { get; set; }

        public string EntrstIttParyCLCd { get; set; }

        public string FnMktASPDCd { get; set; }

        public string FtIRNm { get; set; }

        /// <summary>
        /// The amount is kept as text, so this class does no numeric parsing or range checking.
        /// </summary>
        public string RlTmTxnStrtAmt { get; set; }

        public string FwdCurvID { get; set; }

        public string DctCurvID { get; set; }

        public string TxnDdlnDsc { get; set; }

        public string PDAncInd { get; set; }

        public string RspbPsnNm { get; set; }

        public string EmpID { get; set; }

        public string AprvPsnNm { get; set; }

        public string AprvPsnID { get; set; }

        /// <summary>
        /// The date is likewise a plain string with no format enforced here.
        /// </summary>
        public string FnMktParmEfDt { get; set; }

        public string PDNm7 { get; set; }

        public string DrvtIntClMtdCd { get; set; }

        public string PySdIntArRlCd { get; set; }

        public string DrwSdIntArRlCd { get; set; }

        public string RsetFrqCd { get; set; }

        public string RsetDlayDys { get; set; }

        public string ExDyAdjIn { get; set; }

        /// <summary>
        /// The property shares its element type's name and stays null, not an empty list, until it
        /// is assigned.
        /// </summary>
        public List<FrCltIntRtWkCldInsnGRP> FrCltIntRtWkCldInsnGRP { get; set; }

        public string PyHolRlCd { get; set; }

        public string PySdIntPyFrqCd { get; set; }

        public string DrwSdIntPyFrqCd { get; set; }
    }
}
