using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Allemex.Communication.VO.P8.A0551E564
{
    /// <summary> 退订创建送达办理回复 </summary>
    public class ResponseA0551E564 : Msg.ResponseMsgBodyEntity
    {
        /// <summary> 邮政快递业务id</summary>
        public string FxTnRsrvtnBsnID { get; set; }

        /// <summary> 失效日期</summary>
        public string ExpDt { get; set; }

        /// <summary> 处理机构</summary>
        public string HdlInsID { get; set; }
    }
}
