/*
 * Pairs a Body string with a SecMac string; neither has a JsonProperty attribute, so the
 * serialized keys follow the property names.
 */
namespace Allemex.Communication.Msg
{
    public class RequestCryptMsgBodyEntity
    {

        private string body;

        public string Body {
            get {return body;}
            set {body = value;}
        }

        private string secMac;

        public string SecMac {
            get {return secMac;}
            set {secMac = value;}
        }
    }
}
