/*
 * Wraps one string, CpCtTpCd, as an element of RequestA0541H239's TPGRP list, and it stays null
 * until set.
 */
namespace Allemex.Communication.VO.P8.A0541H239 {

    public class TpGrp {
        private string cpCtTpCd;
        public string CpCtTpCd {
            get {
                return cpCtTpCd;
            }
            set {
                cpCtTpCd = value;
            }
        }
        public TpGrp() {
        }
    }

}
