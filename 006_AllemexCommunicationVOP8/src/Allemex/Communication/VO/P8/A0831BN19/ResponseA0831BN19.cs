/*
 * A response body holding a string RetRcrdTotNum and a list of PblOpnVo items; nothing ties that
 * string to the list's Count, and both start null.
 */
namespace Allemex.Communication.VO.P8.A0831BN19
{
    using Allemex.Communication.Msg;

    public class ResponseA0831BN19 : ResponseMsgBodyEntity
    {
        private string retRcrdTotNum;
        private System.Collections.Generic.List<PblOpnVo> pblOpnInfo;

        public string RetRcrdTotNum
        {
            get
            {
                return this.retRcrdTotNum;
            }
            set
            {
                this.retRcrdTotNum = value;
            }
        }

        /// <summary>
        /// The getter returns the stored list itself, so adding or removing items through it
        /// changes this response.
        /// </summary>
        public System.Collections.Generic.List<PblOpnVo> PblOpnInfo
        {
            get
            {
                return this.pblOpnInfo;
            }
            set
            {
                this.pblOpnInfo = value;
            }
        }
    }
}
