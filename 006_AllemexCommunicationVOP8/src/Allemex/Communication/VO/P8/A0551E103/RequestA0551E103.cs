/*
 * Holds the body of a request message for the A0551E103 exchange as twenty-two string properties.
 * Each property is a getter and setter over its own private field, and the class derives from
 * RequestMsgBodyEntity so it can be passed wherever that base type is expected. A caller creates
 * it with the empty constructor, assigns the properties it needs and hands the object on. Nothing
 * here validates, converts or defaults a value, so every property reads null until it is set and
 * then returns exactly the string last assigned. Every accessor and the constructor are marked
 * NoInlining, which stops the JIT from inlining them, so each one stays a separate method call.
 */
using System.Runtime.CompilerServices;
using Allemex.Communication;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551E103
{
    /// <summary>
    /// Adds only state to its base type. It has no methods of its own beyond plain accessors, so no
    /// call order is needed between the properties and they can be set in any sequence.
    /// </summary>
    public class RequestA0551E103 : RequestMsgBodyEntity
    {
        /// <summary>
        /// Runs nothing beyond the implicit base constructor call, so all twenty-two fields begin
        /// as null rather than empty strings. Code reading a property it never set must expect
        /// null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RequestA0551E103()
        {
        }

        /// <summary>
        /// Every property below follows this same shape: the getter returns its field unchanged,
        /// and the setter overwrites it. Setting the same value twice simply leaves that value in
        /// place.
        /// </summary>
        public string RgonCgyCd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.rgonCgyCd;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Null and empty strings are stored as given. No trimming, length limit or format
                // check applies at any property in this class.
                this.rgonCgyCd = value;
            }
        }

        public string FrCltFxTnPDTpCd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.frCltFxTnPDTpCd;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.frCltFxTnPDTpCd = value;
            }
        }

        public string CcyPairEngShtNm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.ccyPairEngShtNm;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.ccyPairEngShtNm = value;
            }
        }

        public string FnMkTnDrcCd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.fnMkTnDrcCd;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.fnMkTnDrcCd = value;
            }
        }

        public string CmdtyCcyCd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.cmdtyCcyCd;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.cmdtyCcyCd = value;
            }
        }

        public string DstlTxnDdlnCd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.dstlTxnDdlnCd;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.dstlTxnDdlnCd = value;
            }
        }

        /// <summary>
        /// Typed as a string like the rest, so no parsing happens on assignment. A value in any
        /// textual form is kept as written and read back the same way.
        /// </summary>
        public string DstlDlvDt
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.dstlDlvDt;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.dstlDlvDt = value;
            }
        }

        /// <summary>
        /// Kept as a string rather than a numeric type, so the exact text set is what comes back.
        /// For example, assigning "1000.50" returns "1000.50", with no rounding and no loss of
        /// trailing zeros, and a non-numeric string is accepted too.
        /// </summary>
        public string FrCltFxTnCcy1DstlAmt
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.frCltFxTnCcy1DstlAmt;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.frCltFxTnCcy1DstlAmt = value;
            }
        }

        /// <summary>
        /// Stored independently of FrCltFxTnCcy1DstlAmt. Neither property is derived from or
        /// checked against the other, so any agreement between them rests with whoever fills the
        /// object.
        /// </summary>
        public string FrCltFxTnCcy2DstlAmt
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.frCltFxTnCcy2DstlAmt;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.frCltFxTnCcy2DstlAmt = value;
            }
        }

        /// <summary>
        /// A property of the same name and type also exists on ResponseA0551E106. The two are
        /// separate fields on separate classes, and nothing shown copies a value between them.
        /// </summary>
        public string FrCltFxTnCstDstlPrc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.frCltFxTnCstDstlPrc;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.frCltFxTnCstDstlPrc = value;
            }
        }

        public string FltRngVal
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.fltRngVal;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.fltRngVal = value;
            }
        }

        public string RspbBrMsgCntrPcsDsc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.rspbBrMsgCntrPcsDsc;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.rspbBrMsgCntrPcsDsc = value;
            }
        }

        /// <summary>
        /// The property name's casing differs from its field, fxTnArId. Outside code reaches the
        /// value only through FxTnARID, so renaming the field alone changes nothing visible.
        /// </summary>
        public string FxTnARID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.fxTnArId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.fxTnArId = value;
            }
        }

        /// <summary>
        /// TxnTrID and RvwTrID below are two distinct fields with no link between them. Setting one
        /// never alters the other.
        /// </summary>
        public string TxnTrID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.txnTrId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.txnTrId = value;
            }
        }

        public string RvwTrID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.rvwTrId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.rvwTrId = value;
            }
        }

        public string CstID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.cstId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.cstId = value;
            }
        }

        public string IPNm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.ipNm;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.ipNm = value;
            }
        }

        public string ShrctLockPrcTxnInd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.shrctLockPrcTxnInd;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.shrctLockPrcTxnInd = value;
            }
        }

        public string MblPhNo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mblPhNo;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.mblPhNo = value;
            }
        }

        public string OrgInstRgonCd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.orgInstRgonCd;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.orgInstRgonCd = value;
            }
        }

        public string ExecTpInd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.execTpInd;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.execTpInd = value;
            }
        }

        public string TnCcyCd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.tnCcyCd;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.tnCcyCd = value;
            }
        }

        /// <summary>
        /// These are the backing fields, one per property, with no initializers. Each is read and
        /// written only through its matching property, so a new field added here stays invisible
        /// until a property exposes it.
        /// </summary>
        private string rgonCgyCd;

        private string frCltFxTnPDTpCd;

        private string ccyPairEngShtNm;

        private string fnMkTnDrcCd;

        private string cmdtyCcyCd;

        private string dstlTxnDdlnCd;

        private string dstlDlvDt;

        private string frCltFxTnCcy1DstlAmt;

        private string frCltFxTnCcy2DstlAmt;

        private string frCltFxTnCstDstlPrc;

        private string fltRngVal;

        private string rspbBrMsgCntrPcsDsc;

        private string fxTnArId;

        private string txnTrId;

        private string rvwTrId;

        private string cstId;

        private string ipNm;

        private string shrctLockPrcTxnInd;

        private string mblPhNo;

        private string orgInstRgonCd;

        private string execTpInd;

        private string tnCcyCd;
    }
}
