/*
 * Response body for the A0551E786 exchange, adding a single valuation amount held as a string, so
 * callers must parse it and handle null themselves.
 */
using Allemex.Communication.Msg;
using System.ComponentModel.DataAnnotations;
using Allemex.Communication.Common.Attributes;
using Newtonsoft.Json;
using Allemex.Communication.Constants;

namespace Allemex.Communication.VO.P8.A0551E786
{
    public class ResponseA0551E786 : ResponseMsgBodyEntity
    {
        private string valtAmt;
        [ChineseSummary("估值金额")]
        [TextFormat(CommConsts.CustDefaultTextLength)]
        public string ValtAmt
        {
            get { return valtAmt; }
            set { valtAmt = value; }
        }
    }
}
