/*
 * Holds the values of a request message body as plain mutable properties: twelve strings and three
 * lists of item objects. Each property reads and writes its own private field directly, with no
 * validation, defaulting or copying. As a result, callers get back exactly what they assigned, and
 * an unset field is null.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541H026
{
    public class RequestA0541H026 : RequestMsgBodyEntity
    {
        /// <summary>
        /// Every scalar field is a string, so no format, numeric range or ordering between related
        /// values is enforced in this class.
        /// </summary>
        private string issuStdt;
        private string issuEddt;
        private string bondTpcd;
        private string issuInsId;
        private string mktCd;
        private string trmUpLmVal;
        private string trmLwrLmtVal;
        private string adlFldHpnInd;
        private string cstBidOrdrStCd;
        private string cstId;
        private string cstNm;
        /// <summary>
        /// The list fields start as null rather than empty, so code reading them must check for
        /// null before iterating.
        /// </summary>
        private List<BondTpCdVO> bondTpCdGrp;
        private List<MktCdVO> mktCdGrp;
        private List<IssuInstVO> issuInstGrp;
        private string fnMkImtECD;

        public string IssuStdt { get => issuStdt; set => issuStdt = value; }
        public string IssuEddt { get => issuEddt; set => issuEddt = value; }
        public string BondTpcd { get => bondTpcd; set => bondTpcd = value; }
        public string IssuInsId { get => issuInsId; set => issuInsId = value; }
        public string MktCd { get => mktCd; set => mktCd = value; }
        public string TrmUpLmVal { get => trmUpLmVal; set => trmUpLmVal = value; }
        public string TrmLwrLmtVal { get => trmLwrLmtVal; set => trmLwrLmtVal = value; }
        public string AdlFldHpnInd { get => adlFldHpnInd; set => adlFldHpnInd = value; }
        public string CstBidOrdrStCd { get => cstBidOrdrStCd; set => cstBidOrdrStCd = value; }
        public string CstId { get => cstId; set => cstId = value; }
        public string CstNm { get => cstNm; set => cstNm = value; }
        /// <summary>
        /// The setter keeps the caller's list reference itself, so later changes to that list show
        /// through this object.
        /// </summary>
        public List<BondTpCdVO> BondTpCdGrp { get => bondTpCdGrp; set => bondTpCdGrp = value; }
        public List<MktCdVO> MktCdGrp { get => mktCdGrp; set => mktCdGrp = value; }
        public List<IssuInstVO> IssuInstGrp { get => issuInstGrp; set => issuInstGrp = value; }
        public string FnMkImtECD { get => fnMkImtECD; set => fnMkImtECD = value; }
    }
}
