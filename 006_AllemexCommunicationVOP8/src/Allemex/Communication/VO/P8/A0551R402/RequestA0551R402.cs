/*
 * Holds nine string values as a request message body by extending RequestMsgBodyEntity. Each
 * property is a direct pass-through to its private field, with no validation, trimming or
 * defaults, so every field starts null until set. Whatever fills the message sets these
 * properties, and they must be read back through the same property names.
 */
namespace Allemex.Communication.VO.P8.A0551R402 {
    using Allemex.Communication.Msg;
    
    
    public class RequestA0551R402 : RequestMsgBodyEntity {
        
        private string drvtBsnTpCd;
        
        private string fnMktAprvStCd;
        
        /// <summary>
        /// QtnVldStDt and QtnVldEdDt are plain strings, so nothing here checks their format or how
        /// they relate to each other.
        /// </summary>
        private string qtnVldStDt;
        
        private string qtnVldEdDt;
        
        private string cstID;
        
        private string aprvPsnID;
        
        private string aprvPsnNm;
        
        private string wfExtrpID;
        
        private string wfExtrpStNm;
        
        public string DrvtBsnTpCd {
            get {
                return this.drvtBsnTpCd;
            }
            set {
                this.drvtBsnTpCd = value;
            }
        }
        
        public string FnMktAprvStCd {
            get {
                return this.fnMktAprvStCd;
            }
            set {
                this.fnMktAprvStCd = value;
            }
        }
        
        public string QtnVldStDt {
            get {
                return this.qtnVldStDt;
            }
            set {
                this.qtnVldStDt = value;
            }
        }
        
        public string QtnVldEdDt {
            get {
                return this.qtnVldEdDt;
            }
            set {
                this.qtnVldEdDt = value;
            }
        }
        
        public string CstID {
            get {
                return this.cstID;
            }
            set {
                this.cstID = value;
            }
        }
        
        public string AprvPsnID {
            get {
                return this.aprvPsnID;
            }
            set {
                this.aprvPsnID = value;
            }
        }
        
        public string AprvPsnNm {
            get {
                return this.aprvPsnNm;
            }
            set {
                this.aprvPsnNm = value;
            }
        }
        
        /// <summary>
        /// Unlike the other properties, this name is all upper case while its field is wfExtrpID,
        /// so callers use WFEXTRPID rather than a name matching the field's casing.
        /// </summary>
        public string WFEXTRPID {
            get {
                return this.wfExtrpID;
            }
            set {
                this.wfExtrpID = value;
            }
        }
        
        /// <summary>
        /// Same casing rule as WFEXTRPID, backed by wfExtrpStNm.
        /// </summary>
        public string WFEXTRPSTNM {
            get {
                return this.wfExtrpStNm;
            }
            set {
                this.wfExtrpStNm = value;
            }
        }
    }
}
