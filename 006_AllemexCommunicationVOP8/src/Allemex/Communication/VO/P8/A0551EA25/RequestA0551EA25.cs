/*
 * Request message body for adding or changing a template. Every field, including the template
 * content in TplCntnt, is a plain settable string, and nothing here checks or fills a default.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551EA25
{
    /// <summary>
    /// RequestA0551EA25.cs
    /// A05-51-EA25-格式化模版新增
    /// </summary>
    public class RequestA0551EA25 : RequestMsgBodyEntity
    {
        public string MnpltInd { get; set; }

        public string CstID { get; set; }

        public string TplTp { get; set; }

        public string TplNm { get; set; }

        public string TplCmnt { get; set; }

        public string TplCntnt { get; set; }

        /// <summary>
        /// 为空就新增，不为空就修改
        /// </summary>
        public string TxnTplID { get; set; }

    }
}
