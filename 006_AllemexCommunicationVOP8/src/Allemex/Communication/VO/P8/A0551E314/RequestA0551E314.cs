/*
 * Holds four string values for a request body derived from RequestMsgBodyEntity, each behind a
 * plain get/set over a private field, with no validation, defaults or conversion.
 */
using Allemex.Communication.Msg;
using Newtonsoft.Json;


namespace Allemex.Communication.VO.P8.A0551E314
{
    /// <summary>
    /// 基础数据查询_直销外汇价格报价查询_新起点（交易记录保存）
    /// </summary>
    public  class RequestA0551E314:RequestMsgBodyEntity
    {
        ///<summary>
        ///直销外汇交易关键ID
        ///</summary>
        private string _fxTnARID;
        
        ///<summary>
        ///直销外汇交易关键ID
        ///</summary>
        public string FxTnARID
        {
            get{ return _fxTnARID;}
            set{ _fxTnARID = value;}
        }
        
        private string _dfltCcyCd;
        
        public string DfltCcyCd
        {
            get{ return _dfltCcyCd;}
            set{ _dfltCcyCd = value;}
        }
        
        /// <summary>
        /// Typed as string, not a number, so the text is stored as given and any numeric format or
        /// parsing is left to whoever sets or reads it.
        /// </summary>
        private string _fxBySlDrwAmt;
        
        public string FxBySlDrwAmt
        {
            get{ return _fxBySlDrwAmt;}
            set{ _fxBySlDrwAmt = value;}
        }
        
        private string _rcrdIdr;
        
        public string RcrdIdr
        {
            get{ return _rcrdIdr;}
            set{ _rcrdIdr = value;}
        }
        
    }
}
