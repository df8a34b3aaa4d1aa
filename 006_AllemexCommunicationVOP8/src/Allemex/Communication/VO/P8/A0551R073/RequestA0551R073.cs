/*
 * Holds two string values as a request message body by extending RequestMsgBodyEntity. Each
 * property reads and writes its backing field directly with no checks, so null or empty strings
 * pass through unchanged.
 */
namespace Allemex.Communication.VO.P8.A0551R073 {
    using Allemex.Communication.Msg;
    
    
    public class RequestA0551R073 : RequestMsgBodyEntity {
        
        private string frCltFnMkTnARID;

        private string sndMsgRpInd;
        
        public string FrCltFnMkTnARID {
            get {
                return this.frCltFnMkTnARID;
            }
            set {
                this.frCltFnMkTnARID = value;
            }
        }
        
        public string SndMsgRpInd {
            get {
                return this.sndMsgRpInd;
            }
            set {
                this.sndMsgRpInd = value;
            }
        }
    }
}
