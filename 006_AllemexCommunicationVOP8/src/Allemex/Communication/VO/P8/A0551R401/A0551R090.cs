/*
 * Declares three separate data holders in the A0551R401 namespace, none with a base type,
 * constructor or method. FrCltInRtInCltInf and FrCltInRtInCltDtlInf each keep seven string fields
 * of codes, rates, percentages and amounts. FrCltIRPDCMRsltInsn keeps two result codes. Nothing
 * here computes one field from another: rates, percentages and amounts are stored side by side, so
 * the classes do not enforce any consistency between them.
 */
using Allemex.Communication.Msg;

/* <file path="Allemex.Communication/VO/P8/A0551R090/FrCltInRtInCltInf.cs"> */
namespace Allemex.Communication.VO.P8.A0551R401
{
    /// <summary>
    /// Because rates and amounts are strings, "1,234.5" and "1234.5" are stored as different text;
    /// no normalisation happens on assignment.
    /// </summary>
    public class FrCltInRtInCltInf
    {
        /// <summary>
        /// 영수통화코드
        /// </summary>
        private string rlPrfCcyCd;

        /// <summary>
        /// 영수금액
        /// </summary>
        private string rlPrfAmt;

        /// <summary>
        /// 고객식별외환거래통화코드
        /// </summary>
        private string inlQlfdFncPlgCcyCd;

        /// <summary>
        /// 적용고객식별외환거래환율
        /// </summary>
        private string afCvInlQlfdFncPlgPrc;

        /// <summary>
        /// 고객식별외환거래면제비율
        /// </summary>
        private string inlQlfdFncPDExmptPctg;

        /// <summary>
        /// 대체면제적용후SPREAD금액
        /// </summary>
        private string ddcnExmptAfSPQFPlgAmt;

        /// <summary>
        /// 실지급고객식별외환거래금액
        /// </summary>
        private string actPyQlfdFncPlgSAmt;

        public string RlPrfCcyCd
        {
            get { return this.rlPrfCcyCd; }
            set { this.rlPrfCcyCd = value; }
        }

        public string RlPrfAmt
        {
            get { return this.rlPrfAmt; }
            set { this.rlPrfAmt = value; }
        }

        public string InlQlfdFncPlgCcyCd
        {
            get { return this.inlQlfdFncPlgCcyCd; }
            set { this.inlQlfdFncPlgCcyCd = value; }
        }

        /// <summary>
        /// The rate is not multiplied into any amount here; the resulting amounts in the properties
        /// below are assigned on their own.
        /// </summary>
        public string AfCvInlQlfdFncPlgPrc
        {
            get { return this.afCvInlQlfdFncPlgPrc; }
            set { this.afCvInlQlfdFncPlgPrc = value; }
        }

        /// <summary>
        /// The percentage is held as text with no range check, so values below 0 or above 100 are
        /// accepted as-is.
        /// </summary>
        public string InlQlfdFncPDExmptPctg
        {
            get { return this.inlQlfdFncPDExmptPctg; }
            set { this.inlQlfdFncPDExmptPctg = value; }
        }

        public string DdcnExmptAfSPQFPlgAmt
        {
            get { return this.ddcnExmptAfSPQFPlgAmt; }
            set { this.ddcnExmptAfSPQFPlgAmt = value; }
        }

        public string ActPyQlfdFncPlgSAmt
        {
            get { return this.actPyQlfdFncPlgSAmt; }
            set { this.actPyQlfdFncPlgSAmt = value; }
        }
    }
}
/* </file> */
/* <file path="Allemex.Communication/VO/P8/A0551R090/FrCltInRtInCltDtlInf.cs"> */
namespace Allemex.Communication.VO.P8.A0551R401
{
    /// <summary>
    /// Instances are distinguished only by whatever the caller puts in CltPlgSN; the class does not
    /// check that this value is unique across instances.
    /// </summary>
    public class FrCltInRtInCltDtlInf
    {
        /// <summary>
        ///  고객구분일련번호
        /// </summary>
        private string cltPlgSN;

        /// <summary>
        ///  고객구분코드
        /// </summary>
        private string cltCgyCd;

        /// <summary>
        ///  할인율
        /// </summary>
        private string dcnFctr;

        /// <summary>
        ///  실적용식별외환거래통화코드
        /// </summary>
        private string actPyQlfdFncPlgCcyCd;

        /// <summary>
        ///  실적용식별외환거래금액
        /// </summary>
        private string actPyQlfdFncPlgAmt;

        /// <summary>
        ///  고시환율
        /// </summary>
        private string cnrtExRt;

        /// <summary>
        ///  적용고객식별외환거래금액
        /// </summary>
        private string afCvQlfdFncPlgAmt;

        public string CltPlgSN
        {
            get { return this.cltPlgSN; }
            set { this.cltPlgSN = value; }
        }

        public string CltCgyCd
        {
            get { return this.cltCgyCd; }
            set { this.cltCgyCd = value; }
        }

        /// <summary>
        /// The factor is not applied to any amount here; ActPyQlfdFncPlgAmt and AfCvQlfdFncPlgAmt
        /// are set independently rather than computed from it.
        /// </summary>
        public string DcnFctr
        {
            get { return this.dcnFctr; }
            set { this.dcnFctr = value; }
        }

        public string ActPyQlfdFncPlgCcyCd
        {
            get { return this.actPyQlfdFncPlgCcyCd; }
            set { this.actPyQlfdFncPlgCcyCd = value; }
        }

        public string ActPyQlfdFncPlgAmt
        {
            get { return this.actPyQlfdFncPlgAmt; }
            set { this.actPyQlfdFncPlgAmt = value; }
        }

        /// <summary>
        /// The rate is kept as text with no link to the currency code or amounts above, so changing
        /// one leaves the others as they were.
        /// </summary>
        public string CnrtExRt
        {
            get { return this.cnrtExRt; }
            set { this.cnrtExRt = value; }
        }

        public string AfCvQlfdFncPlgAmt
        {
            get { return this.afCvQlfdFncPlgAmt; }
            set { this.afCvQlfdFncPlgAmt = value; }
        }
    }
}
/* </file> */
/* <file path="Allemex.Communication/VO/P8/A0551R090/FrCltIRPDCMRsltInsn.cs"> */
namespace Allemex.Communication.VO.P8.A0551R401
{
    /// <summary>
    /// Holds the same two fields as the first two of FrcltIntRIPDCMtchRslt in the A0551R170
    /// namespace. The two are still distinct types, so moving data between them means copying each
    /// property.
    /// </summary>
    public class FrCltIRPDCMRsltInsn
    {
        private string pDCstMtchIdxTpCd;

        private string pDCstMtchRsltCd;

        public string PDCstMtchIdxTpCd
        {
            get { return this.pDCstMtchIdxTpCd; }
            set { this.pDCstMtchIdxTpCd = value; }
        }

        /// <summary>
        /// The two codes are independent; either may be null while the other is set.
        /// </summary>
        public string PDCstMtchRsltCd
        {
            get { return this.pDCstMtchRsltCd; }
            set { this.pDCstMtchRsltCd = value; }
        }
    }
}
/* </file> */
