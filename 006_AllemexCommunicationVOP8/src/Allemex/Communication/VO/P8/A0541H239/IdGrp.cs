/*
 * Pairs two strings, EMPENM and EMPEIDLANDNM, as one element of RequestA0541H239's IDGRP list. The
 * same two names appear as flat properties on RequestA0541H238, and both start null.
 */
namespace Allemex.Communication.VO.P8.A0541H239 {

    public class IdGrp {
        private string empeNm;
        private string empeIdLandNm;
        public string EMPENM {
            get {
                return empeNm;
            }
            set {
                empeNm = value;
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
        public IdGrp() {
        }
    }

}
