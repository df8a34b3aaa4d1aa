/*
 * Holds one record of 66 text values as a plain data object, with a private string field and a
 * matching public get/set property for each. No member reads, checks, converts or relates one
 * value to another, so the next read returns whatever string a caller assigned, null and empty
 * strings included. Two runs of 20 members, those named with PySd and those named with DrwSd,
 * repeat the same suffixes in the same order, so comparing them member for member shows up a
 * missing or misspelled twin. Properties can be set and read in any order, and no call depends on
 * another having been made first.
 */
namespace Allemex.Communication.VO.P8.A0541K636
{
    /// <summary>
    /// Declares no constructor, so the compiler supplies a public parameterless one, and every
    /// field of a new instance stays null until its property is set. No property is virtual, so a
    /// subclass can add members but cannot change how these values are stored or returned.
    /// </summary>
    public class IntrtEntrstInf
    {
        /// <summary>
        /// Each backing field is written only by its own setter and read only by its own getter. No
        /// other member touches it, so a field and its property always hold the same value.
        /// </summary>
        private string MULTITENANCYID_Field;

        private string BrEntrstAprvFormID_Field;

        private string FnMktASPDCd_Field;

        private string TxnPpsCd_Field;

        private string TxnDt_Field;

        private string ValDt_Field;

        private string ExpDlvDt_Field;

        private string EntrstDt_Field;

        private string EntrstIttPartyCLCd_Field;

        private string FnMkTnEnqyMtdCd_Field;

        private string FnMkTClntEndTxnModCd_Field;

        private string CstID_Field;

        private string CstNm_Field;

        private string CntprID_Field;

        private string CntprNm_Field;

        private string AprvFormID_Field;

        private string TxnRcrdID_Field;

        private string OrigTxnSrlNo_Field;

        private string TrdrID_Field;

        private string TrdrNm_Field;

        private string CurAprvPsnPID_Field;

        private string CurAprvPsnPstNm_Field;

        private string FnMktClntECEntrstStCd_Field;

        /// <summary>
        /// The 20-field PySd run starts here and ends at PySdRsetDlayDys. PnpPySdAmrzInd and
        /// FnMktPySdStubLoCd belong to the run even though PySd sits inside their names rather than
        /// at the start.
        /// </summary>
        private string PySdIntCcyCd_Field;

        private string PySdBOPNmlPnAmt_Field;

        private string PnpPySdAmrzInd_Field;

        private string PySdAmrzTpCd_Field;

        private string PySdAmrzPnAmt_Field;

        private string PySdAmrzPnpPctg_Field;

        private string PySdIntRtTpCd_Field;

        private string PySdFixIR_Field;

        private string PySdFtIRFctrCeft_Field;

        private string PySdFtIRNm_Field;

        private string PySdAcMns_Field;

        private string PySdIntArRlCd_Field;

        private string PySdExDyAdjIn_Field;

        private string PySdIntClMtdCd_Field;

        private string PySdInRtRstFrqCd_Field;

        private string PySdIntPyFrqCd_Field;

        private string PySdIntPyHolAdjRlCd_Field;

        private string FnMktPySdStubLoCd_Field;

        private string PySdRsetDrcCd_Field;

        private string PySdRsetDlayDys_Field;

        /// <summary>
        /// The matching 20-field DrwSd run starts here and keeps the PySd suffix order through
        /// DrwSdRsetDlayDys. PnpDrwSdAmrzInd and FnMktDrwSdStubLoCd carry the tag inside the name,
        /// in the same slots as their PySd twins.
        /// </summary>
        private string DrwSdIntCcyCd_Field;

        private string DrwSdBOPNmlPnAmt_Field;

        private string PnpDrwSdAmrzInd_Field;

        private string DrwSdAmrzTpCd_Field;

        private string DrwSdAmrzPnAmt_Field;

        private string DrwSdAmrzPnpPctg_Field;

        private string DrwSdIntRtTpCd_Field;

        private string DrwSdFixIR_Field;

        private string DrwSdFtIRFctrCeft_Field;

        private string DrwSdFtIRNm_Field;

        private string DrwSdAcMns_Field;

        private string DrwSdIntArRlCd_Field;

        private string DrwSdExDyAdjIn_Field;

        private string DrwSdIntClMtdCd_Field;

        private string DrwSdInRtRstFrqCd_Field;

        private string DrwSdIntPyFrqCd_Field;

        private string DrwSdIntPyHolAdjRlCd_Field;

        private string FnMktDrwSdStubLoCd_Field;

        private string DrwSdRsetDrcCd_Field;

        private string DrwSdRsetDlayDys_Field;

        /// <summary>
        /// These last three fields follow both runs, belong to neither, and have no twin. Like the
        /// rest, they are strings with no initializer.
        /// </summary>
        private string MnulImprCFInd_Field;

        private string HqPrcCfmOvdTm_Field;

        private string CstPrcCfmVldPcsgDrtn_Field;

        /// <summary>
        /// Every property in the class follows this pattern: the getter returns the backing field
        /// and the setter stores value with no check or trim. For example, setting this to null and
        /// then reading it gives null, and setting it to an empty string gives an empty string
        /// back.
        /// </summary>
        public string MULTITENANCYID
        {
            get
            {
                return MULTITENANCYID_Field;
            }
            set
            {
                MULTITENANCYID_Field = value;
            }
        }

        /// <summary>
        /// The class keeps no link between paired members such as CstID and CstNm, CntprID and
        /// CntprNm, or TrdrID and TrdrNm. Setting one leaves the other unchanged, so a caller that
        /// needs them consistent must set both.
        /// </summary>
        public string BrEntrstAprvFormID
        {
            get
            {
                return BrEntrstAprvFormID_Field;
            }
            set
            {
                BrEntrstAprvFormID_Field = value;
            }
        }

        /// <summary>
        /// Members ending in Cd, like this one, accept any text. No list of allowed codes is
        /// checked here, so an unknown or misspelled code is stored as readily as a valid one.
        /// </summary>
        public string FnMktASPDCd
        {
            get
            {
                return FnMktASPDCd_Field;
            }
            set
            {
                FnMktASPDCd_Field = value;
            }
        }

        public string TxnPpsCd
        {
            get
            {
                return TxnPpsCd_Field;
            }
            set
            {
                TxnPpsCd_Field = value;
            }
        }

        /// <summary>
        /// TxnDt, ValDt, ExpDlvDt and EntrstDt are held as text and never compared or parsed by
        /// this class. Any format rule or ordering between them is up to the code that fills and
        /// reads the object.
        /// </summary>
        public string TxnDt
        {
            get
            {
                return TxnDt_Field;
            }
            set
            {
                TxnDt_Field = value;
            }
        }

        public string ValDt
        {
            get
            {
                return ValDt_Field;
            }
            set
            {
                ValDt_Field = value;
            }
        }

        public string ExpDlvDt
        {
            get
            {
                return ExpDlvDt_Field;
            }
            set
            {
                ExpDlvDt_Field = value;
            }
        }

        public string EntrstDt
        {
            get
            {
                return EntrstDt_Field;
            }
            set
            {
                EntrstDt_Field = value;
            }
        }

        public string EntrstIttPartyCLCd
        {
            get
            {
                return EntrstIttPartyCLCd_Field;
            }
            set
            {
                EntrstIttPartyCLCd_Field = value;
            }
        }

        public string FnMkTnEnqyMtdCd
        {
            get
            {
                return FnMkTnEnqyMtdCd_Field;
            }
            set
            {
                FnMkTnEnqyMtdCd_Field = value;
            }
        }

        public string FnMkTClntEndTxnModCd
        {
            get
            {
                return FnMkTClntEndTxnModCd_Field;
            }
            set
            {
                FnMkTClntEndTxnModCd_Field = value;
            }
        }

        public string CstID
        {
            get
            {
                return CstID_Field;
            }
            set
            {
                CstID_Field = value;
            }
        }

        public string CstNm
        {
            get
            {
                return CstNm_Field;
            }
            set
            {
                CstNm_Field = value;
            }
        }

        public string CntprID
        {
            get
            {
                return CntprID_Field;
            }
            set
            {
                CntprID_Field = value;
            }
        }

        public string CntprNm
        {
            get
            {
                return CntprNm_Field;
            }
            set
            {
                CntprNm_Field = value;
            }
        }

        /// <summary>
        /// AprvFormID and BrEntrstAprvFormID are separate fields with no shared storage, so a value
        /// written to one is never visible through the other.
        /// </summary>
        public string AprvFormID
        {
            get
            {
                return AprvFormID_Field;
            }
            set
            {
                AprvFormID_Field = value;
            }
        }

        public string TxnRcrdID
        {
            get
            {
                return TxnRcrdID_Field;
            }
            set
            {
                TxnRcrdID_Field = value;
            }
        }

        public string OrigTxnSrlNo
        {
            get
            {
                return OrigTxnSrlNo_Field;
            }
            set
            {
                OrigTxnSrlNo_Field = value;
            }
        }

        public string TrdrID
        {
            get
            {
                return TrdrID_Field;
            }
            set
            {
                TrdrID_Field = value;
            }
        }

        public string TrdrNm
        {
            get
            {
                return TrdrNm_Field;
            }
            set
            {
                TrdrNm_Field = value;
            }
        }

        /// <summary>
        /// CurAprvPsnPID and CurAprvPsnPstNm are written independently. A reader that finds one set
        /// cannot conclude from this class that the other was set too.
        /// </summary>
        public string CurAprvPsnPID
        {
            get
            {
                return CurAprvPsnPID_Field;
            }
            set
            {
                CurAprvPsnPID_Field = value;
            }
        }

        public string CurAprvPsnPstNm
        {
            get
            {
                return CurAprvPsnPstNm_Field;
            }
            set
            {
                CurAprvPsnPstNm_Field = value;
            }
        }

        /// <summary>
        /// As with every Cd member, the setter accepts any string. A value read back here is
        /// exactly what the last writer stored, not a value checked against any fixed set.
        /// </summary>
        public string FnMktClntECEntrstStCd
        {
            get
            {
                return FnMktClntECEntrstStCd_Field;
            }
            set
            {
                FnMktClntECEntrstStCd_Field = value;
            }
        }

        /// <summary>
        /// The PySd properties start here. None of them reads a DrwSd field, so the two runs can be
        /// filled separately, for example with one run left entirely null while the other is set.
        /// </summary>
        public string PySdIntCcyCd
        {
            get
            {
                return PySdIntCcyCd_Field;
            }
            set
            {
                PySdIntCcyCd_Field = value;
            }
        }

        public string PySdBOPNmlPnAmt
        {
            get
            {
                return PySdBOPNmlPnAmt_Field;
            }
            set
            {
                PySdBOPNmlPnAmt_Field = value;
            }
        }

        /// <summary>
        /// Sits in the PySd run, second after PySdIntCcyCd, although its name begins with Pnp.
        /// PnpDrwSdAmrzInd holds the same slot in the DrwSd run.
        /// </summary>
        public string PnpPySdAmrzInd
        {
            get
            {
                return PnpPySdAmrzInd_Field;
            }
            set
            {
                PnpPySdAmrzInd_Field = value;
            }
        }

        public string PySdAmrzTpCd
        {
            get
            {
                return PySdAmrzTpCd_Field;
            }
            set
            {
                PySdAmrzTpCd_Field = value;
            }
        }

        public string PySdAmrzPnAmt
        {
            get
            {
                return PySdAmrzPnAmt_Field;
            }
            set
            {
                PySdAmrzPnAmt_Field = value;
            }
        }

        /// <summary>
        /// Members ending in Amt, Pctg, IR, Ceft or Dys are still strings. A value such as
        /// "1,000.50" or "3.5" is stored character for character, with no rounding, culture-aware
        /// parsing or range check.
        /// </summary>
        public string PySdAmrzPnpPctg
        {
            get
            {
                return PySdAmrzPnpPctg_Field;
            }
            set
            {
                PySdAmrzPnpPctg_Field = value;
            }
        }

        public string PySdIntRtTpCd
        {
            get
            {
                return PySdIntRtTpCd_Field;
            }
            set
            {
                PySdIntRtTpCd_Field = value;
            }
        }

        public string PySdFixIR
        {
            get
            {
                return PySdFixIR_Field;
            }
            set
            {
                PySdFixIR_Field = value;
            }
        }

        public string PySdFtIRFctrCeft
        {
            get
            {
                return PySdFtIRFctrCeft_Field;
            }
            set
            {
                PySdFtIRFctrCeft_Field = value;
            }
        }

        public string PySdFtIRNm
        {
            get
            {
                return PySdFtIRNm_Field;
            }
            set
            {
                PySdFtIRNm_Field = value;
            }
        }

        public string PySdAcMns
        {
            get
            {
                return PySdAcMns_Field;
            }
            set
            {
                PySdAcMns_Field = value;
            }
        }

        public string PySdIntArRlCd
        {
            get
            {
                return PySdIntArRlCd_Field;
            }
            set
            {
                PySdIntArRlCd_Field = value;
            }
        }

        /// <summary>
        /// Members ending in Ind or In, like this one, are string-typed like the rest, so the
        /// setter accepts any text. The class enforces no fixed set of values for them.
        /// </summary>
        public string PySdExDyAdjIn
        {
            get
            {
                return PySdExDyAdjIn_Field;
            }
            set
            {
                PySdExDyAdjIn_Field = value;
            }
        }

        public string PySdIntClMtdCd
        {
            get
            {
                return PySdIntClMtdCd_Field;
            }
            set
            {
                PySdIntClMtdCd_Field = value;
            }
        }

        public string PySdInRtRstFrqCd
        {
            get
            {
                return PySdInRtRstFrqCd_Field;
            }
            set
            {
                PySdInRtRstFrqCd_Field = value;
            }
        }

        public string PySdIntPyFrqCd
        {
            get
            {
                return PySdIntPyFrqCd_Field;
            }
            set
            {
                PySdIntPyFrqCd_Field = value;
            }
        }

        public string PySdIntPyHolAdjRlCd
        {
            get
            {
                return PySdIntPyHolAdjRlCd_Field;
            }
            set
            {
                PySdIntPyHolAdjRlCd_Field = value;
            }
        }

        /// <summary>
        /// FnMktPySdStubLoCd starts with FnMkt rather than PySd but belongs to the PySd run,
        /// between PySdIntPyHolAdjRlCd and PySdRsetDrcCd.
        /// </summary>
        public string FnMktPySdStubLoCd
        {
            get
            {
                return FnMktPySdStubLoCd_Field;
            }
            set
            {
                FnMktPySdStubLoCd_Field = value;
            }
        }

        public string PySdRsetDrcCd
        {
            get
            {
                return PySdRsetDrcCd_Field;
            }
            set
            {
                PySdRsetDrcCd_Field = value;
            }
        }

        public string PySdRsetDlayDys
        {
            get
            {
                return PySdRsetDlayDys_Field;
            }
            set
            {
                PySdRsetDlayDys_Field = value;
            }
        }

        /// <summary>
        /// The DrwSd properties start here and mirror the PySd ones suffix for suffix. Reading
        /// PySdFixIR and DrwSdFixIR, for example, returns two unrelated fields, and the class never
        /// copies a value from one run to the other.
        /// </summary>
        public string DrwSdIntCcyCd
        {
            get
            {
                return DrwSdIntCcyCd_Field;
            }
            set
            {
                DrwSdIntCcyCd_Field = value;
            }
        }

        public string DrwSdBOPNmlPnAmt
        {
            get
            {
                return DrwSdBOPNmlPnAmt_Field;
            }
            set
            {
                DrwSdBOPNmlPnAmt_Field = value;
            }
        }

        public string PnpDrwSdAmrzInd
        {
            get
            {
                return PnpDrwSdAmrzInd_Field;
            }
            set
            {
                PnpDrwSdAmrzInd_Field = value;
            }
        }

        public string DrwSdAmrzTpCd
        {
            get
            {
                return DrwSdAmrzTpCd_Field;
            }
            set
            {
                DrwSdAmrzTpCd_Field = value;
            }
        }

        public string DrwSdAmrzPnAmt
        {
            get
            {
                return DrwSdAmrzPnAmt_Field;
            }
            set
            {
                DrwSdAmrzPnAmt_Field = value;
            }
        }

        public string DrwSdAmrzPnpPctg
        {
            get
            {
                return DrwSdAmrzPnpPctg_Field;
            }
            set
            {
                DrwSdAmrzPnpPctg_Field = value;
            }
        }

        public string DrwSdIntRtTpCd
        {
            get
            {
                return DrwSdIntRtTpCd_Field;
            }
            set
            {
                DrwSdIntRtTpCd_Field = value;
            }
        }

        public string DrwSdFixIR
        {
            get
            {
                return DrwSdFixIR_Field;
            }
            set
            {
                DrwSdFixIR_Field = value;
            }
        }

        public string DrwSdFtIRFctrCeft
        {
            get
            {
                return DrwSdFtIRFctrCeft_Field;
            }
            set
            {
                DrwSdFtIRFctrCeft_Field = value;
            }
        }

        public string DrwSdFtIRNm
        {
            get
            {
                return DrwSdFtIRNm_Field;
            }
            set
            {
                DrwSdFtIRNm_Field = value;
            }
        }

        public string DrwSdAcMns
        {
            get
            {
                return DrwSdAcMns_Field;
            }
            set
            {
                DrwSdAcMns_Field = value;
            }
        }

        public string DrwSdIntArRlCd
        {
            get
            {
                return DrwSdIntArRlCd_Field;
            }
            set
            {
                DrwSdIntArRlCd_Field = value;
            }
        }

        public string DrwSdExDyAdjIn
        {
            get
            {
                return DrwSdExDyAdjIn_Field;
            }
            set
            {
                DrwSdExDyAdjIn_Field = value;
            }
        }

        public string DrwSdIntClMtdCd
        {
            get
            {
                return DrwSdIntClMtdCd_Field;
            }
            set
            {
                DrwSdIntClMtdCd_Field = value;
            }
        }

        public string DrwSdInRtRstFrqCd
        {
            get
            {
                return DrwSdInRtRstFrqCd_Field;
            }
            set
            {
                DrwSdInRtRstFrqCd_Field = value;
            }
        }

        public string DrwSdIntPyFrqCd
        {
            get
            {
                return DrwSdIntPyFrqCd_Field;
            }
            set
            {
                DrwSdIntPyFrqCd_Field = value;
            }
        }

        public string DrwSdIntPyHolAdjRlCd
        {
            get
            {
                return DrwSdIntPyHolAdjRlCd_Field;
            }
            set
            {
                DrwSdIntPyHolAdjRlCd_Field = value;
            }
        }

        /// <summary>
        /// FnMktDrwSdStubLoCd belongs to the DrwSd run, between DrwSdIntPyHolAdjRlCd and
        /// DrwSdRsetDrcCd, matching the slot FnMktPySdStubLoCd holds in the PySd run.
        /// </summary>
        public string FnMktDrwSdStubLoCd
        {
            get
            {
                return FnMktDrwSdStubLoCd_Field;
            }
            set
            {
                FnMktDrwSdStubLoCd_Field = value;
            }
        }

        /// <summary>
        /// DrwSdRsetDrcCd and DrwSdRsetDlayDys close the DrwSd run, just as PySdRsetDrcCd and
        /// PySdRsetDlayDys close the PySd run.
        /// </summary>
        public string DrwSdRsetDrcCd
        {
            get
            {
                return DrwSdRsetDrcCd_Field;
            }
            set
            {
                DrwSdRsetDrcCd_Field = value;
            }
        }

        public string DrwSdRsetDlayDys
        {
            get
            {
                return DrwSdRsetDlayDys_Field;
            }
            set
            {
                DrwSdRsetDlayDys_Field = value;
            }
        }

        /// <summary>
        /// MnulImprCFInd, HqPrcCfmOvdTm and CstPrcCfmVldPcsgDrtn have no counterpart in either run,
        /// so a change to them has no twin to keep in step.
        /// </summary>
        public string MnulImprCFInd
        {
            get
            {
                return MnulImprCFInd_Field;
            }
            set
            {
                MnulImprCFInd_Field = value;
            }
        }

        public string HqPrcCfmOvdTm
        {
            get
            {
                return HqPrcCfmOvdTm_Field;
            }
            set
            {
                HqPrcCfmOvdTm_Field = value;
            }
        }

        /// <summary>
        /// This is the last of the 66 properties. The class overrides none of Equals, GetHashCode
        /// or ToString, so two instances holding identical values still compare unequal unless they
        /// are the same object.
        /// </summary>
        public string CstPrcCfmVldPcsgDrtn
        {
            get
            {
                return CstPrcCfmVldPcsgDrtn_Field;
            }
            set
            {
                CstPrcCfmVldPcsgDrtn_Field = value;
            }
        }
    }
}
