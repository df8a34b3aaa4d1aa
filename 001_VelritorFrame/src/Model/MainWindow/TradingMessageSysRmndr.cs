using Allemex.Communication;
using Allemex.MQ;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace Velritor.Frame.Model.MainWindow
{
    /// <summary>
    /// 银行间债券市场提示消息
    /// </summary>
    public class TradingMessageSysRmndr
    {

        /// <summary>
        /// 消息提示规则标识ID，唯一（全局单元）标识关联到银提示消息模板的主键ID
        /// </summary>
        public string RmndrTpId { get; set; }

        /// <summary>
        /// 产品类别ID，关联是否弹框显示。
        /// </summary>
        public string PdId { get; set; }

        /// <summary>
        /// 客户警示等级
        /// </summary>
        public string CstWarnGrd { get; set; }

        /// <summary>
        /// 消息名称
        /// </summary>
        public string MsgTtl { get; set; }

        /// <summary>
        /// 提醒内容配置，==> 对应的发送的消息正文
        /// </summary>
        public string RmndrCntDsc { get; set; }

        /// <summary>
        /// 消息体，发送时间
        /// </summary>
        public string SndTm { get; set; }


		/// <summary>
		/// 创建副本
		/// </summary>
		/// <returns></returns>
        public TradingMessageSysRmndr Clone()
        {
            // All members are strings, so this copy shares no mutable state with the source. Any
            // property added to the class must also be added here or the copy will drop it.
            return new TradingMessageSysRmndr()
            {
                RmndrTpId = RmndrTpId,
                PdId = PdId,
                CstWarnGrd = CstWarnGrd,
                MsgTtl = MsgTtl,
                RmndrCntDsc = RmndrCntDsc,
                SndTm = SndTm
            };
        }

    }
}
