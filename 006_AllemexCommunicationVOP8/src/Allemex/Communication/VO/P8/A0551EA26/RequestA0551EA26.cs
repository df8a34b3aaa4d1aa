/*
 * Request message body for the template query, carrying MnpltInd, CstID, TplTp and TxnTplID as
 * strings with no defaults or checks.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551EA26
{
    /// <summary>
    /// RequestA0551EA26.cs
    /// A05-51-EA26-格式化模版联合查询
    /// </summary>
    public class RequestA0551EA26 : RequestMsgBodyEntity
    {
        public string MnpltInd { get; set; }

        public string CstID { get; set; }

        public string TplTp { get; set; }

        public string TxnTplID { get; set; }

    }
}
