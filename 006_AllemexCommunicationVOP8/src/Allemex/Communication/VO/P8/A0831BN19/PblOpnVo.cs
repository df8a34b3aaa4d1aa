/*
 * A plain data holder with fifteen string properties, each backed by its own private field, with a
 * getter and setter that do no checks or conversion. There is no constructor, so a new instance
 * starts with every property null until something assigns it. Lists of these objects are carried
 * by ResponseA0831BN19 through its PblOpnInfo property.
 */
namespace Allemex.Communication.VO.P8.A0831BN19
{
    /// <summary>
    /// Six of these property names, PblOpnNewsid, PblOpnCoNm, PblOpnDataTtl, PblOpnCntntTrndPrp,
    /// PblOpnMdChnl and LblDsc, also appear on RequestA0831BN19, but nothing here links or copies
    /// values between the two types.
    /// </summary>
    public class PblOpnVo
    {
        private string pblOpnAtAncTm;
        private string pblOpnMdTp;
        private string pblOpnNewsid;
        private string pblOpnCntntTrndPrp;
        private string pblOpnDataTtl;
        private string pblOpnTxtCntnt;
        private string pblOpnCLRte;
        private string pblOpnMdChnl;
        private string pblOpnDtSrLinks;
        private string pblOpnMdNm;
        private string pblOpnUnnSocCrCd;
        private string pblOpnCoNm;
        private string lblDsc;
        private string crtPsnNm;
        private string rdCnt;

        /// <summary>
        /// Stored as text like every other property, so its format is whatever the producer
        /// supplied; this class parses and validates nothing.
        /// </summary>
        public string PblOpnAtAncTm
        {
            get
            {
                return this.pblOpnAtAncTm;
            }
            set
            {
                this.pblOpnAtAncTm = value;
            }
        }

        public string PblOpnMdTp
        {
            get
            {
                return this.pblOpnMdTp;
            }
            set
            {
                this.pblOpnMdTp = value;
            }
        }

        public string PblOpnNewsid
        {
            get
            {
                return this.pblOpnNewsid;
            }
            set
            {
                this.pblOpnNewsid = value;
            }
        }

        public string PblOpnCntntTrndPrp
        {
            get
            {
                return this.pblOpnCntntTrndPrp;
            }
            set
            {
                this.pblOpnCntntTrndPrp = value;
            }
        }

        public string PblOpnDataTtl
        {
            get
            {
                return this.pblOpnDataTtl;
            }
            set
            {
                this.pblOpnDataTtl = value;
            }
        }

        public string PblOpnTxtCntnt
        {
            get
            {
                return this.pblOpnTxtCntnt;
            }
            set
            {
                this.pblOpnTxtCntnt = value;
            }
        }

        public string PblOpnCLRte
        {
            get
            {
                return this.pblOpnCLRte;
            }
            set
            {
                this.pblOpnCLRte = value;
            }
        }

        public string PblOpnMdChnl
        {
            get
            {
                return this.pblOpnMdChnl;
            }
            set
            {
                this.pblOpnMdChnl = value;
            }
        }

        /// <summary>
        /// Although the name is plural, the value is one string; this class does no splitting, so
        /// any separation into several entries is up to the reader.
        /// </summary>
        public string PblOpnDtSrLinks
        {
            get
            {
                return this.pblOpnDtSrLinks;
            }
            set
            {
                this.pblOpnDtSrLinks = value;
            }
        }

        public string PblOpnMdNm
        {
            get
            {
                return this.pblOpnMdNm;
            }
            set
            {
                this.pblOpnMdNm = value;
            }
        }

        public string PblOpnUnnSocCrCd
        {
            get
            {
                return this.pblOpnUnnSocCrCd;
            }
            set
            {
                this.pblOpnUnnSocCrCd = value;
            }
        }

        public string PblOpnCoNm
        {
            get
            {
                return this.pblOpnCoNm;
            }
            set
            {
                this.pblOpnCoNm = value;
            }
        }

        public string LblDsc
        {
            get
            {
                return this.lblDsc;
            }
            set
            {
                this.lblDsc = value;
            }
        }

        public string CrtPsnNm
        {
            get
            {
                return this.crtPsnNm;
            }
            set
            {
                this.crtPsnNm = value;
            }
        }

        /// <summary>
        /// Even where a value may hold digits, it stays a string here, so a caller that needs
        /// arithmetic must parse it and decide how to handle null or empty text.
        /// </summary>
        public string RdCnt
        {
            get
            {
                return this.rdCnt;
            }
            set
            {
                this.rdCnt = value;
            }
        }
    }
}
