/*
 * Plain data holders for one request/response message pair. The request body derives from
 * RequestMsgBodyEntity and carries a CstID string plus a list of CrrOvGRP records, each holding
 * six strings. The response body derives from ResponseMsgBodyEntity and holds a single SvcRspSt
 * string. Every property is a bare get/set over a private field with no validation, defaults or
 * conversion, so a reader sees exactly what was last assigned.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551C502
{
    /// <summary>
    /// Each group entry is an independent record, and nothing here checks its six strings, so any
    /// of them may be null or empty.
    /// </summary>
    public class CrrOvGRP
    {
        private string bulkCmdtyTnArID;
        private string lcsCd;
        private string cmdtyARID;
        private string txnPpsCd;
        private string fnMkTnDrcCd;
        private string canRvsClPstTxnNum;

        public string BulkCmdtyTnArID
        {
            get
            {
                return bulkCmdtyTnArID;
            }
            set
            {
                bulkCmdtyTnArID = value;
            }
        }

        public string LCSCd
        {
            get
            {
                return lcsCd;
            }
            set
            {
                lcsCd = value;
            }
        }

        public string CmdtyARID
        {
            get
            {
                return cmdtyARID;
            }
            set
            {
                cmdtyARID = value;
            }
        }

        public string TxnPpsCd
        {
            get
            {
                return txnPpsCd;
            }
            set
            {
                txnPpsCd = value;
            }
        }

        public string FnMkTnDrcCd
        {
            get
            {
                return fnMkTnDrcCd;
            }
            set
            {
                fnMkTnDrcCd = value;
            }
        }

        public string CanRvsClPstTxnNum
        {
            get
            {
                return canRvsClPstTxnNum;
            }
            set
            {
                canRvsClPstTxnNum = value;
            }
        }
    }

    public class RequestA0551C502 : RequestMsgBodyEntity
    {
        private string cstID;
        /// <summary>
        /// No list is created here, so CrrOvGRP stays null until a list is assigned, and entries
        /// can only be added after that.
        /// </summary>
        private List<CrrOvGRP> crrOvGRP;

        public string CstID
        {
            get
            {
                return cstID;
            }
            set
            {
                cstID = value;
            }
        }

        public List<CrrOvGRP> CrrOvGRP
        {
            get
            {
                return crrOvGRP;
            }
            set
            {
                // Keeps the caller's list reference itself, so later changes to that list show
                // through this request.
                crrOvGRP = value;
            }
        }
    }

    public class ResponseA0551C502 : ResponseMsgBodyEntity
    {
        private string svcRspSt;

        public string SvcRspSt
        {
            get
            {
                return svcRspSt;
            }
            set
            {
                svcRspSt = value;
            }
        }
    }
}
