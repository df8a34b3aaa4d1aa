/*
 * Message data for opening a panel: the target flow type, a service-module flag, the ChnNm and
 * EngNm names, and a returned value held in OriginalData.
 */
using Allemex.Common.UIFrame.Flow;

namespace Allemex.Common.UIFrame.TabPanel
{
    public class PanelMsgDefinition
    {
        /// <summary>
        /// 业务类型
        /// </summary>
        public FlowType FlowType { get; set; }

        /// <summary>
        /// 是否使用返回值服务模块
        /// </summary>
        public bool IsUseServiceModule { get; set; }
              

        public string ChnNm { get; set; }

        public string EngNm { get; set; }


        /// <summary>
        /// 返回值。
        /// </summary>
        public object OriginalData { get; set; }
    }
}
