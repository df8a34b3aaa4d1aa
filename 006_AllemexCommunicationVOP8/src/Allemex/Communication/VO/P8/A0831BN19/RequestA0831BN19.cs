/*
 * A request body type that extends RequestMsgBodyEntity with thirteen string properties, each a
 * plain get/set over a private field. With no constructor and no validation, a fresh instance has
 * every property null, and callers set only the ones a given request needs, in any order.
 */
namespace Allemex.Communication.VO.P8.A0831BN19
{
    using Allemex.Communication.Msg;

    /// <summary>
    /// Shares six property names with PblOpnVo, so a value read from one result item can be
    /// assigned straight into the matching property here without conversion, since both sides are
    /// strings.
    /// </summary>
    public class RequestA0831BN19 : RequestMsgBodyEntity
    {
        private string acsStmID;
        private string acsStmEcrptKeyCntnt;
        private string pblOpnNewsid;
        private string pblOpnCoNm;
        private string pblOpnDataTtl;
        private string pblOpnCntntTrndPrp;
        private string eachPgsNewsNum;
        private string pblOpnMdChnl;
        private string pblOpnAncSrtDt;
        private string pblOpnAncCODt;
        private string curPgCD;
        private string seqModCgyCd;
        private string lblDsc;

        public string AcsStmID
        {
            get
            {
                return this.acsStmID;
            }
            set
            {
                this.acsStmID = value;
            }
        }

        public string AcsStmEcrptKeyCntnt
        {
            get
            {
                return this.acsStmEcrptKeyCntnt;
            }
            set
            {
                this.acsStmEcrptKeyCntnt = value;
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

        /// <summary>
        /// Like CurPgCD below, this property is a string, so this class does not check that its
        /// text is numeric or positive; empty, zero or non-numeric strings pass through unchanged.
        /// </summary>
        public string EachPgsNewsNum
        {
            get
            {
                return this.eachPgsNewsNum;
            }
            set
            {
                this.eachPgsNewsNum = value;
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
        /// PblOpnAncSrtDt and PblOpnAncCODt are independent strings; nothing here checks their
        /// order or format, so a pair set in either order is accepted as is.
        /// </summary>
        public string PblOpnAncSrtDt
        {
            get
            {
                return this.pblOpnAncSrtDt;
            }
            set
            {
                this.pblOpnAncSrtDt = value;
            }
        }

        public string PblOpnAncCODt
        {
            get
            {
                return this.pblOpnAncCODt;
            }
            set
            {
                this.pblOpnAncCODt = value;
            }
        }

        public string CurPgCD
        {
            get
            {
                return this.curPgCD;
            }
            set
            {
                this.curPgCD = value;
            }
        }

        /// <summary>
        /// Any string is accepted; the class does not restrict the value to a set of codes, so an
        /// unknown value is kept unchanged.
        /// </summary>
        public string SeqModCgyCd
        {
            get
            {
                return this.seqModCgyCd;
            }
            set
            {
                this.seqModCgyCd = value;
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
    }
}
