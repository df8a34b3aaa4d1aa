/*
 * Carries the parameters of a bond bid request as string properties on top of
 * RequestMsgBodyEntity: an identifier and append flag, bid rate and value limits, a bid count, an
 * additional-issue value, and who is making the request. Every value, numeric ones included, is
 * stored as text, so formatting and range checks are left to whoever builds or reads the message.
 * Only PDID has a default; all other properties stay null until set.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541H017
{
    public class RequestAO541H017 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 交易系统债券投标投资委托标识 
        /// </summary>
        private string bondBidInvIssuInfID;
        /// <summary>
        /// Identifies the entrusted bid that the rest of the fields apply to; nothing in this class
        /// ties it to any other property.
        /// </summary>
        public string BondBidInvIssuInfID
        {
            get { return bondBidInvIssuInfID; }
            set { bondBidInvIssuInfID = value; }
        }
        /// <summary>
        /// 追加标志 
        /// </summary>
        private string trlInd;
        public string TrlInd
        {
            get { return trlInd; }
            set { trlInd = value; }
        }
        /// <summary>
        ///投标利率 
        /// </summary>
        private string bsIRt;
        /// <summary>
        /// Held as a string rather than a number, so a value such as "2.85" is passed through
        /// unchanged, without rounding or culture-dependent parsing.
        /// </summary>
        public string BsIRt
        {
            get { return bsIRt; }
            set { bsIRt = value; }
        }
        /// <summary>
        ///起标价值 
        /// </summary>
        private string begBdVal;
        public string BegBdVal
        {
            get { return begBdVal; }
            set { begBdVal = value; }
        }
        /// <summary>
        ///基本招标起始价值（非单一价位）
        /// </summary>
        private string begInMrgVal;
        public string BegInMrgVal
        {
            get { return begInMrgVal; }
            set { begInMrgVal = value; }
        }
        /// <summary>
        ///投标价值单一投资时间 
        /// </summary>
        private string bdSpLnVal;
        public string BdSpLnVal
        {
            get { return bdSpLnVal; }
            set { bdSpLnVal = value; }
        }
        /// <summary>
        ///招标单一投资时间 
        /// </summary>
        private string inMrgSpLnVal;
        public string InMrgSpLnVal
        {
            get { return inMrgSpLnVal; }
            set { inMrgSpLnVal = value; }
        }
        /// <summary>
        ///投标份数 
        /// </summary>
        private string bdNum;
        public string BdNum
        {
            get { return bdNum; }
            set { bdNum = value; }
        }
        /// <summary>
        ///投标上限价值 
        /// </summary>
        private string bdUpLmVal;
        public string BdUpLmVal
        {
            get { return bdUpLmVal; }
            set { bdUpLmVal = value; }
        }
        /// <summary>
        ///投标下限价值 
        /// </summary>
        private string bdLwrLmtVal;
        /// <summary>
        /// No rule in this class keeps the lower limit at or below the upper limit; both accept any
        /// string, including null.
        /// </summary>
        public string BdLwrLmtVal
        {
            get { return bdLwrLmtVal; }
            set { bdLwrLmtVal = value; }
        }
        /// <summary>
        ///附加字段状态标志 
        /// </summary>
        private string adlFldStInd;
        /// <summary>
        /// Its value is independent of AddtIssuBdVal below; this class does not clear or require
        /// one based on the other.
        /// </summary>
        public string AdlFldStInd
        {
            get { return adlFldStInd; }
            set { adlFldStInd = value; }
        }
        /// <summary>
        ///增发债券价值（按照标志）
        /// </summary>
        private string addtIssuBdVal;
        public string AddtIssuBdVal
        {
            get { return addtIssuBdVal; }
            set { addtIssuBdVal = value; }
        }

        /// <summary>
        ///柜员 
        /// </summary>
        private string cstNm;
        public string CstNm
        {
            get { return cstNm; }
            set { cstNm = value; }
        }
        /// <summary>
        ///查询人 
        /// </summary>
        private string cstID;
        public string CstID
        {
            get { return cstID; }
            set { cstID = value; }
        }
        /// <summary>
        ///柜员号或ID 
        /// </summary>
        private string empeIdLandNm;
        public string EmpeIdLandNm
        {
            get { return empeIdLandNm; }
            set { empeIdLandNm = value; }
        }
        /// <summary>
        ///品种类型 
        /// </summary>
        private string pDID = "0";
        /// <summary>
        /// Starts as "0" through the field initializer, so a request built without assigning PDID
        /// still carries "0" rather than null; assigning null explicitly overrides it.
        /// </summary>
        public string PDID
        {
            get { return pDID; }
            set { pDID = value; }
        }
    }
}
