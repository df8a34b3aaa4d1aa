using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.Flow;
namespace Velritor.Frame.Model.MainWindow
{
    /// <summary>
    /// 【银行间事务配置】影响弹窗消息的用户UI显示及优先级设置和银行间提示消息内容模板的关系
    /// </summary>
    public class AlertMsgMapingModel
    {
        /// <summary>
        /// MsgFlow类型字符标记，仅用于数据服务处理实现，与FlowType枚举值对应！
        /// </summary>
        public string FlowTypeStr { get; set; }

        /// <summary>
        /// 对应消息归属MsgFlow类型处理实现的枚举标记
        /// </summary>
        public FlowType FlowType { get; set; }

        /// <summary>
        /// 消息提示规则标识ID，唯一（全局单元）标识关联到银提示消息模板的主键ID
        /// </summary>
        public string RmndrTpId { get; set; }
        
        /// <summary>
        /// 用户UI消息是否本地化设置 Y-本地化 N-MQ 消息
        /// </summary>
        public string IsLocal { get; set; }
    }
}
