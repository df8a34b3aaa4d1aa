/*
 * One entry of the A0541T142 currency-pair list: a pair kind code and a ledger market
 * currency-pair ID. Both are plain strings over private fields with no checks, and the class
 * serves as the element type of ResponseA0541T142.CcyPairTrmCdGRP.
 */
using Newtonsoft.Json;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541T142
{
    public class CcyPairTrmCdGRP
    {
        
        private string fnMktCcyPairKndCd;
        /// <summary>
        /// 금융시장통화쌍종류코드 
        /// </summary>
        public string FnMktCcyPairKndCd
        {
            get { return fnMktCcyPairKndCd; }
            set { fnMktCcyPairKndCd = value; }
        }
        private string ldgSlfMktIvsCcyPairID;
        /// <summary>
        /// 원장S/F시장투자ccypairID
        /// </summary>
        public string LdgSlfMktIvsCcyPairID
        {
            get { return ldgSlfMktIvsCcyPairID; }
            set { ldgSlfMktIvsCcyPairID = value; }
        }
    }
}
