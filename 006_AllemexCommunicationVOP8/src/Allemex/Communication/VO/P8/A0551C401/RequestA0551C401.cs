/*
 * Carries the body of one request message as seven string values, each behind a public property
 * that stores and returns the value unchanged. It derives from RequestMsgBodyEntity, so it can be
 * passed wherever that base type is taken. A caller builds it empty and sets the properties in any
 * order, and nothing here checks, trims or converts a value.
 */
using Allemex.Communication.Msg;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;


namespace Allemex.Communication.VO.P8.A0551C401
{
    /// <summary>
    /// [거래소 전송] 주요 농산물 구매내역 공시 
    /// </summary>
    public class RequestA0551C401 : RequestMsgBodyEntity
    {
        private string cstNm;
        private string cstID;
        private string txnVrtyECD;
        private string cmdtyARVrtyID;
        private string cmdtyLrgClssCd;
        private string perHndNum;
        private string hdgMtdCd;

		
		/// <summary>
        /// 은행이름
        /// </summary>
        public string CstNm
        {
            get  {  return this.cstNm; }
            set { this.cstNm = value; }
        }
		
		/// <summary>
        /// 은행Id
        /// </summary>
        public string CstID
        {
            get  {  return this.cstID; }
            set { this.cstID = value; }
        }
		
		/// <summary>
        /// 거래분류코드
        /// </summary>
        public string TxnVrtyECD
        {
            get  {  return this.txnVrtyECD; }
            set { this.txnVrtyECD = value; }
        }
		
		/// <summary>
        /// 상품AR분류ID
        /// </summary>
        public string CmdtyARVrtyID
        {
            get  {  return this.cmdtyARVrtyID; }
            set { this.cmdtyARVrtyID = value; }
        }
		
		/// <summary>
        /// 상품대분류코드
        /// </summary>
        public string CmdtyLrgClssCd
        {
            get  {  return this.cmdtyLrgClssCd; }
            set { this.cmdtyLrgClssCd = value; }
        }
		
		/// <summary>
        /// 총핸들량
        /// </summary>
        public string PerHndNum
        {
            // The count is held as text, so a value like "0012" keeps its leading zeros and no
            // numeric range or format is checked.
            get  {  return this.perHndNum; }
            set { this.perHndNum = value; }
        }
		
		/// <summary>
        /// 헤징방법코드
        /// </summary>
        public string HdgMtdCd
        {
            get  {  return this.hdgMtdCd; }
            set { this.hdgMtdCd = value; }
        }
		

        /// <summary>
        /// Runs no code, so all seven fields start as null; reading a property that was never set
        /// returns null, not an empty string.
        /// </summary>
        public RequestA0551C401()
        {
        }


    }
}
