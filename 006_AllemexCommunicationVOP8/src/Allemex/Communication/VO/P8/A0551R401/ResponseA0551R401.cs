/*
 * Extends ResponseMsgBodyEntity with one string, FnMktInsnID, stored as given in a private field
 * and null until set.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551R401
{
    public class ResponseA0551R401 : ResponseMsgBodyEntity
    {
        private string __FnMktInsnID;

        public string FnMktInsnID
        {
            get
            {
                return this.__FnMktInsnID;
            }
            set
            {
                this.__FnMktInsnID = value;
            }
        }
    }
}
