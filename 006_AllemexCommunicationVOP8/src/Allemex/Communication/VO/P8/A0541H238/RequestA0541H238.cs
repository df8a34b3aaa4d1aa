/*
 * Holds the body of an A0541H238 request as five string values plus a list of RequestOrdrGrp
 * entries, all exposed through plain get/set properties with no checks. It derives from
 * RequestMsgBodyEntity, so it can be passed wherever that base type is expected. Every field
 * starts as null, including the list, which stays null until a caller assigns one.
 */
namespace Allemex.Communication.VO.P8.A0541H238 {

    public class RequestA0541H238 : Allemex.Communication.Msg.RequestMsgBodyEntity {
        private string cstID;
        private string cstNm;
        private string empeIdLandNm;
        private string empeNm;
        private string pdID;

        /// <summary>
        /// The setter stores the given list reference itself, so later changes the caller makes to
        /// that list show through OrdrGRP.
        /// </summary>
        private System.Collections.Generic.List<RequestOrdrGrp> ordrGrp;

        public string CstID {
            get {
                return cstID;
            }
            set {
                cstID = value;
            }
        }

        public string CstNm {
            get {
                return cstNm;
            }
            set {
                cstNm = value;
            }
        }

        public string EMPEIDLANDNM {
            get {
                return empeIdLandNm;
            }
            set {
                empeIdLandNm = value;
            }
        }

        public string EMPENM {
            get {
                return empeNm;
            }
            set {
                empeNm = value;
            }
        }

        public string PDID {
            get {
                return pdID;
            }
            set {
                pdID = value;
            }
        }

        public System.Collections.Generic.List<RequestOrdrGrp> OrdrGRP {
            get {
                return ordrGrp;
            }
            set {
                ordrGrp = value;
            }
        }

        /// <summary>
        /// Does nothing, so a new instance has all five strings and the list set to null.
        /// </summary>
        public RequestA0541H238() {
        }
    }
}
