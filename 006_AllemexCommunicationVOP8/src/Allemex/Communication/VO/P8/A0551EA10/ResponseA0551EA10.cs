/*
 * Response body for the A0551EA10 exchange. It extends ResponseMsgBodyEntity with five strings: a
 * main agreement ID, a request message number, a related agreement ID, a shared-debt agreement ID
 * and a settlement price. Each property only reads or writes its backing field, with no parsing or
 * defaults, so any value never set is null.
 */
using Allemex.Communication.Msg;
using System.ComponentModel.DataAnnotations;
using Allemex.Communication.Common.Attributes;
using Newtonsoft.Json;
using Allemex.Communication.Constants;

namespace Allemex.Communication.VO.P8.A0551EA10
{
    public class ResponseA0551EA10 : ResponseMsgBodyEntity
    {


        private string frtnARID;
        [ChineseSummary("主协议合约协议ID")]
        [TextFormat(CommConsts.DefaultTextLength)]
        public string FxTnARID
        {
            get { return frtnARID; }
            set { frtnARID = value; }
        }

        /// <summary>
        /// Holds the request message number as received; this class does not match it against any
        /// request object.
        /// </summary>
        private string reqessageIDNo;
        [ChineseSummary("请求报文识别号")]
        [TextFormat(CommConsts.DefaultTextLength)]
        public string RqsMsgIDNo
        {
            get { return reqessageIDNo; }
            set { reqessageIDNo = value; }
        }
        
        private string rltvARID;
        [ChineseSummary("相关非主协议合约协议ID")]
        [TextFormat(CommConsts.DefaultTextLength)]
        public string RltvARID
        {
            get { return rltvARID; }
            set { rltvARID = value; }
        }
        
        private string shrctTnARID;
        [ChineseSummary("共债合约协议ID")]
        [TextFormat(CommConsts.DefaultTextLength)]
        public string ShrctTnArID
        {
            get { return shrctTnARID; }
            set { shrctTnARID = value; }
        }
        
        /// <summary>
        /// The price stays a string, so its numeric form and precision are left to the code that
        /// reads it.
        /// </summary>
        private string frCltFxtnCStDstlPrc;
        [ChineseSummary("集团下固态客户专款结算价")]
        [TextFormat(CommConsts.DefaultTextLength)]
        public string FrCltFxTnCstDstlPrc
        {
            get { return frCltFxtnCStDstlPrc; }
            set { frCltFxtnCStDstlPrc = value; }
        }
        
    }
}
