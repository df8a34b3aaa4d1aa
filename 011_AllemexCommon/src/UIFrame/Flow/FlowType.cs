namespace Allemex.Common.UIFrame.Flow
{
    /// <summary>
    /// 流程划分,用于定义左侧菜单结构
    /// </summary>
    public enum FlowType
    {
        /// <summary>
        /// 未知
        /// </summary>
        [MenuDescription("未知")]
        UnKnown,

        /// <summary>
        /// 首页
        /// </summary>
        [MenuDescription("首页",IsMenuStatistic =false)]
        Homepage,

        /// <summary>
        /// 债券
        /// </summary>
        [MenuDescription("债券")]
        Bond,

        /// <summary>
        /// 货币
        /// </summary>
        [MenuDescription("货币")]
        Currency,

        /// <summary>
        /// 外汇
        /// </summary>
        [MenuDescription("外汇")]
        Foreign,

        /// <summary>
        /// 利率
        /// </summary>
        [MenuDescription("利率")]
        Rate,

        /// <summary>
        /// 商品
        /// </summary>
        [MenuDescription("商品")]
        Cmdty,

        /// <summary>
        /// 存单
        /// </summary>
        [MenuDescription("存单")]
        Smbsncd,
       
        /// <summary>
        /// 资讯
        /// </summary>
        [MenuDescription("资讯")]
        NewsInformation,


        /// <summary>
        /// 管理
        /// </summary>
        [MenuDescription("管理")]
        Manage,

        /// <summary>
        /// 帮助
        /// </summary>
        [MenuDescription("帮助")]
        Help,
        /// <summary>
        /// 债券新闻
        /// </summary>
        [MenuDescription("债券新闻")]
        BondNews,
        /// <summary>
        /// 债券研报
        /// </summary>
        [MenuDescription("债券研报")]
        BondPaper,
        /// <summary>
        /// 债券日历
        /// </summary>
        [MenuDescription("债券日历")]
        BondCalendar,
        /// <summary>
        /// 签约查询
        /// </summary>
        [MenuDescription("签约查询")]
        SignRetrive,
        /// <summary>
        /// 交易员管理
        /// </summary>
        [MenuDescription("交易员管理")]
        TraderManage,
        /// <summary>
        /// 流程管理
        /// </summary>
        [MenuDescription("流程管理")]
        ProcessManage,

        /// <summary>
        /// 交易员授权管理
        /// </summary>
        [MenuDescription("交易员授权管理")]
        TraderAuthManage,
        /// <summary>
        /// 签约账号查询
        /// </summary>
        [MenuDescription("签约帐号查询")]
        SignAccountRetrive,

        /// <summary>
        /// 系统设置：整个功能模块是系统级的特殊流程;流程类型不显示在目录树而是出现在顶部菜单栏的系统菜单内。
        /// </summary>
        [MenuDescription("系统设置",IsMenuStatistic =false)]
        SystemSetting,

        /// <summary>
        /// 关于
        /// </summary>
        [MenuDescription("关于")]
        SystemAbout,

        /// <summary>
        /// 债券发行信息体系
        /// </summary>
        [MenuDescription("发行信息")]
        PublishInformation,

        /// <summary>
        /// 中标确认体系
        /// </summary>
        [MenuDescription("中标结果确认")]
        TenderResultConfirm,

        /// <summary>
        /// 协议分销体系
        /// </summary>
        [MenuDescription("协议分销")]
        DistributionRetrive,

        /// <summary>
        /// 中标查询
        /// </summary>
        [MenuDescription("中标查询")]
        TenderRetrive,
        /// <summary>
        /// 新发债券流程
        /// </summary>
        [MenuDescription("新发债券")]
        BondIssue,
        /// <summary>
        /// 债券参数功能
        /// </summary>
        [MenuDescription("债券参数维护")]
        BondParamMaintain,

        /// <summary>
        /// 我的委托
        /// </summary>
        [MenuDescription("我的委托")]
        MyBondEntrust,

        /// <summary>
        /// 一级半分销
        /// </summary>
        [MenuDescription("一级半分销,分销历史")]
        BondFirstHalf,

        /// <summary>
        /// Members have no explicit values, so each one's number is its position in the list.
        /// Adding or removing a member above shifts every later number, which breaks any stored or
        /// serialized values.
        /// </summary>
        [MenuDescription("债券做市报价")]
        BondMrktPrice,

        /// <summary>
        /// MenuDescription text is the menu label. When IsMenuStatistic is left unset, the
        /// attribute's default applies.
        /// </summary>
        [MenuDescription("设置提醒")]
        AlterSetting,

        /// <summary>
        /// ResearchReport has the same label as ChromeTabType.SearchReport, but it is a separate
        /// enum value.
        /// </summary>
        [MenuDescription("研究报告")]
        ResearchReport,

        /// <summary>
        /// Several later members share a label (both RateHedgingQuery entries read 智能套保), so
        /// label-to-value lookups are not unique.
        /// </summary>
        [MenuDescription("个人中心")]
        PersonalCenterSetting,
        /// <summary>
        /// 结汇制单
        /// </summary>
        [MenuDescription("即期结售汇制单")]
        SettlementAndSale,
        /// <summary>
        /// 即期外汇买卖单
        /// </summary>
        [MenuDescription("即期外汇买卖单")]
        ForeignExChangeTrading,
        /// <summary>
        /// 待询价交易流程
        /// </summary>
        [MenuDescription("待询价交易")]
        InquirySheet,
        /// <summary>
        /// 大额交易额度管理
        /// </summary>
        [MenuDescription("大额交易额度管理")]
        LargeTransactionQuotaM,
        /// <summary>
        /// 真实性额度管理
        /// </summary>
        [MenuDescription("真实性额度管理")]
        AuthenticityQuotaManagement,
        /// <summary>
        /// 汇率概览
        /// </summary>
        [MenuDescription("汇率概览")]
        ForeignOverView,
        /// <summary>
        /// 订单管理
        /// </summary>
        [MenuDescription("订单管理")]
        OrderManage,

        /// <summary>
        /// 交易信息查询
        /// </summary>
        [MenuDescription("交易信息查询")]
        TransactionInfoQuery,

        /// <summary>
        /// 复核授权
        /// </summary>
        [MenuDescription("复核授权")]
        ReviewAndAuthorization,

        /// <summary>
        /// 快捷锁价查询
        /// </summary>
        [MenuDescription("快捷锁价", true)]
        QuickLockPriceQuery,

        /// <summary>
        /// 远期价格计算
        /// </summary>
        [MenuDescription("远期价格试算", true)]
        ForeignPrcCalculate,

        /// <summary>
        /// 投顾报告
        /// </summary>
        [MenuDescription("投顾报告", true)]
        ForeignInvestReport,

        /// <summary>
        /// 套保信息录入
        /// </summary>
        [MenuDescription("套保信息录入", true)]
        ForeignHedgeInput,

        /// <summary>
        /// 套保评价
        /// </summary>
        [MenuDescription("套保评价", true)]
        ForeignHedgeEvaluate,
        /// <summary>
        /// 我的待办
        /// </summary>
        [MenuDescription("我的待办")]
        RateMyTodo ,
        /// <summary>
        /// 委托查询
        /// </summary>
        [MenuDescription("委托查询")]
        RateMyFollowUp ,

        /// <summary>
        /// 委托查询详情
        /// </summary>
        [MenuDescription("委托详情", IsMenuStatistic = false)]
        RateFollowUpDetail ,

        /// <summary>
        /// 利率互换
        /// </summary>
        [MenuDescription("利率互换")]
        RateExchangeTrade ,

        /// <summary>
        /// 发起交易
        /// </summary>
        [MenuDescription("发起交易")]
        RateNewTrade ,
        /// <summary>
        /// 利率互换报价
        /// </summary>
        [MenuDescription("利率互换报价")]
        RateExchangeQuote ,
        /// <summary>
        /// 企业客户风险揭示
        /// </summary>
        [MenuDescription("企业客户风险揭示", IsMenuStatistic = false)]
        RateRiskWarning ,
        /// <summary>
        /// 客户确认详情
        /// </summary>
        [MenuDescription("客户确认详情", IsMenuStatistic = false)]
        RateEntrustDetial ,
        /// <summary>
        /// 台账管理
        /// </summary>
        [MenuDescription("台账管理")]
        RateTradeManage ,
        /// <summary>
        /// 台账查询详情
        /// </summary>
        [MenuDescription("台账查询详情", IsMenuStatistic = false)]
        RateTradeDetial ,


        /// <summary>
        /// 新闻资讯
        /// </summary>
        [MenuDescription("新闻资讯")]
        NewsInfo ,

        /// <summary>
        /// 浏览器
        /// </summary>
        [MenuDescription("浏览器", IsMenuStatistic = false)]
        ChromeBrowser ,

        ///<summary>
        ///交易提醒
        /// </summary>
        [MenuDescription("交易提醒", IsMenuStatistic = false)]
        TradingMsgAlert ,

        /// <summary>
        /// 尚未签约流程
        /// </summary>
        [MenuDescription("尚未签约")]
        NoSign,

        /// <summary>
        /// 待复核(审批)委托详情
        /// </summary>
        [MenuDescription("待复核(审批)委托详情", IsMenuStatistic = false)]
        RateBondDetail,
        /// <summary>
        /// 全额反向平盘交易
        /// </summary>
        [MenuDescription("全额反向平盘交易", IsMenuStatistic = false)]
        RateTradeFullReverse,
        /// <summary>
        /// 部分反向平盘交易
        /// </summary>
        [MenuDescription("部分反向平盘交易", IsMenuStatistic = false)]
        RateTradePartReverse,
        /// <summary>
        /// 修改交易
        /// </summary>
        [MenuDescription("修改交易", IsMenuStatistic = false)]
        RateTradeModify,
        /// <summary>
        /// 企业客户-智能套保
        /// </summary>
        [MenuDescription("智能套保")]
        RateHedgingQueryEnterprise,
        /// <summary>
        /// 同业机构-智能套保
        /// </summary>
        [MenuDescription("智能套保")]
        RateHedgingQueryInterbank,
        /// <summary>
        /// 资产分析Demo
        /// </summary>
        [MenuDescription("资产分析")]
        AssertDemo,
        /// <summary>
        /// 商品主页
        /// </summary>
        [MenuDescription("商品全景")]
        CmdtyDefault,
        /// <summary>
        /// 核准单查询
        /// </summary>
        [MenuDescription("核准单查询")]
        CmdtyQueryCheckInfo,
        /// <summary>
        /// 委托单查询
        /// </summary>
        [MenuDescription("委托单查询")]
        CmdtyEntrustmentQuery,
        /// <summary>
        /// 成交查询
        /// </summary>
        [MenuDescription("成交查询")]
        CmdtyTransactionQuery,
        /// <summary>
        /// 持仓查询
        /// </summary>
        [MenuDescription("持仓查询")]
        CmdtyHoldPositionQuery,
        /// <summary>
        /// 出入金管理
        /// </summary>
        [MenuDescription("出入金管理")]
        CmdtyMoneyIOManage,
        /// <summary>
        /// 日终结算单
        /// </summary>
        [MenuDescription("日终结算单查询")]
        CmdtySettleInfo,
        /// <summary>
        /// 资金详情
        /// </summary>
        [MenuDescription("资金详情")]
        CmdtyFinancialPosition,

        /// <summary>
        /// 发行页面-同业存单
        /// </summary>
        [MenuDescription("同业存单")]
        InterBackDepostitReceipt,

        /// <summary>
        /// 订单历史查询
        /// </summary>
        [MenuDescription("订单查询")]
        OrderHistoryQuery,

        /// <summary>
        /// 资金市场 :  资金报价
        /// </summary>
        [MenuDescription("资金报价")]
        CcyMarketCapitalOffer,

        /// <summary>
        /// 资金市场 :  历史订单
        /// </summary>
        [MenuDescription("历史订单")]
        CcyMarketHistoryOrder,

        /// <summary>
        /// 掉期申请查询
        /// </summary>
        [MenuDescription("掉期申请查询")]
        SwapApplicationQuery,

        /// <summary>
        /// 掉期结售汇制单
        /// </summary>
        [MenuDescription("掉期结售汇制单")]
        SwapTradingDocument,

        /// <summary>
        /// 远期结售汇制单
        /// </summary>
        [MenuDescription("远期结售汇制单")]
        ForWardSettlementAndSale,

        /// <summary>
        /// 远期外汇买卖制单
        /// </summary>
        [MenuDescription("远期外汇买卖制单")]
        ForWardForeignExChangeTrading,

        /// <summary>
        /// 展期申请查询
        /// </summary>
        [MenuDescription("展期申请查询")]
        ExhibiteApplicationQuery,

        /// <summary>
        /// 当日成交
        /// </summary>
        [MenuDescription("当日成交")]
        CmdtyCurrentDeal,

        /// <summary>
        /// 交易信息详情
        /// </summary>
        [MenuDescription("交易信息详情")]
        Exchange33Detail,

        /// <summary>
        /// 展期申请
        /// </summary>
        [MenuDescription("展期申请")]
        ExhibitionApply,

        /// <summary>
        /// 询价交割
        /// </summary>
        [MenuDescription("询价交割")]
        FXDelivery,

        /// <summary>
        /// 快捷锁价回价
        /// </summary>
        [MenuDescription("快捷锁价回价")]
        FlowTypeForeignQuickLockPrice,

        /// <summary>
        /// 购汇申请
        /// </summary>
        [MenuDescription("购汇申请")]
        ForeignAuthorizationPay,

        /// <summary>
        /// 复核授权详情
        /// </summary>
        [MenuDescription("复核授权详情")]
        ForeignCheckAuthorize,

        /// <summary>
        /// 交割业务
        /// </summary>
        [MenuDescription("交割业务")]
        ForeignDeliveryBusiness,

        /// <summary>
        /// 远期询价
        /// </summary>
        [MenuDescription("远期询价")]
        ForeignExchange,

        /// <summary>
        /// 远期交割确认
        /// </summary>
        [MenuDescription("远期交割确认")]
        ForwardDelivery,

        /// <summary>
        /// 大额额度申请
        /// </summary>
        [MenuDescription("大额额度申请")]
        LargeQuatoApplication,

        /// <summary>
        /// 价格确认
        /// </summary>
        [MenuDescription("价格确认")]
        Level0_Level2_Level1,

        /// <summary>
        /// 询价详情
        /// </summary>
        [MenuDescription("询价详情")]
        MarketPriceInquiry,

        /// <summary>
        /// 真实性额度详情
        /// </summary>
        [MenuDescription("真实性额度详情")]
        RealAuthenticityApply,

        /// <summary>
        /// 快捷锁价录入
        /// </summary>
        [MenuDescription("快捷锁价录入")]
        YC0213,

        /// <summary>
        /// 客户确认成交价格
        /// </summary>
        [MenuDescription("客户确认成交价格")]
        CustomerConfirmPurchasePrice,

        /// <summary>
        /// 贷款套保详情
        /// </summary>
        [MenuDescription("贷款套保详情")]
        LoanHedgingDetails,

        /// <summary>
        /// 新增债券信息
        /// </summary>
        [MenuDescription("新增债券信息")]
        UI_P8_030301_RateDeskPre,

        /// <summary>
        /// CFETS发起交易
        /// </summary>
        [MenuDescription("CFETS发起交易")]
        RATE_CFETS_CREATE,

        /// <summary>
        /// 期货发起交易
        /// </summary>
        [MenuDescription("期货发起交易")]
        RATE_FUTURES_CREATE,

        /// <summary>
        /// 追加投标
        /// </summary>
        [MenuDescription("追加投标")]
        Bond_SecondTender,

        /// <summary>
        /// 首轮委托详情
        /// </summary>
        [MenuDescription("首轮委托详情")]
        FIRSTENTRUSTDETAIL,

        /// <summary>
        /// 追加委托详情
        /// </summary>
        [MenuDescription("追加委托详情")]
        SecondDelegate,

        /// <summary>
        /// 中标结果确认
        /// </summary>
        [MenuDescription("中标结果确认")]
        VM_BidResultConfirm,

        /// <summary>
        /// 首轮投标
        /// </summary>
        [MenuDescription("首轮投标")]
        OrderBidDocWindow,

        /// <summary>
        /// 一级半认购详情
        /// </summary>
        [MenuDescription("一级半认购详情")]
        SubFlowDetail,

        /// <summary>
        /// 一级半认购
        /// </summary>
        [MenuDescription("一级半认购")]
        SubFlowControl,

        /// <summary>
        /// 结算账户
        /// </summary>
        [MenuDescription("结算账户")]
        Frame,

        /// <summary>
        /// 品种合约查询
        /// </summary>
        [MenuDescription("品种合约查询")]
        CmdtyQuerySetting,

        /// <summary>
        /// 交易参数设置
        /// </summary>
        [MenuDescription("交易参数设置")]
        TradeParamSetting,

        /// <summary>
        /// 流程权限设置
        /// </summary>
        [MenuDescription("流程权限设置")]
        AddAuth,

        /// <summary>
        /// 修改联系地址
        /// </summary>
        [MenuDescription("修改联系地址")]
        ManageSignAccount,

        /// <summary>
        /// 交易员授权修改
        /// </summary>
        [MenuDescription("交易员授权修改")]
        TraderAuthOper,

        /// <summary>
        /// 新增交易员
        /// </summary>
        [MenuDescription("新增交易员")]
        UPAUTHORTRADER,

        /// <summary>
        /// 修改用户信息
        /// </summary>
        [MenuDescription("修改用户信息")]
        YH_UPDATE_INFO,

        /// <summary>
        /// 货币提醒设置
        /// </summary>
        [MenuDescription("货币提醒设置")]
        CurrencyAlertSettingFlow,

        /// <summary>
        /// 外汇提醒设置
        /// </summary>
        [MenuDescription("外汇提醒设置")]
        ForeignAlertSettingFlow,

        /// <summary>
        /// 利率提醒设置
        /// </summary>
        [MenuDescription("利率提醒设置")]
        RateAlertSettingFlow,

        /// <summary>
        /// 商品提醒设置
        /// </summary>
        [MenuDescription("商品提醒设置")]
        TpCmdtySettingType,

        /// <summary>
        /// 存单提醒设置
        /// </summary>
        [MenuDescription("存单提醒设置")]
        TpSmbsncdSettingType,

        /// <summary>
        /// 资金报价编辑
        /// </summary>
        [MenuDescription("资金报价编辑")]
        NewOfferMain,
    }
}
