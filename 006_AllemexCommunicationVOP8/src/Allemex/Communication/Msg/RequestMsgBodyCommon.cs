/*
 * Bundles the Com1, Com2 and Com4 groups into one object whose JSON keys are the lowercase names
 * com1, com2 and com4, unlike the capitalized property names. All three are null until assigned.
 */
using Newtonsoft.Json;

namespace Allemex.Communication.Msg
{
    public class RequestMsgBodyCommon
    {

        private RequestMsgBodyCom1 com1;
        
        [JsonProperty(PropertyName = "com1")]
        public RequestMsgBodyCom1 Com1 {
            get
            {
                return com1;
            }
            set
            {
                com1 = value;
            }
        }
        
        private RequestMsgBodyCom2 com2;
        
        [JsonProperty(PropertyName = "com2")]
        public RequestMsgBodyCom2 Com2 {
            get
            {
                return com2;
            }
            set
            {
                com2 = value;
            }
        }

        [JsonProperty(PropertyName = "com4")]
        public RequestMsgBodyCom4 Com4 {
            get
            {
                return com4;
            }
            set
            {
                com4 = value;
            }
        }

        /// <summary>
        /// The backing field is declared after its property; C# allows this, and the order has no
        /// effect on behaviour.
        /// </summary>
        private RequestMsgBodyCom4 com4;
        
        public RequestMsgBodyCommon()
        {
        }
    }
}
