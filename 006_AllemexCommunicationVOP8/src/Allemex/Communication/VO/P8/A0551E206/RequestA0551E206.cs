/*
 * Holds the two text values of an A0551E206 request body as plain string properties over private
 * fields; each starts as null and is stored and returned unchanged, with no length or format
 * check.
 */
using Allemex.Communication.Msg;
using System;

namespace Allemex.Communication.VO.P8.A0551E206
{
    public class RequestA0551E206 : RequestMsgBodyEntity
    {
        /// <summary>
        ///ISO국가코드+업무구분코드+구분값(고정자리수) </summary>
        private String shrctTnArID;

        /// <summary>
        ///오류내용 </summary>
        private String msgCntrDsc;
        public String ShrctTnArID
        {
            get => this.shrctTnArID; set { this.shrctTnArID = value; }
        }

        public String MsgCntrDsc
        {
            get => this.msgCntrDsc; set { this.msgCntrDsc = value; }
        }

    }
}
