/*
 * Supplies the capital offer panel to the UI frame. MEF exports it under the contract name
 * CcyMarketCapitalOffer as an IPanelItemComponentFactory, and the base class is given
 * FlowType.CcyMarketCapitalOffer. The two overrides build the page and its view model.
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
	/// 利率/资金市场报价工厂类
	/// </summary>
	
	[Export("CcyMarketCapitalOffer", typeof(IPanelItemComponentFactory))]
    public class CapitalOfferComponentFactory: AbstractPanelItemComponentFactory
    {
		
		/// <summary>
		/// 初始化CapitalOfferComponentFactory所有资源
		/// </summary>
		
        public CapitalOfferComponentFactory()
			: base(FlowType.CcyMarketCapitalOffer)
		{
            
		}        

		/// <summary>
		/// 创建窗体
		/// </summary>
		
		protected override UserControl CreateContent()
		{
			// Each call builds a new page; nothing is cached here.
			return new CapitalOfferPage();
		}
		
		/// <summary>
		/// 创建ContentPage页面的视图模型
		/// </summary>
		/// <returns>返回视图模型</returns>
		protected override IPanelItemViewModel CreateViewModel()
		{
			return new CapitalOfferViewModel();
		}
    }
}
