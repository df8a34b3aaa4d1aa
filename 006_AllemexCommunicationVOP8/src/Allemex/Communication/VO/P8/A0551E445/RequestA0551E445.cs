/*
 * Holds four string values for the A0551E445 request body and gets everything else from
 * RequestMsgBodyEntity. Each property reads and writes its private field directly, so nothing is
 * parsed, trimmed or checked on the way in or out.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551E445
{
    /// <summary>
    /// On a new instance all four properties are null until set, and an empty string stays distinct
    /// from null.
    /// </summary>
    public class RequestA0551E445 : RequestMsgBodyEntity
    {
        #region 필드 == 
        /**
* FxTnARID 필드 
* */
        private string FxTnARID_;
        /**
         * SDDt 필드 
         * */
        private string SDDt_;
        /**
         * DlvCcyCd 필드 
         * */
        private string DlvCcyCd_;
        /**
         * DlAm 필드 
         * */
        private string DlAm_;

        #endregion

        #region 프로퍼티 ==

        /**
         * FxTnARID 필드 프로퍼티  
         * */
        public string FxTnARID
        {
            get { return FxTnARID_; }
            set { FxTnARID_ = value; }
        }

        /**
         * SDDt 필드 프로퍼티  
         * */
        public string SDDt
        {
            get { return SDDt_; }
            set { SDDt_ = value; }
        }

        /**
         * DlvCcyCd 필드 프로퍼티  
         * */
        public string DlvCcyCd
        {
            get { return DlvCcyCd_; }
            set { DlvCcyCd_ = value; }
        }

        /**
         * DlAm 필드 프로퍼티  
         * */
        public string DlAm
        {
            get { return DlAm_; }
            set { DlAm_ = value; }
        }
       
        #endregion
    }
}
