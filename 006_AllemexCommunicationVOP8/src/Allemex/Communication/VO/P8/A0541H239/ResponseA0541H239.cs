/*
 * Response body for A0541H239 that holds a single string, AtchFileNm, through a bare get/set
 * property and stays null until assigned.
 */
namespace Allemex.Communication.VO.P8.A0541H239 {

    public class ResponseA0541H239 : Allemex.Communication.Msg.ResponseMsgBodyEntity {
        private string atchFileNm;
        public string AtchFileNm {
            get {
                return atchFileNm;
            }
            set {
                atchFileNm = value;
            }
        }
        public ResponseA0541H239() {
        }
    }

}
