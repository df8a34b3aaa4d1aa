/*
 * Request body for A0551E512 that adds four string properties to RequestMsgBodyEntity: FxTnARID,
 * TxnJrnlId, RcrdIdr and RqsMsgIDNo. Each property only stores and returns its field, so no
 * required value or format is enforced in this class.
 */
using Allemex.Communication;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0551E512;

namespace Allemex.Communication.VO.P8.A0551E512
{
    /// <summary>
    /// 외환종합_요청
    /// </summary>
    public class RequestA0551E512 : RequestMsgBodyEntity
    {
        
        /// <summary>
        /// This property has the same name as the one on MrgnInf, but the two are independent
        /// strings, and nothing copies one into the other.
        /// </summary>
        private string  fxTnARID;
 
        /// <summary>
        /// 외환거래처ID
        /// </summary>
        public string FxTnARID
        {
            get   
            {
                return this.fxTnARID;
            }
            set
            {
                this.fxTnARID = value;
            }
        }
        
        /// <summary>
        /// TxnJrnlId, RcrdIdr and RqsMsgIDNo start as null. They are sent as whatever text was
        /// assigned, with no generation or uniqueness check here.
        /// </summary>
        private string  txnJrnlId;
 
        /// <summary>
        /// 거래일련번호
        /// </summary>
        public string TxnJrnlId
        {
            get   
            {
                return this.txnJrnlId;
            }
            set
            {
                this.txnJrnlId = value;
            }
        }
        
        private string  rcrdIdr;
 
        /// <summary>
        /// 레코드ID
        /// </summary>
        public string RcrdIdr
        {
            get   
            {
                return this.rcrdIdr;
            }
            set
            {
                this.rcrdIdr = value;
            }
        }
        
        private string  rqsMsgIDNo;
 
        /// <summary>
        /// 요청메시지ID일련번호
        /// </summary>
        public string RqsMsgIDNo
        {
            get   
            {
                return this.rqsMsgIDNo;
            }
            set
            {
                this.rqsMsgIDNo = value;
            }
        }


    }
}
