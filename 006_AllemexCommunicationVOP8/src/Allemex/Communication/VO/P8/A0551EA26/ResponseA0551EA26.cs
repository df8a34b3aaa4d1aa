using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0551EA26
{
    /// <summary>
    /// ResponseA0551EA26.cs
    /// A05-51-EA26-格式化模版联合查询
    /// </summary>
    public class ResponseA0551EA26 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// Holds the template list, while the flat fields below repeat TXNTPLVo's shape for one
        /// template. Nothing here says which one a reply fills, so callers should allow either to
        /// be null.
        /// </summary>
        public List<TXNTPLVo> TXNTPLGUP { get; set; }

        /// <summary>
        /// 交易模板ID
        /// </summary>
        public string TxnTplID { get; set; }

        /// <summary>
        /// 模板类型
        /// </summary>
        public string TplTp { get; set; }

        /// <summary>
        /// 模板名称
        /// </summary>
        public string TplNm { get; set; }

        /// <summary>
        /// 模板说明
        /// </summary>
        public string TplCmnt { get; set; }

        /// <summary>
        /// 模板内容
        /// </summary>
        public string TplCntnt { get; set; }
    }
}
