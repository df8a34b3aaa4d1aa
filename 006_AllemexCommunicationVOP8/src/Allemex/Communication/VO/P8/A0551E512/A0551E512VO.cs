/*
 * Models a nested tree of string values and lists rooted at WrntInf. WrntInf holds fourteen string
 * properties and five lists, one of which holds WrntCstPDInf entries. Each WrntCstPDInf holds two
 * strings and a list of PDCstMtch entries. Neither class derives from RequestMsgBodyEntity or
 * ResponseMsgBodyEntity, so neither can be used where one of those bases is expected. Every list
 * starts null, and every property is a direct get and set over its field, so outside code builds
 * and reads the whole tree.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0551E512
{
    /// <summary>
    /// All nineteen members are null on a new instance. The five list properties must be assigned
    /// before rows can be added, and code that walks the tree has to handle a null list and an
    /// empty one separately.
    /// </summary>
    public class WrntInf
    {

        #region 필드 == 
        /**
* PROCSTATUS 필드 
* */
        private string PROCSTATUS_;
        /**
         * InlQlfdFncPlgCcyCd 필드 
         * */
        private string InlQlfdFncPlgCcyCd_;
        /**
         * AfCvInlQlfdFncPlgPrc 필드 
         * */
        private string AfCvInlQlfdFncPlgPrc_;
        /**
         * InlQlfdFncPDExmptPctg 필드 
         * */
        private string InlQlfdFncPDExmptPctg_;
        /**
         * DdcnExmptAfSPQFPlgAmt 필드 
         * */
        private string DdcnExmptAfSPQFPlgAmt_;
        /**
         * ActPyQlfdFncPlgSamt 필드 
         * */
        private string ActPyQlfdFncPlgSamt_;
        /**
         * AdlQlfdFncPDnExmptVal 필드 
         * */
        private string AdlQlfdFncPDnExmptVal_;
        /**
         * AdlQlfdFncPlgAcAmt 필드 
         * */
        private string AdlQlfdFncPlgAcAmt_;
        /**
         * CanRlsePlgNumAmt 필드 
         * */
        private string CanRlsePlgNumAmt_;
        /**
         * CanRlsePlgTamt 필드 
         * */
        private string CanRlsePlgTamt_;
        /**
         * ValtAmt 필드 
         * */
        private string ValtAmt_;
        /**
         * OcpLmt 필드 
         * */
        private string OcpLmt_;
        /**
         * ARMdSN 필드 
         * */
        private string ARMdSN_;
        /**
         * DrvtNtcID 필드 
         * */
        private string DrvtNtcID_;
        /**
         * WrntCstPDInf 컬렉션(배열) 필드 
         * */
        private List<WrntCstPDInf> WrntCstPDInf_;
        /**
         * HdgTxnBkgrd 컬렉션(배열) 필드 
         * */
        private List<HdgTxnBkgrd> HdgTxnBkgrd_;
        /**
         * PlgDtlInf 컬렉션(배열) 필드 
         * */
        private List<PlgDtlInf> PlgDtlInf_;
        /**
         * LmtInf 컬렉션(배열) 필드 
         * */
        private List<LmtInf> LmtInf_;
        /**
         * SmlMicrLmtInf 컬렉션(배열) 필드 
         * */
        private List<SmlMicrLmtInf> SmlMicrLmtInf_;

        #endregion

        #region 프로퍼티 ==

        /**
         * PROCSTATUS 필드 프로퍼티  
         * */
        public string PROCSTATUS
        {
            // PROCSTATUS is stored as free text, and nothing here limits it to a fixed set of
            // values.
            get { return PROCSTATUS_; }
            set { PROCSTATUS_ = value; }
        }

        /**
         * InlQlfdFncPlgCcyCd 필드 프로퍼티  
         * */
        public string InlQlfdFncPlgCcyCd
        {
            get { return InlQlfdFncPlgCcyCd_; }
            set { InlQlfdFncPlgCcyCd_ = value; }
        }

        /**
         * AfCvInlQlfdFncPlgPrc 필드 프로퍼티  
         * */
        public string AfCvInlQlfdFncPlgPrc
        {
            // These values are strings, so any arithmetic on them has to parse them first. A null
            // or empty value makes a plain parse throw.
            get { return AfCvInlQlfdFncPlgPrc_; }
            set { AfCvInlQlfdFncPlgPrc_ = value; }
        }

        /**
         * InlQlfdFncPDExmptPctg 필드 프로퍼티  
         * */
        public string InlQlfdFncPDExmptPctg
        {
            get { return InlQlfdFncPDExmptPctg_; }
            set { InlQlfdFncPDExmptPctg_ = value; }
        }

        /**
         * DdcnExmptAfSPQFPlgAmt 필드 프로퍼티  
         * */
        public string DdcnExmptAfSPQFPlgAmt
        {
            get { return DdcnExmptAfSPQFPlgAmt_; }
            set { DdcnExmptAfSPQFPlgAmt_ = value; }
        }

        /**
         * ActPyQlfdFncPlgSamt 필드 프로퍼티  
         * */
        public string ActPyQlfdFncPlgSamt
        {
            get { return ActPyQlfdFncPlgSamt_; }
            set { ActPyQlfdFncPlgSamt_ = value; }
        }

        /**
         * AdlQlfdFncPDnExmptVal 필드 프로퍼티  
         * */
        public string AdlQlfdFncPDnExmptVal
        {
            get { return AdlQlfdFncPDnExmptVal_; }
            set { AdlQlfdFncPDnExmptVal_ = value; }
        }

        /**
         * AdlQlfdFncPlgAcAmt 필드 프로퍼티  
         * */
        public string AdlQlfdFncPlgAcAmt
        {
            get { return AdlQlfdFncPlgAcAmt_; }
            set { AdlQlfdFncPlgAcAmt_ = value; }
        }

        /**
         * CanRlsePlgNumAmt 필드 프로퍼티  
         * */
        public string CanRlsePlgNumAmt
        {
            get { return CanRlsePlgNumAmt_; }
            set { CanRlsePlgNumAmt_ = value; }
        }

        /**
         * CanRlsePlgTamt 필드 프로퍼티  
         * */
        public string CanRlsePlgTamt
        {
            get { return CanRlsePlgTamt_; }
            set { CanRlsePlgTamt_ = value; }
        }

        /**
         * ValtAmt 필드 프로퍼티  
         * */
        public string ValtAmt
        {
            get { return ValtAmt_; }
            set { ValtAmt_ = value; }
        }

        /**
         * OcpLmt 필드 프로퍼티  
         * */
        public string OcpLmt
        {
            get { return OcpLmt_; }
            set { OcpLmt_ = value; }
        }

        /**
         * ARMdSN 필드 프로퍼티  
         * */
        public string ARMdSN
        {
            get { return ARMdSN_; }
            set { ARMdSN_ = value; }
        }

        /**
         * DrvtNtcID 필드 프로퍼티  
         * */
        public string DrvtNtcID
        {
            get { return DrvtNtcID_; }
            set { DrvtNtcID_ = value; }
        }

        /**
         * WrntCstPDInf 컬렉션(배열) 필드 프로퍼티  
         * */
        public List<WrntCstPDInf> WrntCstPDInf
        {
            // Returns the stored list by reference, so edits made through this getter reach this
            // WrntInf's nested rows without a setter call.
            get { return WrntCstPDInf_; }
            // Stores the caller's list as it is. If two WrntInf instances share one list, both see
            // the same rows.
            set { WrntCstPDInf_ = value; }
        }

        /**
         * HdgTxnBkgrd 컬렉션(배열) 필드 프로퍼티  
         * */
        public List<HdgTxnBkgrd> HdgTxnBkgrd
        {
            // The other list properties behave the same way: null until set, and returned and
            // stored by reference.
            get { return HdgTxnBkgrd_; }
            set { HdgTxnBkgrd_ = value; }
        }

        /**
         * PlgDtlInf 컬렉션(배열) 필드 프로퍼티  
         * */
        public List<PlgDtlInf> PlgDtlInf
        {
            get { return PlgDtlInf_; }
            set { PlgDtlInf_ = value; }
        }

        /**
         * LmtInf 컬렉션(배열) 필드 프로퍼티  
         * */
        public List<LmtInf> LmtInf
        {
            get { return LmtInf_; }
            set { LmtInf_ = value; }
        }

        /**
         * SmlMicrLmtInf 컬렉션(배열) 필드 프로퍼티  
         * */
        public List<SmlMicrLmtInf> SmlMicrLmtInf
        {
            get { return SmlMicrLmtInf_; }
            set { SmlMicrLmtInf_ = value; }
        }

        #endregion

    }

    /// <summary>
    /// Represents one entry in a WrntInf's WrntCstPDInf list. It pairs two strings with its own
    /// nested PDCstMtch list, which also starts null.
    /// </summary>
    public class WrntCstPDInf
    {
        #region 필드 == 
        /**
* CstMGrpTpCd 필드 
* */
        private string CstMGrpTpCd_;
        /**
         * PDCLCd 필드 
         * */
        private string PDCLCd_;
        /**
         * PDCstMtch 컬렉션(배열) 필드 
         * */
        private List<PDCstMtch> PDCstMtch_;

        #endregion

        #region 프로퍼티 ==

        /**
         * CstMGrpTpCd 필드 프로퍼티  
         * */
        public string CstMGrpTpCd
        {
            get { return CstMGrpTpCd_; }
            set { CstMGrpTpCd_ = value; }
        }

        /**
         * PDCLCd 필드 프로퍼티  
         * */
        public string PDCLCd
        {
            // This PDCLCd belongs to each entry, unlike the single PDCLCd on ResponseA0551E493,
            // and no code here links the two.
            get { return PDCLCd_; }
            set { PDCLCd_ = value; }
        }

        /**
         * PDCstMtch 컬렉션(배열) 필드 프로퍼티  
         * */
        public List<PDCstMtch> PDCstMtch
        {
            // Returns the same list object each time, so once a list has been assigned, callers
            // can add entries to it directly.
            get { return PDCstMtch_; }
            set { PDCstMtch_ = value; }
        }

        #endregion
    }
}
