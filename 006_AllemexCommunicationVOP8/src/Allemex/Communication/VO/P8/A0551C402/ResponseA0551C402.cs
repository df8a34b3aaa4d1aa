using Allemex.Communication.Msg ;


namespace Allemex.Communication.VO.P8.A0551C402
{
    /// <summary>
    /// [거래소 전송] 주요 농산물 구매내역 공시 
    /// </summary>
    public class ResponseA0551C402 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// This holds the id returned for the submitted trade. It stays null until a reply body has
        /// been assigned to this object.
        /// </summary>
        private string bulkCmdtyTxnInsnID;

		
		/// <summary>
        /// 대량상품거래지시ID
        /// </summary>
        public string BulkCmdtyTxnInsnID
        {
            get  {  return this.bulkCmdtyTxnInsnID; }
            set { this.bulkCmdtyTxnInsnID = value; }
        }
		

        /// <summary>
        /// The constructor is parameterless and empty so the reply can be created before its single
        /// field is populated.
        /// </summary>
        public ResponseA0551C402()
        {
        }


    }
}
