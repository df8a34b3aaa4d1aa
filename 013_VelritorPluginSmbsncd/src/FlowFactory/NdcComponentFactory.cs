/*
 * Registers two tab factories with MEF under the contract names "InterBackDepostitReceipt" and
 * "OrderHistoryQuery", both exported as IPanelItemComponentFactory. Each one passes its FlowType
 * to AbstractPanelItemComponentFactory and overrides the base's two creation hooks. One factory
 * pairs NDCPages with NDCViewModel, and the other pairs OrderQueryPages with OrderQueryViewModel.
 */
using Velritor.plugin.Smbsncd.View;
using Velritor.plugin.Smbsncd.ViewModel;
using Allemex.Common.Service;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace Velritor.plugin.Smbsncd.FlowFactory
{
    /// <summary>
    /// 内部受托投标创建工厂
    /// </summary>
    [Export("InterBackDepostitReceipt", typeof(IPanelItemComponentFactory))]
    public class NdcComponentFactory : AbstractPanelItemComponentFactory
    {
        /// <summary>
        /// Ties the tab to the InterBackDepostitReceipt flow type.
        /// </summary>
        public NdcComponentFactory()
            : base(FlowType.InterBackDepostitReceipt)
        {
        }
        /// <summary>
        /// 创建界面元素
        /// </summary>
        /// <returns></returns>
        protected override UserControl CreateContent()
        {
            // Returns a new page on every call; no instance is cached here.
            return new NDCPages();
        }
        /// <summary>
        /// 创建界面数据
        /// </summary>
        /// <returns></returns>
        protected override IPanelItemViewModel CreateViewModel()
        {
            return new NDCViewModel();
        }
    }

    /// <summary>
    /// 订单历史查询
    /// </summary>
    [Export("OrderHistoryQuery", typeof(IPanelItemComponentFactory))]
    public class OrderComponentFactory : AbstractPanelItemComponentFactory
    {
        /// <summary>
        /// Passes the OrderHistoryQuery flow type, which has the same name as the export contract
        /// above, just as the NDC factory does with its own name.
        /// </summary>
        public OrderComponentFactory()
            : base(FlowType.OrderHistoryQuery)
        {
        }
        /// <summary>
        /// 创建界面元素
        /// </summary>
        /// <returns></returns>
        protected override UserControl CreateContent()
        {
            return new OrderQueryPages();
        }
        /// <summary>
        /// 创建界面数据
        /// </summary>
        /// <returns></returns>
        protected override IPanelItemViewModel CreateViewModel()
        {
            return new OrderQueryViewModel();
        }
    }
}
