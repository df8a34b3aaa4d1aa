/*
 * Models the A0551C482 response body as four lists of row groups, with every row value held as a
 * string. FtrsClsposGRP serves as the row type for two of those lists.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Allemex.Communication.VO.P8.A0551C482
{
    public class ClsposFudsGRP
    {
        public string CcyCd
        {
            get;
            set;
        }
        public string TxnAmt
        {
            get;
            set;
        }
    }
    public class FtrsClsposGRP
    {
        public string ClsposPftAndLossAmt
        {
            get;
            set;
        }
        public string PdWtFeeNotSDBal
        {
            get;
            set;
        }
    }

    public class ResponseA0551C482 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// Like the other three lists, this one is never initialised here, so it stays null until
        /// it is assigned.
        /// </summary>
        public List<CcyGRP> CcyGRP
        {
            set;
            get;
        }
        public List<ClsposFudsGRP> ClsposFudsGrp
        {
            set;
            get;
        }
        public List<FtrsClsposGRP> FtrsClsposGrp
        {
            set;
            get;
        }
        /// <summary>
        /// Reuses the FtrsClsposGRP row type, so this list and FtrsClsposGrp share the same two
        /// string fields.
        /// </summary>
        public List<FtrsClsposGRP> FtrsClsposUsdGrp
        {
            set;
            get;
        }
    }
}
