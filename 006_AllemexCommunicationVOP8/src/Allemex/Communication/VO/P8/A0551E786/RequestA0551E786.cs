/*
 * Request body for the A0551E786 exchange, carrying only a customer number on top of
 * RequestMsgBodyEntity; because CstID is Required, DataAnnotations validation rejects a null or
 * empty value.
 */
using Allemex.Communication.Msg;
using System.ComponentModel.DataAnnotations;
using Allemex.Communication.Common.Attributes;
using Newtonsoft.Json;
using Allemex.Communication.Constants;

namespace Allemex.Communication.VO.P8.A0551E786
{
    public class RequestA0551E786 : RequestMsgBodyEntity
    {
        private string custID;
        [ChineseSummary("核心客户号")]
        [TextFormat(CommConsts.DefaultTextLength)]
        [Required]
        public string CstID
        {
            get { return custID; }
            set { custID = value; }
        }
    }
}
