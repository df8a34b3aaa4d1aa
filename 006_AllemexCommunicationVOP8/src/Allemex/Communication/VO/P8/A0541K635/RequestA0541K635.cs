/*
 * Holds the body data for the A0541K635 request. RequestA0541K635 extends RequestMsgBodyEntity
 * with one string property and five lists, and InSNDRVTINTSETVO is the row type of one of those
 * lists. Every value is kept as a string or a list with no parsing or checks. Day counts such as
 * PyDayDlayDys therefore stay as text, and any conversion happens wherever the body is read.
 * Neither constructor assigns anything, so unset strings and lists are null, and callers must
 * create each list before adding rows.
 */
namespace Allemex.Communication.VO.P8.A0541K635
{
    using Msg;
    using System.Collections.Generic;

    /// <summary>
    /// Each instance is one row of the InSNDRVTINTSET list; its twelve properties only read and
    /// write their own backing fields.
    /// </summary>
    public class InSNDRVTINTSETVO
    {
        // ZON_GRD_TP_CD
        private string zonGrdTpCd;
        public string ZonGrdTpCd
        {
            get { return zonGrdTpCd; }
            set { zonGrdTpCd = value; }
        }

        // CMPD_INT_FRQ_CD
        private string cmpdIntFrqCd;
        public string CmpdIntFrqCd
        {
            get { return cmpdIntFrqCd; }
            set { cmpdIntFrqCd = value; }
        }

        // INT_INT_AR_MTD_CD
        private string intIntArMtdCd;
        public string IntIntArMtdCd
        {
            get { return intIntArMtdCd; }
            set { intIntArMtdCd = value; }
        }

        // CMPD_INT_CL_MTD_CD
        private string cmpdIntClMtdCd;
        public string CmpdIntClMtdCd
        {
            get { return cmpdIntClMtdCd; }
            set { cmpdIntClMtdCd = value; }
        }

        // INT_AR_RL_CD
        private string intArRlCd;
        public string IntArRlCd
        {
            get { return intArRlCd; }
            set { intArRlCd = value; }
        }

        // PY_DAY_DLAY_DYS
        private string pyDayDlayDys;
        /// <summary>
        /// Stored as a string like the other day counts, so null, an empty string or non-numeric
        /// text is accepted here unchanged.
        /// </summary>
        public string PyDayDlayDys
        {
            get { return pyDayDlayDys; }
            set { pyDayDlayDys = value; }
        }

        // OBSV_DLAY_DYS
        private string obsvDlayDys;
        public string ObsvDlayDys
        {
            get { return obsvDlayDys; }
            set { obsvDlayDys = value; }
        }

        // FN_MKT_DLAY_MCHSM_CD
        private string fnMktDlayMchsmCd;
        public string FnMktDlayMchsmCd
        {
            get { return fnMktDlayMchsmCd; }
            set { fnMktDlayMchsmCd = value; }
        }

        // INT_RT_LOCK_DYS
        private string intRtLockDys;
        public string IntRtLockDys
        {
            get { return intRtLockDys; }
            set { intRtLockDys = value; }
        }

        // IDX_SPCL_PCSG_REF_DYS
        private string idxSpclPcsgRefDys;
        public string IdxSpclPcsgRefDys
        {
            get { return idxSpclPcsgRefDys; }
            set { idxSpclPcsgRefDys = value; }
        }

        // NEW_BS_I_RT_RSET_DRC_CD
        private string newBsIRtRsetDrcCd;
        public string NewBsIRtRsetDrcCd
        {
            get { return newBsIRtRsetDrcCd; }
            set { newBsIRtRsetDrcCd = value; }
        }

        // INT_D_P_N_BT
        private string intDPNBt;
        public string IntDPNBt
        {
            get { return intDPNBt; }
            set { intDPNBt = value; }
        }
        /// <summary>
        /// Leaves all twelve fields null; the parameterless form lets callers create a row with new
        /// and fill it through the setters.
        /// </summary>
        public InSNDRVTINTSETVO()
        {
        }
    }

    public class RequestA0541K635 : RequestMsgBodyEntity
    {
        private string fnMktMgTpCd;
        public string FnMktMgTpCd
        {
            get { return fnMktMgTpCd; }
            set { fnMktMgTpCd = value; }
        }
        /// <summary>
        /// IntrtEntrstInf, EntrstCost and EntrstWkcld are public fields, not properties like the
        /// other members, so code that reflects only over properties will not see them.
        /// </summary>
        public List<IntrtEntrstInf> IntrtEntrstInf;

        // 약정_원가_산출_기초_PO
        public List<EntrstCost> EntrstCost;

        // 약정_작업일정_파일_PO
        public List<EntrstWkcld> EntrstWkcld;

        // 약정_전송_파일_PO
        private List<EntrstTprtFile> entrstTprtFile;
        public List<EntrstTprtFile> EntrstTprtFile
        {
            get { return entrstTprtFile; }
            set { entrstTprtFile = value; }
        }

        // InSNDRVTINTSET
        private List<InSNDRVTINTSETVO> inSNDRVTINTSET;
        /// <summary>
        /// The setter stores the caller's list reference without copying it, so later changes to
        /// that list show through this property.
        /// </summary>
        public List<InSNDRVTINTSETVO> InSNDRVTINTSET
        {
            get { return inSNDRVTINTSET; }
            set { inSNDRVTINTSET = value; }
        }
        /// <summary>
        /// No list is created here, so reading any of the five lists before assigning it yields
        /// null.
        /// </summary>
        public RequestA0541K635()
        {
        }
    }
}
