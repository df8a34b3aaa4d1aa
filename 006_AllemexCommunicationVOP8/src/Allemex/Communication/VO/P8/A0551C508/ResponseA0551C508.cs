/*
 * Response body deriving from ResponseMsgBodyEntity that holds two strings, MsgRdInd and
 * ScmReqUdtInd, as plain get/set properties with no checks; each is null until assigned.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551C508
{
    public class ResponseA0551C508 : ResponseMsgBodyEntity
    {
        private string msgRdInd;
        private string scmReqUdtInd;

        public string MsgRdInd
        {
            get
            {
                return msgRdInd;
            }
            set
            {
                msgRdInd = value;
            }
        }

        public string ScmReqUdtInd
        {
            get
            {
                return scmReqUdtInd;
            }
            set
            {
                scmReqUdtInd = value;
            }
        }
    }
}
