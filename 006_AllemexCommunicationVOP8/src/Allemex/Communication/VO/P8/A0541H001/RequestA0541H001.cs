/*
 * Defines the body of the A0541H001 request as flat string fields plus four lists of small wrapper
 * objects. BodyMktCd and BodyBondTypeCd each wrap one code string, and IssuInstVO and MainRsplTrdr
 * fill the other two lists. The caller sets the fields on one instance, and the request type
 * derives from RequestMsgBodyEntity.
 */
using System.Collections.Generic;

using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541H001
{
    public class BodyMktCd
    {
        /// <summary>
        /// This is the only constructor, so each instance needs its code when it is created, and
        /// the code is stored unchanged.
        /// </summary>
        public BodyMktCd(string mktCd)
        {
            MktCd = mktCd;
        }

        public string MktCd { get; set; }
    }

    public class BodyBondTypeCd
    {
        public BodyBondTypeCd(string bondTpCd)
        {
            BondTpCd = bondTpCd;
        }

        public string BondTpCd { get; set; }
    }

    public class RequestA0541H001 : RequestMsgBodyEntity
    {
        /// <summary>
        /// Only these two fields get defaults: AdlFldStInd becomes an empty string, and
        /// 0.ToString() makes PDID the text "0". All other strings and all four lists stay null
        /// until assigned.
        /// </summary>
        public RequestA0541H001()
        {
            AdlFldStInd = string.Empty;
            PDID = 0.ToString();
        }

        public string IssuStDt { get; set; }
        public string IssuEdDt { get; set; }
        /// <summary>
        /// Each list element wraps one code rather than holding a bare string.
        /// </summary>
        public List<BodyBondTypeCd> BondTpCdGrp { get; set; }
        public string BondCd { get; set; }
        public string BondShrtNm { get; set; }
        public List<BodyMktCd> MktCdGrp { get; set; }
        public string BidInvAncStCd { get; set; }
        public string AdlFldStInd { get; set; }
        public string CycStDt { get; set; }
        public string CycTmDt { get; set; }
        public List<MainRsplTrdr> BondTrdrGrp { get; set; }
        public string AdlFldCanBidStInd { get; set; }
        public string BidStTm { get; set; }
        public string BidEdTm { get; set; }
        public string MainRsplTrdrNm { get; set; }
        public string RcmmInd { get; set; }
        public string FnMkImtECD { get; set; }
        public List<IssuInstVO> IssuInstGrp { get; set; }
        public string CstNm { get; set; }
        public string CstID { get; set; }
        public string EmpeIdLandNm { get; set; }
        public string PDID { get; set; }
    }
}
