/*
 * Wraps one string, FnMkTnDrcCd, as an element of RequestA0541H239's DRCGRP list, and it stays
 * null until set.
 */
namespace Allemex.Communication.VO.P8.A0541H239 {

    public class DrcGrp {
        private string fnMkTnDrcCd;
        public string FnMkTnDrcCd {
            get {
                return fnMkTnDrcCd;
            }
            set {
                fnMkTnDrcCd = value;
            }
        }
        public DrcGrp() {
        }
    }

}
