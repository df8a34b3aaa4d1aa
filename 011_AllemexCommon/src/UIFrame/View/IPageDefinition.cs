/*
 * Pages carry a settable FlowType plus a free-form SubFlowType string.
 */
using Allemex.Common.UIFrame.Flow;
using System;

namespace Allemex.Common.UIFrame.View
{
    public interface IPageDefinition
    {
        FlowType FlowType { set; get; }
        String SubFlowType { set; get; }
    }
}
