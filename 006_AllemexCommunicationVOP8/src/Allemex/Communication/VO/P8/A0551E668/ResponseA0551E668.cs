/*
 * Response message body that adds one string property, ProcStatus, which stays null until
 * assigned.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551E668
{
    public class ResponseA0551E668 : ResponseMsgBodyEntity
    {
        string procStatus;

        public string ProcStatus { get => procStatus; set => procStatus = value; }

    }
}
