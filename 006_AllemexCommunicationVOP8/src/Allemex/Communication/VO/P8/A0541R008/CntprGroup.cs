/*
 * Describes one counterparty row in the A0541R008 result: thirteen string fields covering tenant,
 * counterparty names and IDs, identification type, limit-holding customer, exemption, credit type
 * and netting flags. It is not a message body itself; it serves as the element type of
 * ResponseA0541R008.Cntpr. Its properties match RequestA0541R008 by name and type, except that the
 * request also has IvsListID, so a row can be copied into a request field by field.
 */
using Newtonsoft.Json;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541R008
{
    public class CntprGroup
    {
        
        /// <summary>
        /// Mixed-case MultiTenancyId here, unlike the MULTITENANCYID spelling in the A0541PD01
        /// bodies, so name-based mapping between them does not line up.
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
        private string idyTpCd;
        /// <summary>
        /// 식별유형코드
        /// </summary>
        public string IdyTpCd
        {
            get { return idyTpCd; }
            set { idyTpCd = value; }
        }
        /// <summary>
        /// The limit-holding customer ID and name are separate fields, and nothing checks that they
        /// refer to the same customer.
        /// </summary>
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
        /// <summary>
        /// Indicator held as free text; no set of allowed values is enforced here.
        /// </summary>
        private string exmptOpnInd;
        /// <summary>
        /// 면제여부
        /// </summary>
        public string ExmptOpnInd
        {
            get { return exmptOpnInd; }
            set { exmptOpnInd = value; }
        }
        private string fnMktNwCtCLCd;
        /// <summary>
        /// 금융시장신용거래구분코드
        /// </summary>
        public string FnMktNwCtCLCd
        {
            get { return fnMktNwCtCLCd; }
            set { fnMktNwCtCLCd = value; }
        }
        /// <summary>
        /// The crediting and settlement netting flags are independent strings, and nothing here
        /// ties one to the other or to the credit type code.
        /// </summary>
        private string creditingNettingLtInd;
        /// <summary>
        /// crediting netting한도여부
        /// </summary>
        public string CreditingNettingLtInd
        {
            get { return creditingNettingLtInd; }
            set { creditingNettingLtInd = value; }
        }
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
