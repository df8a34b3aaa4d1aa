/*
 * One entry of the order list used by both the A0541H238 request and response, holding two string
 * values behind bare get/set properties that start null and are not checked for content or length.
 */
namespace Allemex.Communication.VO.P8.A0541H238 {

    public class RequestOrdrGrp {
        private string fndsTxnOrdrRcrdID;
        private string ovrlsttnTrckNo;
        public string FndsTxnOrdrRcrdID {
            get {
                return fndsTxnOrdrRcrdID;
            }
            set {
                fndsTxnOrdrRcrdID = value;
            }
        }
        public string OvrlsttnTrckNo {
            get {
                return ovrlsttnTrckNo;
            }
            set {
                ovrlsttnTrckNo = value;
            }
        }
        public RequestOrdrGrp() {
        }
    }

}
