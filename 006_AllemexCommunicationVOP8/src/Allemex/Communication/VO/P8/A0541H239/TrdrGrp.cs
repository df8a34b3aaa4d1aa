/*
 * Pairs two strings, TrdrID and TrdrNm, as one element of RequestA0541H239's TRDRGRP list. The
 * class does not require both to be set, so either may stay null.
 */
namespace Allemex.Communication.VO.P8.A0541H239 {

    public class TrdrGrp {
        private string trdrID;
        private string trdrNm;
        public string TrdrID {
            get {
                return trdrID;
            }
            set {
                trdrID = value;
            }
        }
        public string TrdrNm {
            get {
                return trdrNm;
            }
            set {
                trdrNm = value;
            }
        }
        public TrdrGrp() {
        }
    }

}
