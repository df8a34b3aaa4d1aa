/*
 * Response body for A0541H238 that carries only a list whose element type is RequestOrdrGrp, the
 * same class the request uses. The list is null until assigned.
 */
namespace Allemex.Communication.VO.P8.A0541H238 {

    public class ResponseA0541H238 : Allemex.Communication.Msg.ResponseMsgBodyEntity {

        private System.Collections.Generic.List<RequestOrdrGrp> ordrRltGrp;

        public System.Collections.Generic.List<RequestOrdrGrp> OrdrRLTGRP {
            get {
                return ordrRltGrp;
            }
            set {
                ordrRltGrp = value;
            }
        }
        public ResponseA0541H238() {
        }
    }

}
