/*
 * Wraps one string, FndsTxnOrdrStCd, as an element of RequestA0541H239's STGRP list, and it stays
 * null until assigned.
 */
namespace Allemex.Communication.VO.P8.A0541H239 {

    public class StGrp {
        private string fndsTxnOrdrStCd;
        public string FndsTxnOrdrStCd {
            get {
                return fndsTxnOrdrStCd;
            }
            set {
                fndsTxnOrdrStCd = value;
            }
        }
        public StGrp() {
        }
    }

}
