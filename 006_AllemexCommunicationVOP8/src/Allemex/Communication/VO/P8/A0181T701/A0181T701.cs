/*
 * Carries a response message body as plain settable properties, with no logic of its own. Single
 * values are held as strings and repeated groups as lists. SUBARGUP nests a count string beside
 * its own list. Code outside these classes fills and reads them, and nothing here checks, converts
 * or links the values.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0181T701
{
    /// <summary>
    /// Derives from ResponseMsgBodyEntity, so it can be passed wherever that base type is expected.
    /// </summary>
    public class ResponseA0181T701 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// Every scalar property is a string with no default, so an unset one is null and no format
        /// or length is enforced here.
        /// </summary>
        public string CstAccNo { get; set; }
        public string AIn1PBDepARID { get; set; }
        public string ASPDID { get; set; }
        public string ASPDDitmID { get; set; }
        public string ASPDAsbVNo { get; set; }
        public string CorpAIn1PBDepARStCd { get; set; }
        public string CstAccNoNm { get; set; }
        public string CstID { get; set; }
        public string DepOpnAccCrdtTpCd { get; set; }
        public string DepOpnAccCrdtNo { get; set; }
        public string IdpdARInd { get; set; }
        public string DepdPdArTpCd { get; set; }
        public string DepdPDAccNo { get; set; }
        public string PdArTpCd { get; set; }
        public string PDSaleFTACd { get; set; }
        public string AIn1PBSpclzAccTpCd { get; set; }
        public string FcsSignNum { get; set; }
        public string CshExCharCd { get; set; }
        public string SignDt { get; set; }
        public string SignTm { get; set; }
        public string SignChnlID { get; set; }
        public string ChnlTpCd { get; set; }
        public string SignInsID { get; set; }
        public string SignEmpID { get; set; }
        public string DpBkInNo { get; set; }
        public string RspbBrInsNo { get; set; }
        public string UnvsDepScopCd { get; set; }
        public string SafeVldMtdCd { get; set; }
        public string AgrTmtDt { get; set; }
        public string AgrTmtTm { get; set; }
        public string AgrTmtChnlID { get; set; }
        public string AgrTmtInsID { get; set; }
        public string AgrTmtEmpID { get; set; }
        public string CntrprtInfShldngInd { get; set; }
        public string SealCrdCfInfID { get; set; }
        public string DepSealStCd { get; set; }
        public string CurEffSbARSN { get; set; }
        public string CurDepSeqNo { get; set; }
        public string DepARInvlvSNCnterStCd { get; set; }
        public string DepARInvlvSuspsnStCd { get; set; }
        public string LastUdtOprgDay { get; set; }
        public string Tms { get; set; }
        /// <summary>
        /// None of the four list properties is initialised, so each stays null until assigned and
        /// must be checked before iterating.
        /// </summary>
        public List<APNTTFRDEPGUPVO> APNTTFRDEPGUP { get; set; }
        public List<CprsvChrtcCstGrdCd> cprsvChrtcCstGrdCd { get; set; }
        public List<SUMAMTGUP> sUMAMTGUP { get; set; }
        public List<SUBARGUP> sUBARGUP { get; set; }
    }
    /// <summary>
    /// Element type of the sUBARGUP list above.
    /// </summary>
    public class SUBARGUP
    {
        /// <summary>
        /// Kept as a string beside the list, and nothing here ties its value to the list's element
        /// count.
        /// </summary>
        public string VldRcrdCnt { get; set; }
        /// <summary>
        /// Null until assigned, like the lists in the response class.
        /// </summary>
        public List<FMTDT701SUBARGUP1> fMTDT701SUBARGUP1 { get; set; }
    }
}
