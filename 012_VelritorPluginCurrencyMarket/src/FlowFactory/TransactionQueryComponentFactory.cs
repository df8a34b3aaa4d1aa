/*
 * Supplies the history order panel the same way. MEF exports it under the contract name
 * CcyMarketHistoryOrder as an IPanelItemComponentFactory, the base class receives
 * FlowType.CcyMarketHistoryOrder, and the overrides create TransactionQueryPage and
 * TransactionQueryViewModel.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Velritor.Plugin.CurrencyMarket.View;
using Velritor.Plugin.CurrencyMarket.ViewModel;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;

namespace Velritor.Plugin.CurrencyMarket.FlowFactory
{
	/// <summary>
	/// 资金报价历史成交订单工厂类
	/// </summary>
	
	[Export("CcyMarketHistoryOrder", typeof(IPanelItemComponentFactory))]
	public class TransactionQueryComponentFactory : AbstractPanelItemComponentFactory
    {
		/// <summary>
		/// 初始化TransactionQueryComponentFactory所有资源
		/// </summary>
		
		public TransactionQueryComponentFactory()
			: base(FlowType.CcyMarketHistoryOrder)
		{
            
		}        

		/// <summary>
		/// 创建窗体
		/// </summary>
        
		protected override UserControl CreateContent()
		{
			return new TransactionQueryPage();
		}
		
		/// <summary>
		/// 创建Contentm页面的视图模型
		/// </summary>
		/// <returns>返回视图模型</returns>
		protected override IPanelItemViewModel CreateViewModel()
		{
			// Each call returns a fresh view model, so no state carries over from one made earlier
			// by this factory.
			return new TransactionQueryViewModel();
		}
    }
}
