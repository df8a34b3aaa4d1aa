/*
 * Wraps one string, FnMkTnVrtyCd, as an element of RequestA0541H239's VRTYGRP list, and it stays
 * null until assigned.
 */
namespace Allemex.Communication.VO.P8.A0541H239 {

    public class VrtyGrp {
        private string fnMkTnVrtyCd;
        public string FnMkTnVrtyCd {
            get {
                return fnMkTnVrtyCd;
            }
            set {
                fnMkTnVrtyCd = value;
            }
        }
        public VrtyGrp() {
        }
    }

}
