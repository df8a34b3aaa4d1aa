/*
 * A request type that extends RequestMsgBodyEntity with two string properties, each a plain field
 * accessor with no validation.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551R015
{
    public class RequestA0551R015 : RequestMsgBodyEntity
    {
        private string fnMktInsnID;
        public string FnMktInsnID
        {
            get
            {
                return fnMktInsnID;
            }
            set
            {
                fnMktInsnID = value;
            }
        }

        private string blngLv1InsID;
        /// <summary>
        /// Independent of FnMktInsnID: either may be set, left null or left empty, and this class
        /// enforces no pairing between them.
        /// </summary>
        public string BlngLv1InsID
        {
            get
            {
                return blngLv1InsID;
            }
            set
            {
                blngLv1InsID = value;
            }
        }
    }
}
