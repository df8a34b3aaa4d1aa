/*
 * Message data naming the originating flow type and the list of flow types whose panels are to be
 * closed.
 */
using System.Collections.Generic;
using Allemex.Common.UIFrame.Flow;

namespace Allemex.Common.UIFrame.TabPanel
{
     public class ClosePanelMsgDefinition
     {
          /// <summary>
          /// 业务类型
          /// </summary>
          public FlowType OrignFlowType { get; set; }

          /// <summary>
          /// 要关闭的业务类型集合
          /// </summary>
          public List<FlowType> FlowTypeList { get; set; }
     }
}
