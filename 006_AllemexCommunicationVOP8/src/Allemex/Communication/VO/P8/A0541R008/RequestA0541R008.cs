/*
 * Request body for the A0541R008 counterparty query: fourteen string properties, each a plain
 * accessor over a private field with no validation or defaults, so any field left unset stays
 * null. Thirteen of them repeat CntprGroup by name. IvsListID is the extra one and has no
 * counterpart in the result rows. This class does not decide which fields act as filters or how
 * nulls are treated.
 */
using Newtonsoft.Json;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541R008
{
    public class RequestA0541R008 :RequestMsgBodyEntity
    {
        
        /// <summary>
        /// Mixed-case MultiTenancyId here, while A0541PD01 uses MULTITENANCYID for the tenant
        /// value, so mapping code must use each exact name.
        /// </summary>
        private string multiTenancyId;
        /// <summary>
        /// MULTITENANCYID(테넌트ID)
        /// </summary>
        public string MultiTenancyId
        {
            get { return multiTenancyId; }
            set { multiTenancyId = value; }
        }
        private string fnMkTnOpntNm;
        /// <summary>
        /// 금융시장거래상대방명
        /// </summary>
        public string FnMkTnOpntNm
        {
            get { return fnMkTnOpntNm; }
            set { fnMkTnOpntNm = value; }
        }
        private string blngLglPsnID;
        /// <summary>
        /// 소속법인ID
        /// </summary>
        public string BlngLglPsnID
        {
            get { return blngLglPsnID; }
            set { blngLglPsnID = value; }
        }
        private string cntprBnkInsidID;
        /// <summary>
        /// 거래상대방은행내부ID
        /// </summary>
        public string CntprBnkInsidID
        {
            get { return cntprBnkInsidID; }
            set { cntprBnkInsidID = value; }
        }
        private string fnMkTnOpntID;
        /// <summary>
        /// 금융시장거래상대방ID
        /// </summary>
        public string FnMkTnOpntID
        {
            get { return fnMkTnOpntID; }
            set { fnMkTnOpntID = value; }
        }
        private string fnMktCstTpCd;
        /// <summary>
        /// 금융시장거래상대방유형코드
        /// </summary>
        public string FnMktCstTpCd
        {
            get { return fnMktCstTpCd; }
            set { fnMktCstTpCd = value; }
        }
        /// <summary>
        /// Only the request carries this investment list ID; CntprGroup has no field that echoes it
        /// back.
        /// </summary>
        private string ivsListID;
        /// <summary>
        /// 투자목록ID
        /// </summary>
        public string IvsListID
        {
            get { return ivsListID; }
            set { ivsListID = value; }
        }
        private string idyTpCd;
        /// <summary>
        /// 식별유형코드
        /// </summary>
        public string IdyTpCd
        {
            get { return idyTpCd; }
            set { idyTpCd = value; }
        }
        private string lmtOcpSbjCstID;
        /// <summary>
        /// 한도점유대상고객ID
        /// </summary>
        public string LmtOcpSbjCstID
        {
            get { return lmtOcpSbjCstID; }
            set { lmtOcpSbjCstID = value; }
        }
        private string lmtOcpSbjCstNm;
        /// <summary>
        /// 한도점유대상고객명
        /// </summary>
        public string LmtOcpSbjCstNm
        {
            get { return lmtOcpSbjCstNm; }
            set { lmtOcpSbjCstNm = value; }
        }
        private string exmptOpnInd;
        /// <summary>
        /// 면제여부
        /// </summary>
        public string ExmptOpnInd
        {
            get { return exmptOpnInd; }
            set { exmptOpnInd = value; }
        }
        /// <summary>
        /// The credit type code passes through unchanged; neither netting flag below is checked
        /// against it.
        /// </summary>
        private string fnMktNwCtCLCd;
        /// <summary>
        /// 금융시장신용거래구분코드
        /// </summary>
        public string FnMktNwCtCLCd
        {
            get { return fnMktNwCtCLCd; }
            set { fnMktNwCtCLCd = value; }
        }
        private string creditingNettingLtInd;
        /// <summary>
        /// crediting netting한도여부
        /// </summary>
        public string CreditingNettingLtInd
        {
            get { return creditingNettingLtInd; }
            set { creditingNettingLtInd = value; }
        }
        /// <summary>
        /// The property name ends in LInd, not LtInd like the crediting flag above, so mapping code
        /// must use each exact spelling.
        /// </summary>
        private string settlementNettingLInd;
        /// <summary>
        /// 결제netting한도여부
        /// </summary>
        public string SettlementNettingLInd
        {
            get { return settlementNettingLInd; }
            set { settlementNettingLInd = value; }
        }
    }
}
