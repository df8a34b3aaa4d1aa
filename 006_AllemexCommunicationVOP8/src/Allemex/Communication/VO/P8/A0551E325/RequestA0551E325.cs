/*
 * Carries the two string inputs of a request message body; each property stores and returns its
 * value unchanged, with no checks.
 */
namespace Allemex.Communication.VO.P8.A0551E325 {
    using Allemex.Communication.Msg;
    /**
     * 
     * 外汇交易查询（最近1条）查询条件输入
     * 
     */
    public class RequestA0551E325 : RequestMsgBodyEntity {
        /// <summary>
        /// 流水号
        /// </summary>
        private string fxTnARID;
        /// <summary>
        /// 记录标识符
        /// </summary>
        private string rcrdIdr;
        /// <summary>
        /// Both properties accept null or empty strings, and a field never assigned reads back as
        /// null.
        /// </summary>
        public string FxTnARID {
            get {
                return this.fxTnARID;
            }
            set {
                this.fxTnARID = value;
            }
        }
        public string RcrdIdr {
            get {
                return this.rcrdIdr;
            }
            set {
                this.rcrdIdr = value;
            }
        }
    }

}
