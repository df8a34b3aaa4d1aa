/*
 * Wraps one string, OrgInstRgonCd, as an element of RequestA0541H239's ORGGRP list, and it holds
 * null until assigned.
 */
namespace Allemex.Communication.VO.P8.A0541H239 {

    public class OrgGrp {
        private string orgInstRgonCd;
        public string OrgInstRgonCd {
            get {
                return orgInstRgonCd;
            }
            set {
                orgInstRgonCd = value;
            }
        }
        public OrgGrp() {
        }
    }

}
