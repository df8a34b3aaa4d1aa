/*
 * Holds the body of an A0541H239 request as eleven single string values and seven lists of small
 * wrapper classes, each list element carrying one or two strings. It derives from
 * RequestMsgBodyEntity and adds no logic beyond get/set properties, so nothing here checks whether
 * values are present, well formed or consistent with one another. Every field starts null, and
 * each list stays null until a caller assigns one, so code that reads TPGRP or any other list must
 * handle null as well as empty.
 */
namespace Allemex.Communication.VO.P8.A0541H239 {

    public class RequestA0541H239 : Allemex.Communication.Msg.RequestMsgBodyEntity {
        /// <summary>
        /// These four values are plain strings that are never parsed here, so this class does not
        /// check their format or whether each start value comes before its end value.
        /// </summary>
        private string strtValDt;
        private string endValDt;
        private string strtExDat;
        private string endExDat;

        /// <summary>
        /// Each list property returns and accepts the list reference itself, so adding to a list
        /// obtained from a getter changes this object's contents directly.
        /// </summary>
        private System.Collections.Generic.List<TpGrp> tpGrp;

        private System.Collections.Generic.List<VrtyGrp> vrtyGrp;

        /// <summary>
        /// These are kept as strings rather than numbers, so non-numeric text, or a lower value
        /// greater than the upper one, is stored exactly as given.
        /// </summary>
        private string rmanDysLwrLmtVal;
        private string rmanDysUpLmVal;
        private string fnMkTnOpntID;
        private string fnMkTnOpntNm;
        private string cstID;
        private string cstNm;

        /// <summary>
        /// Of the seven list element classes, TrdrGrp and IdGrp each wrap two strings and the other
        /// five wrap one.
        /// </summary>
        private System.Collections.Generic.List<DrcGrp> drcGrp;

        private System.Collections.Generic.List<StGrp> stGrp;

        private System.Collections.Generic.List<OrgGrp> orgGrp;

        private System.Collections.Generic.List<TrdrGrp> trdrGrp;

        private System.Collections.Generic.List<IdGrp> idGrp;

        private string pdID;

        public string StrtValDt {
            get {
                return strtValDt;
            }
            set {
                strtValDt = value;
            }
        }

        public string EndValDt {
            get {
                return endValDt;
            }
            set {
                endValDt = value;
            }
        }

        public string StrtExDat {
            get {
                return strtExDat;
            }
            set {
                strtExDat = value;
            }
        }

        public string EndExDat {
            get {
                return endExDat;
            }
            set {
                endExDat = value;
            }
        }

        /// <summary>
        /// Property names use different casing from their fields, for example TPGRP for tpGrp, so
        /// code that refers to these members by name must use the property spelling.
        /// </summary>
        public System.Collections.Generic.List<TpGrp> TPGRP {
            get {
                return tpGrp;
            }
            set {
                tpGrp = value;
            }
        }

        public System.Collections.Generic.List<VrtyGrp> VRTYGRP {
            get {
                return vrtyGrp;
            }
            set {
                vrtyGrp = value;
            }
        }

        public string RmanDysLwrLmtVal {
            get {
                return rmanDysLwrLmtVal;
            }
            set {
                rmanDysLwrLmtVal = value;
            }
        }

        public string RmanDysUpLmVal {
            get {
                return rmanDysUpLmVal;
            }
            set {
                rmanDysUpLmVal = value;
            }
        }

        public string FnMkTnOpntID {
            get {
                return fnMkTnOpntID;
            }
            set {
                fnMkTnOpntID = value;
            }
        }

        public string FnMkTnOpntNm {
            get {
                return fnMkTnOpntNm;
            }
            set {
                fnMkTnOpntNm = value;
            }
        }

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

        public System.Collections.Generic.List<DrcGrp> DRCGRP {
            get {
                return drcGrp;
            }
            set {
                drcGrp = value;
            }
        }

        public System.Collections.Generic.List<StGrp> STGRP {
            get {
                return stGrp;
            }
            set {
                stGrp = value;
            }
        }

        public System.Collections.Generic.List<OrgGrp> ORGGRP {
            get {
                return orgGrp;
            }
            set {
                orgGrp = value;
            }
        }

        public System.Collections.Generic.List<TrdrGrp> TRDRGRP {
            get {
                return trdrGrp;
            }
            set {
                trdrGrp = value;
            }
        }

        public System.Collections.Generic.List<IdGrp> IDGRP {
            get {
                return idGrp;
            }
            set {
                idGrp = value;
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

        /// <summary>
        /// Sets nothing, so a new instance has null in all eighteen fields.
        /// </summary>
        public RequestA0541H239() {
        }
    }
}
