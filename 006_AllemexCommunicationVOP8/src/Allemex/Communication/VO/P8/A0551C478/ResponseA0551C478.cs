/*
 * Models the A0551C478 response body, which is ResponseMsgBodyEntity plus a list of
 * ACC_CHG_JRNL_GROUP rows. Every row field is a string, so no amount or date is parsed or
 * validated here.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Allemex.Communication.VO.P8.A0551C478
{
    public class ACC_CHG_JRNL_GROUP
    {
        public string CptlAccNo
        {
            get;
            set;
        }
        public string CptlTpCd
        {
            get;
            set;
        }
        public string MrgnAccNo
        {
            get;
            set;
        }
        public string CcyCd
        {
            get;
            set;
        }
        public string AccCptlCrclDrcCd
        {
            get;
            set;
        }
        /// <summary>
        /// Unlike the request's decimal TxnAmt, this one is a string, so callers must parse it
        /// before doing any arithmetic.
        /// </summary>
        public string TxnAmt
        {
            get;
            set;
        }
        /// <summary>
        /// AvlBal, CanDwMAmt and MrgnBal are also strings, so comparing or summing them needs
        /// explicit conversion first.
        /// </summary>
        public string AvlBal
        {
            get;
            set;
        }
        public string CanDwMAmt
        {
            get;
            set;
        }
        public string MrgnBal
        {
            get;
            set;
        }
        public string OvrlsttnEVTrckNo
        {
            get;
            set;
        }
        public string CptlTfrStCd
        {
            get;
            set;
        }
        public string ItrtAmt
        {
            get;
            set;
        }
        public string ItrtBsnFrzAmt
        {
            get;
            set;
        }
        public string OriDepAcCharCd
        {
            get;
            set;
        }
        public string DepAcCharCd
        {
            get;
            set;
        }
        public string DpBkNm
        {
            get;
            set;
        }
        public string AccDpBkNm
        {
            get;
            set;
        }
        /// <summary>
        /// TxnDt and TxnTm are held separately as strings, and joining them into one point in time
        /// is left to the caller.
        /// </summary>
        public string TxnDt
        {
            get;
            set;
        }
        public string TxnTm
        {
            get;
            set;
        }
        public string MrgnAccAccNm
        {
            get;
            set;
        }
        public string CptlAccAccNm
        {
            get;
            set;
        }

    }
    public class ResponseA0551C478 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// The list is never initialised here, so it stays null until a setter or deserializer
        /// assigns it. Check for null before iterating.
        /// </summary>
        public List<ACC_CHG_JRNL_GROUP> AccChgJrnlGroup
        {
            set;
            get;
        }
    }
}
