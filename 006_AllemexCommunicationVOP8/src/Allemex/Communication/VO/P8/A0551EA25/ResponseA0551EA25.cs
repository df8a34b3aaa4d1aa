/*
 * Response message body for the template add request, holding PROCSTATUS and TxnTplID as plain
 * strings.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551EA25
{
    /// <summary>
    /// ResponseA0551EA25.cs
    /// A05-51-EA25-格式化模版新增
    /// </summary>
    public class ResponseA0551EA25 : ResponseMsgBodyEntity
    {
        public string PROCSTATUS { get; set; }

        public string TxnTplID { get; set; }


    }
}
