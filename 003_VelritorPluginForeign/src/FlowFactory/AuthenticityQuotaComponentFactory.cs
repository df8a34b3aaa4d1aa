/*
 * Registers the foreign-exchange plugin's panels with MEF. Each class is exported under a string
 * contract name as an IPanelItemComponentFactory and hands the matching FlowType value to
 * AbstractPanelItemComponentFactory. Each also overrides CreateContent and CreateViewModel to
 * return a new page and a new view model. In every class the export string equals the name of the
 * FlowType member passed to the base constructor. A factory is found by that string and type, not
 * by its class name, and several class names differ from their export names. None of the factories
 * stores the objects it creates.
 */
using Allemex.Common.UIFrame.Flow;
using Velritor.Plugin.Foreign.View;
using Velritor.Plugin.Foreign.ViewModel;
using Allemex.Common.Env;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.VO.P8.A0551E568;
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Communication.VO.P8.A0551Z003;
using GalaSoft.MvvmLight;
using System.ComponentModel.Composition;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Velritor.Plugin.Foreign.FlowFactory
{
    /// <summary>
    /// 主界面工厂
    /// </summary>
    [Export("AuthenticityQuotaManagement", typeof(IPanelItemComponentFactory))]
    public class AuthenticityQuotaComponentFactory : AbstractPanelItemComponentFactory
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public AuthenticityQuotaComponentFactory()
            : base(FlowType.AuthenticityQuotaManagement)
        {
        }

        /// <summary>
        /// 创建UI
        /// </summary>
        /// <returns></returns>
        protected override System.Windows.Controls.UserControl CreateContent()
        {
            // A new page is created on each call, and the factory holds no reference to it.
            return new AuthenticityQuotaPage();
        }
        /// <summary>
        /// 创建 ViewMOdel
        /// </summary>
        /// <returns></returns>
        protected override IPanelItemViewModel CreateViewModel()
        {
            // The paired view model, also new on each call. It goes with AuthenticityQuotaPage,
            // and the whole factory is found under the export name AuthenticityQuotaManagement.
            return new AuthenticityQuotaViewModel();
        }
    }

    /// <summary>
    /// 批量授权查询功能
    /// </summary>
    [Export("ReviewAndAuthorization", typeof(IPanelItemComponentFactory))]
    public class CheckAuthorizeQueryComponentFactory : AbstractPanelItemComponentFactory
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public CheckAuthorizeQueryComponentFactory()
            : base(FlowType.ReviewAndAuthorization)
        {
        }
        /// <summary>
        /// 创建UI
        /// </summary>
        /// <returns></returns>
        protected override System.Windows.Controls.UserControl CreateContent()
        {
            // Exported as ReviewAndAuthorization. The class name differs from that string, and
            // only the string, together with IPanelItemComponentFactory, identifies this factory
            // to MEF.
            return new CheckAuthorizeQueryPage();
        }
        /// <summary>
        /// 创建 ViewMOdel
        /// </summary>
        /// <returns></returns>
        protected override IPanelItemViewModel CreateViewModel()
        {
            // Returns CheckAuthorizeQueryViewModel as the partner of the CheckAuthorizeQueryPage
            // built above.
            return new CheckAuthorizeQueryViewModel();
        }
    }

    /// <summary>
    /// 订单管理查询
    /// </summary>
    [Export("OrderManage", typeof(IPanelItemComponentFactory))]
    public class COrderInfoQueryComponentFactory : AbstractPanelItemComponentFactory
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public COrderInfoQueryComponentFactory()
            : base(FlowType.OrderManage)
        {
        }
        /// <summary>
        /// 创建UI
        /// </summary>
        /// <returns></returns>
        protected override System.Windows.Controls.UserControl CreateContent()
        {
            // Order management panel, exported as OrderManage and constructed with
            // FlowType.OrderManage.
            return new COrderInfoQueryPage();
        }
        /// <summary>
        /// 创建 ViewMOdel
        /// </summary>
        /// <returns></returns>
        protected override IPanelItemViewModel CreateViewModel()
        {
            return new COrderInfoQueryViewModel();
        }
    }

    /// <summary>
    /// 交易信息查询
    /// </summary>
    [Export("TransactionInfoQuery", typeof(IPanelItemComponentFactory))]
    public class CTransactionInfoQueryComponentFactory : AbstractPanelItemComponentFactory
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public CTransactionInfoQueryComponentFactory()
            : base(FlowType.TransactionInfoQuery)
        {
        }
        /// <summary>
        /// 创建UI
        /// </summary>
        /// <returns></returns>
        protected override System.Windows.Controls.UserControl CreateContent()
        {
            // The view class here is CTransactionInfoQuery, without the Page suffix that most
            // other views in this file carry.
            return new CTransactionInfoQuery();
        }
        /// <summary>
        /// 创建 ViewMOdel
        /// </summary>
        /// <returns></returns>
        protected override IPanelItemViewModel CreateViewModel()
        {
            return new CTransactionInfoQueryViewModel();
        }
    }

    /// <summary>
    /// 业务申请
    /// </summary>
    [Export("ExhibiteApplicationQuery", typeof(IPanelItemComponentFactory))]
    public class ExhibitionApplyQueryComponent : AbstractPanelItemComponentFactory
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ExhibitionApplyQueryComponent()
            : base(FlowType.ExhibiteApplicationQuery)
        {
        }
        /// <summary>
        /// 创建UI
        /// </summary>
        /// <returns></returns>
        protected override System.Windows.Controls.UserControl CreateContent()
        {
            // This class has no Factory suffix, and its export name spells the panel as
            // ExhibiteApplicationQuery. Renaming the class leaves lookup unchanged, but changing
            // the export string does not.
            return new ExhibitionApplyQueryPage();
        }
        /// <summary>
        /// 创建 ViewMOdel
        /// </summary>
        /// <returns></returns>
        protected override IPanelItemViewModel CreateViewModel()
        {
            return new ExhibitionApplyQueryViewModel();
        }
    }

    /// <summary>
    /// 客户智能投顾信息录入
    /// </summary>
    [Export("ForeignHedgeInput", typeof(IPanelItemComponentFactory))]
    public class ForeginCashInputComponentFactory : AbstractPanelItemComponentFactory
    {
        /// <summary>
        /// Exported as ForeignHedgeInput. The page it builds is CashFlowPage, paired below with
        /// CashFlowPageViewModel, which is where the CashFlowBiz calls belong.
        /// </summary>
        public ForeginCashInputComponentFactory()
            : base(FlowType.ForeignHedgeInput)
        {
        }
        protected override System.Windows.Controls.UserControl CreateContent()
        {
            return new CashFlowPage();
        }
        protected override IPanelItemViewModel CreateViewModel()
        {
            return new CashFlowPageViewModel();
        }
    }

    /// <summary>
    /// 对冲方案评估
    /// </summary>
    [Export("ForeignHedgeEvaluate", typeof(IPanelItemComponentFactory))]
    public class ForeginHedgeEvaluateComponentFactory : AbstractPanelItemComponentFactory
    {
        /// <summary>
        /// Hedge evaluation panel: HedgingEvaluationPage with HedgingEvaluationViewModel, exported
        /// as ForeignHedgeEvaluate.
        /// </summary>
        public ForeginHedgeEvaluateComponentFactory()
            : base(FlowType.ForeignHedgeEvaluate)
        {
        }
        protected override System.Windows.Controls.UserControl CreateContent()
        {
            return new HedgingEvaluationPage();
        }
        protected override IPanelItemViewModel CreateViewModel()
        {
            return new HedgingEvaluationViewModel();
        }
    }

        /// <summary>
    /// 智能投顾报告查询生成
    /// </summary>
    [Export("ForeignInvestReport", typeof(IPanelItemComponentFactory))]
    public class ForeginInvestReportComponentFactory : AbstractPanelItemComponentFactory
    {
        /// <summary>
        /// The report panel's class names use the spelling Foregin, while the export name and
        /// FlowType member use Foreign. The export string is the one that must match.
        /// </summary>
        public ForeginInvestReportComponentFactory()
            : base(FlowType.ForeignInvestReport)
        {
        }
        protected override System.Windows.Controls.UserControl CreateContent()
        {
            return new ForeginInvestReportPage();
        }
        protected override IPanelItemViewModel CreateViewModel()
        {
            return new ForeginInvestReportViewModel();
        }
    }

    /// <summary>
    /// 外汇交易单登记
    /// </summary>
    [Export("ForeignExChangeTrading", typeof(IPanelItemComponentFactory))]
    public class ForeignExChangeDocumentComponentFactory : AbstractPanelItemComponentFactory
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ForeignExChangeDocumentComponentFactory()
            : base(FlowType.ForeignExChangeTrading)
        {
        }

        /// <summary>
        /// 创建UI
        /// </summary>
        /// <returns></returns>
        protected override System.Windows.Controls.UserControl CreateContent()
        {
            // Trading-document panel, exported as ForeignExChangeTrading, building
            // ForeignExChangeDocumentPage and its view model.
            return new ForeignExChangeDocumentPage();
        }
        /// <summary>
        /// 创建 ViewMOdel
        /// </summary>
        /// <returns></returns>
        protected override IPanelItemViewModel CreateViewModel()
        {
            return new ForeignExChangeDocumentViewModel();
        }
    }
        /// <summary>
    /// 外汇总览
    /// </summary>
    [Export("ForeignOverView", typeof(IPanelItemComponentFactory))]
    public class ForeignOverViewComponentFactory : AbstractPanelItemComponentFactory
    {
        /// <summary>
        /// Overview panel. Its view model is named ForeignOverViewModel rather than following the
        /// Page-plus-ViewModel pattern of the view.
        /// </summary>
        public ForeignOverViewComponentFactory()
            : base(FlowType.ForeignOverView)
        {
        }
        protected override System.Windows.Controls.UserControl CreateContent()
        {
            return new ForeignOverViewPage();
        }
        protected override IPanelItemViewModel CreateViewModel()
        {
            return new ForeignOverViewModel();
        }
    }

    /// <summary>
    /// 首期交易
    /// </summary>
    [Export("ForWardForeignExChangeTrading", typeof(IPanelItemComponentFactory))]
    public class ForwardForeignExChangeDocumentComponentFactory : AbstractPanelItemComponentFactory
    {
        public ForwardForeignExChangeDocumentComponentFactory()
            : base(FlowType.ForWardForeignExChangeTrading)
        {
        }

        protected override System.Windows.Controls.UserControl CreateContent()
        {
            // These types are written with qualified names because they live in the
            // ForwardExchangeTrading sub-namespaces of View and ViewModel, which the using
            // directives above do not import.
            return new View.ForwardExchangeTrading.ForwardForeignExChangeDocumentPage();
        }
        protected override IPanelItemViewModel CreateViewModel()
        {
            return new ViewModel.ForwardExchangeTrading.ForwardForeignExChangeDocumentViewModel();
        }
    }

        /// <summary>
    /// 远期远掉盯市值试算
    /// </summary>
    [Export("ForeignPrcCalculate", typeof(IPanelItemComponentFactory))]
    public class ForwardPriceViewComponentFactory : AbstractPanelItemComponentFactory
    {
        /// <summary>
        /// Exported as ForeignPrcCalculate. It builds ForwardPricePage and
        /// ForwardPricePageViewModel.
        /// </summary>
        public ForwardPriceViewComponentFactory()
            : base(FlowType.ForeignPrcCalculate)
        {
        }
        protected override System.Windows.Controls.UserControl CreateContent()
        {
            return new ForwardPricePage();
        }
        protected override IPanelItemViewModel CreateViewModel()
        {
            return new ForwardPricePageViewModel();
        }
    }

    /// <summary>
    /// 询价单
    /// </summary>
    [Export("InquirySheet", typeof(IPanelItemComponentFactory))]
    public class InquirySheetComponentFactory : AbstractPanelItemComponentFactory
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public InquirySheetComponentFactory()
            : base(FlowType.InquirySheet)
        {
        }
        /// <summary>
        /// 创建UI
        /// </summary>
        /// <returns></returns>
        protected override System.Windows.Controls.UserControl CreateContent()
        {
            // The export name is InquirySheet, but the panel built is MarketPriceInquiryPage with
            // MarketPriceInquiryViewModel.
            return new MarketPriceInquiryPage();
        }
        /// <summary>
        /// 创建 ViewMOdel
        /// </summary>
        /// <returns></returns>
        protected override IPanelItemViewModel CreateViewModel()
        {
            return new MarketPriceInquiryViewModel();
        }
    }

    /// <summary>
    /// 柜台大额交易配额申请界面工厂
    /// </summary>
    [Export("LargeTransactionQuotaM", typeof(IPanelItemComponentFactory))]
    public class LargeQuotaApplicationComponentFactory : AbstractPanelItemComponentFactory
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public LargeQuotaApplicationComponentFactory()
            : base(FlowType.LargeTransactionQuotaM)
        {
        }
        /// <summary>
        /// 创建UI
        /// </summary>
        /// <returns></returns>
        protected override System.Windows.Controls.UserControl CreateContent()
        {
            // Export name LargeTransactionQuotaM equals the FlowType member passed to the base
            // constructor, as in every factory in this file.
            return new LargeQuotaApplicationPage();
        }
        /// <summary>
        /// 创建 ViewMOdel
        /// </summary>
        /// <returns></returns>
        protected override IPanelItemViewModel CreateViewModel()
        {
            return new LargeQuotaApplicationViewModel();
        }
    }

    /// <summary>
    /// 首期交易交割确认登记
    /// </summary>
    [Export("ForWardSettlementAndSale", typeof(IPanelItemComponentFactory))]
    public class SettlementForWardExChangeDocumentFactory : AbstractPanelItemComponentFactory
    {
        /// <summary>
        /// Forward settlement panel. The page is SettlementExChangeForwardPage, while the view
        /// model is ForwardSettlementExChangePageViewModel, so the two names share no prefix.
        /// </summary>
        public SettlementForWardExChangeDocumentFactory()
            : base(FlowType.ForWardSettlementAndSale)
        {
        }

        protected override System.Windows.Controls.UserControl CreateContent()
        {
            return new SettlementExChangeForwardPage();
        }

        protected override IPanelItemViewModel CreateViewModel()
        {
            return new ForwardSettlementExChangePageViewModel();
        }
    }

        /// <summary>
    /// 外汇交割确认登记
    /// </summary>
    [Export("SettlementAndSale", typeof(IPanelItemComponentFactory))]
    public class SettlementExChangeDocumentFactory : AbstractPanelItemComponentFactory
    {
        public SettlementExChangeDocumentFactory()
            : base(FlowType.SettlementAndSale)
        {
        }

        protected override System.Windows.Controls.UserControl CreateContent()
        {
            // Counterpart of the forward settlement factory above, exported as SettlementAndSale
            // with SettlementExChangeDocumentViewModel.
            return new SettlementExChangeDocumentPage();
        }

        protected override IPanelItemViewModel CreateViewModel()
        {
            return new SettlementExChangeDocumentViewModel();
        }
    }

        /// <summary>
    /// 外汇掉期申请及外汇利率互换申请查询
    /// </summary>
    [Export("SwapApplicationQuery", typeof(IPanelItemComponentFactory))]
    public class SwapTradingApplicationComponentFactory : AbstractPanelItemComponentFactory
    {
        public SwapTradingApplicationComponentFactory()
            : base(FlowType.SwapApplicationQuery)
        {
        }

        protected override System.Windows.Controls.UserControl CreateContent()
        {
            // Swap application query panel, exported as SwapApplicationQuery.
            return new SwapTradingApplicationPage();
        }

        protected override IPanelItemViewModel CreateViewModel()
        {
            return new SwapTradingApplicationViewModel();
        }
    }

        /// <summary>
    /// 外汇掉期延期单及外汇利率互换付款权赎回单
    /// </summary>
    [Export("SwapTradingDocument", typeof(IPanelItemComponentFactory))]
    public class SwapTradingDocumentComponentFactory : AbstractPanelItemComponentFactory
    {
        public SwapTradingDocumentComponentFactory()
            : base(FlowType.SwapTradingDocument)
        {
        }
        protected override System.Windows.Controls.UserControl CreateContent()
        {
            // Swap document panel, exported as SwapTradingDocument, building
            // SwapTradingDocumentPage and its view model.
            return new SwapTradingDocumentPage();
        }
        protected override IPanelItemViewModel CreateViewModel()
        {
            return new SwapTradingDocumentViewModel();
        }
    }

    /// <summary>
    /// 远期锁汇查询界面工厂
    /// </summary>
    [Export("QuickLockPriceQuery", typeof(IPanelItemComponentFactory))]
    public class QuickLockPriceQueryComponentFactory : AbstractPanelItemComponentFactory
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public QuickLockPriceQueryComponentFactory()
            : base(FlowType.QuickLockPriceQuery)
        {
        }

        /// <summary>
        /// 创建UI
        /// </summary>
        /// <returns></returns>
        protected override System.Windows.Controls.UserControl CreateContent()
        {
            // Lock-price query panel. Like every factory here, it returns new instances and keeps
            // none of them.
            return new QuickLockPriceQueryPage();
        }
        /// <summary>
        /// 创建 ViewMOdel
        /// </summary>
        /// <returns></returns>
        protected override IPanelItemViewModel CreateViewModel()
        {
            return new QuickLockPriceQueryViewModel();
        }
    }
}
