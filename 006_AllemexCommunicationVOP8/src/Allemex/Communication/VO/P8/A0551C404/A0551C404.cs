/*
 * Defines a request body and a response body for one message exchange. Both build on shared
 * message-body base types. The request is a flat set of string properties. The response carries a
 * list of items that each hold one string. Every member is a public get/set property with no logic
 * or validation.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551C404
{
    /// <summary>
    /// Every property is a string with no default, so unset values stay null. No format, length or
    /// range is enforced here.
    /// </summary>
    public class RequestA0551C404 : RequestMsgBodyEntity
    {
        public string CstNm { get; set; }
        public string CstID { get; set; }
        public string ASPDTpCd { get; set; }
        public string BulkCmdtyBsnSPrcMtdCd { get; set; }
        public string CmdtyLrgClssCd { get; set; }
        public string TxnVrtyECD { get; set; }
        public string TxnVrtyNm { get; set; }
        public string CmdtyARVrtyID { get; set; }
        public string VrtyNm { get; set; }
        public string CmdtyARID { get; set; }
        public string ArNm { get; set; }
        public string FtrsExOCd { get; set; }
        public string CcyCd { get; set; }
        public string SetCcyCd { get; set; }
        public string WghtUnCd { get; set; }
        public string BulkCmdtyEtrsTxNum { get; set; }
        public string MinTxnWght { get; set; }
        public string PerHndNum { get; set; }
        public string PrcDt { get; set; }
        public string FnMkTnDrcCd { get; set; }
        public string TxnPpsCd { get; set; }
        public string PdOrdTpCd { get; set; }
        public string InsnExDat { get; set; }
        public string BulkCmdtyCstPdOrdPrc { get; set; }
        public string FormPrcCndTpCd { get; set; }
        public string CmprTpCd { get; set; }
        public string RvsClPstModTpCd { get; set; }
        public string RvsClPstTpCd { get; set; }
        public string CanRvsClPstTxnNum { get; set; }
        public string nfrcClsposInd { get; set; }
        public string TrdrID { get; set; }
        public string TrdrNm { get; set; }
        public string WthrStd3MARInd { get; set; }
        public string SDMtdCd { get; set; }
        public string FnMkTnModeCd { get; set; }
        /// <summary>
        /// The date and the time sit in two separate strings, so anyone combining them must read
        /// both.
        /// </summary>
        public string EntrstDt { get; set; }
        public string EntrstTm { get; set; }
        public string PrcUnCd { get; set; }
        public string MdrLqtRsCd { get; set; }
        public string TxnNum { get; set; }
        public string BulkCmdtyCstRefMDlPrc { get; set; }
    }

    public class ResponseA0551C404 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// It has no initializer and stays null until assigned, so check it before iterating.
        /// </summary>
        public List<VogrpsIn> TninsGRP { get; set; }
    }

    /// <summary>
    /// Each entry of TninsGRP carries only this single string value.
    /// </summary>
    public class VogrpsIn
    {
        public string BulkCmdtyTxnInsnID { get; set; }
    }

}
