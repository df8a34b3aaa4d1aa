/*
 * A partial view model that holds the state for a new rate trade form. The state covers the
 * business helpers, the dates, the left and right leg settings, the calendars, the amortization
 * and exposure figures, the sign-off amounts and the command fields. Most private fields back a
 * public property whose setter passes a lambda naming that property, the backing field by
 * reference and the new value to base.Set. This keeps each field tied to the property a binding
 * reads. Option lists are ObservableCollection instances paired with a Param field for the current
 * choice.
 */
namespace Velritor.Plugin.Rate.ViewModel
{
    using Velritor.Plugin.Rate.Bll.Business;
    using Velritor.Plugin.Rate.Model;
    using Allemex.Common;
    using Allemex.Common.UIFrame.TabPanel;
    using Allemex.Communication;
    using Allemex.Communication.VO.P1.P1030C005;
    using Allemex.Communication.VO.P8.A09462003;
    using GalaSoft.MvvmLight.Command;
    using Microsoft.Win32;
    using Newtonsoft.Json;
    using System;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    public partial class RateCreatNewRateTradeViewModel : BasePanelItemViewModel
    {
        /// <summary>
        /// 行情业务类
        /// </summary>
        RateQuotationBiz rateQuotationBiz;

        /// <summary>
        /// The field has the same name as its type. Inside this class, a member access through
        /// RateTradeBiz binds by C#'s same-name rule: instance members come from this field and
        /// static members come from the type.
        /// </summary>
        RateTradeBiz RateTradeBiz;

        /// <summary>
        /// 人民币类型
        /// </summary>
        private CurrencyInfoModel CurCurrencyInfo;

        /// <summary>
        /// 阻断跳过数据
        /// </summary>
        private BlockSkipModel BlockSkipData;

        /// <summary>
        /// 是否阻断跳过
        /// </summary>
        bool IsBlockSkip;

        /// <summary>
        /// Starts as an empty string rather than null, so reading it before an export name is
        /// assigned yields "" and not a null reference.
        /// </summary>
        private string FileName = "";//导出excel的文件的文件名，form風控

        /// <summary>
        /// A DateTime struct with no initializer, so until something assigns it, it holds
        /// default(DateTime) and not a real business date.
        /// </summary>
        DateTime CurBusinessDate;//上层页面传来的设定的现在日期
        /// <summary>
        /// 授权
        /// </summary>
        private const string APPROVAL = "1003";
        /// <summary>
        /// 授权名称
        /// </summary>
        private const string APPROVALNAME = "授权";

        /// <summary>
        /// 敞口计算返回结果
        /// </summary>
        private ResponseA09462003 ExposureResult = new ResponseA09462003();
        /// <summary>
        /// 默认账户币种
        /// 正常交易
        /// </summary>
        private CurrencyInfoModel SelAccountCurrencyInfo;


        /// <summary>
        /// 是否保存交易
        /// 如果是保存交易则不用计算敞口
        /// </summary>
        /// 远期不用属性
        bool IsSaveTrade;

        /// <summary>
        /// 固定利率设置对象
        /// </summary>
        private InSNDRVTINTSET FixedRateSettingMdl = null;
        /// <summary>
        /// 浮动利率设置对象
        /// </summary>
        private InSNDRVTINTSET FloatRateSettingMdl = null;
        /// <summary>
        /// 是否为商贸背书业务
        /// </summary>
        private bool isSmBsn = false;
        /// <summary>
        /// 是否为返回Ecip修改
        /// 远期改为返回交易
        /// </summary>
        private bool isGoBackTrade = false;
        /// <summary>
        /// 默认为Normal方向
        /// </summary>
        private ObservableCollection<Param> tradeDirectLst = new ObservableCollection<Param>();

        /// <summary>
        /// 买入金额
        /// </summary>
        private string bOPNmlPnAmt = "";
        /// <summary>
        /// 本金支付货币代码
        /// </summary>
        private ObservableCollection<Param> nmlPnpCcyCdLst = new ObservableCollection<Param>();
        /// <summary>
        /// 本金支付货币代码
        /// </summary>
        private Param nmlPnpCcyCd = new Param();
        /// <summary>
        /// 本金支付货币代码
        /// </summary>
        private string nmlPnpCcyCdStr = "B2F";
        /// <summary>
        /// 货币的小数点格式
        /// 相当于N0命令后几位是0
        /// </summary>
        private string ccyFormat;
        /// <summary>
        /// 摊销指示
        /// </summary>
        private ObservableCollection<Param> amrzIndLst = new ObservableCollection<Param>();
        /// <summary>
        /// 摊销指示
        /// </summary>
        private Param amrzInd = new Param();

        /// <summary>
        /// 摊销表是否显示
        /// </summary>
        private bool isShowAmrz = false;

        /// <summary>
        /// 正常交易
        /// 摊销方式代码
        /// </summary>
        private ObservableCollection<Param> amrzTpCdLst = new ObservableCollection<Param>();


        /// <summary>
        /// The current amortization method choice, picked from amrzTpCdLst. It starts as a new
        /// Param instead of null, so a binding that reads it before any pick still gets an object.
        /// </summary>
        private Param amrzTpCd = new Param();
        /// <summary>
        /// 摊销金额
        /// </summary>
        private string amrzPnAmt = "";
        /// <summary>
        /// 摊销金额是否显示
        /// </summary>
        private bool isShowAmrzPnAmt = false;
        /// <summary>
        /// 摊销百分比
        /// </summary>
        private string amrzPnpPctg = "";
        /// <summary>
        /// 摊销百分比是否显示
        /// </summary>
        private bool isShowAmrzPnpPctg = false;
        /// <summary>
        /// 起息日
        /// </summary>
        private string valDtX = "2W";

        /// <summary>
        /// 起息日
        /// </summary>
        private ObservableCollection<Param> dateUnitLst = new ObservableCollection<Param>();

        /// <summary>
        /// The unit chosen for the value-date text in valDtX; its options sit in dateUnitLst. The
        /// text and the unit are separate fields, and neither setter touches the other.
        /// </summary>
        private Param valDtXUnit = new Param();

        /// <summary>
        /// The resolved value date. It is default(DateTime) until assigned and is exposed through
        /// ValDt.
        /// </summary>
        DateTime valDt;


        /// <summary>
        /// 到期日
        /// </summary>
        private string exDatX = "";


        /// <summary>
        /// The unit paired with the maturity text in exDatX, kept apart from that text just as
        /// valDtXUnit is from valDtX.
        /// </summary>
        private Param exDatXUnit = new Param();

        /// <summary>
        /// The resolved maturity date, exposed through ExDat; it is default(DateTime) until
        /// assigned.
        /// </summary>
        DateTime exDat;

        /// <summary>
        /// Exposed through ExDatStart. Like the other DateTime fields here it has no initializer,
        /// so it is default(DateTime) until set.
        /// </summary>
        DateTime exDatStart;
        /// <summary>
        /// 利率期限代码
        /// </summary>
        private ObservableCollection<Param> stubLoCdLst = new ObservableCollection<Param>();

        /// <summary>
        /// The selected entry from stubLoCdLst; it starts as an empty Param, not null.
        /// </summary>
        private Param stubLoCd = new Param();

        /// <summary>
        /// 询价方式
        /// </summary>
        private ObservableCollection<Param> fnMkTnEnqyMtdCdLst = new ObservableCollection<Param>();

        /// <summary>
        /// The selected enquiry method from fnMkTnEnqyMtdCdLst; it starts as an empty Param, not
        /// null.
        /// </summary>
        private Param fnMkTnEnqyMtdCd = new Param();

        /// <summary>
        /// 外报汇率跨天处理方式
        /// </summary>
        private ObservableCollection<Param> fnMktClntEndTxnModCdLst = new ObservableCollection<Param>();

        /// <summary>
        /// 外报汇率跨天处理方式
        /// </summary>
        private Param fnMktClntEndTxnModCd = new Param();

        /// <summary>
        /// 是否询价
        /// </summary>
        private bool isEnquiry;

        /// <summary>
        /// Backs IsEnableFnMktClntEdEBADtMtdCd. It has no initializer, so it is false until set,
        /// unlike the option list and selection beside it, which start as new objects.
        /// </summary>
        private bool isEnableFnMktClntEdEBADtMtdCd;

        /// <summary>
        /// 外报汇率到期日方式
        /// </summary>
        private ObservableCollection<Param> fnMktClntEdEBADtMtdCdLst = new ObservableCollection<Param>();
        /// <summary>
        /// 外报汇率到期日方式
        /// </summary>
        private Param fnMktClntEdEBADtMtdCd = new Param();

        /// <summary>
        /// 基础参考利率
        /// </summary>
        private string fixIR = "";

        /// <summary>
        /// 浮动日首都参考利率名称
        /// </summary>
        private ObservableCollection<Param> ftIRNmLst = new ObservableCollection<Param>();

        /// <summary>
        /// 浮动日首都参考利率名称
        /// </summary>
        private Param ftIRNm = new Param();

        /// <summary>
        /// 利差
        /// </summary>
        private string acMns = "";

        /// <summary>
        /// 计息基准代码
        /// </summary>
        private ObservableCollection<Param> intArRlCdLst = new ObservableCollection<Param>();


        /// <summary>
        /// The left-leg pick for the interest basis. The left and right picks both draw from the
        /// single list intArRlCdLst, so changing that list changes the choices for both legs.
        /// </summary>
        private Param intArRlCdLeft = new Param();

        /// <summary>
        /// 计息基准代码
        /// </summary>
        private Param intArRlCdRight = new Param();

        /// <summary>
        /// 计息天数调整代码
        /// </summary>
        private ObservableCollection<Param> intArDyExDyAdjInLst = new ObservableCollection<Param>();

        /// <summary>
        /// The left-leg pick for the day-count adjustment; intArDyExDyAdjInRight holds the right
        /// leg, and both come from intArDyExDyAdjInLst.
        /// </summary>
        private Param intArDyExDyAdjInLeft = new Param();
        /// <summary>
        /// 计息天数调整代码
        /// </summary>
        private Param intArDyExDyAdjInRight = new Param();

        /// <summary>
        /// 计息方式
        /// </summary>
        private ObservableCollection<Param> intClMtdCdLst = new ObservableCollection<Param>();

        /// <summary>
        /// The left-leg interest method pick; the right leg sits in intClMtdCdRight, and both draw
        /// on intClMtdCdLst.
        /// </summary>
        private Param intClMtdCdLeft = new Param();
        /// <summary>
        /// 计息方式
        /// </summary>
        private Param intClMtdCdRight = new Param();

        /// <summary>
        /// 重设频率代码
        /// </summary>
        private ObservableCollection<Param> rsetFrqCdLst = new ObservableCollection<Param>();

        /// <summary>
        /// The single reset frequency choice from rsetFrqCdLst. Unlike the leg pairs around it, no
        /// left or right copy exists.
        /// </summary>
        private Param rsetFrqCd = new Param();

        /// <summary>
        /// 重设延迟天数
        /// </summary>
        private string rsetDlayDys;

        /// <summary>
        /// 选中日历
        /// </summary>
        private ObservableCollection<object> selFtIRDrvtWkCldIDLst = new ObservableCollection<object>();

        /// <summary>
        /// 支付频率代码
        /// </summary>
        private ObservableCollection<Param> pyFrqCdLst = new ObservableCollection<Param>();

        /// <summary>
        /// The left-leg payment frequency, chosen from pyFrqCdLst. Unlike the other leg pairs, the
        /// right leg has its own list, pyFrqCdRightLst, so the two sides can offer different
        /// options.
        /// </summary>
        private Param pyFrqCdLeft = new Param();

        /// <summary>
        /// 支付频率代码
        /// </summary>
        private ObservableCollection<Param> pyFrqCdRightLst = new ObservableCollection<Param>();
        /// <summary>
        /// 支付频率代码
        /// </summary>
        private Param pyFrqCdRight = new Param();


        /// <summary>
        ///日历
        ///利率所属日历
        ///选择日历
        ///衍生工作日历ID 
        /// </summary>
        private ObservableCollection<Param> drvtWkCldIDLst = new ObservableCollection<Param>();

        /// <summary>
        /// 选择日历
        /// 选择日历
        /// 衍生工作日历ID 
        /// </summary>
        private Param drvtWkCldID = new Param();

        /// <summary>
        /// 选中的日历
        /// 一个下拉框只能选中一个
        /// 两个下拉框可以制定多个
        /// 下拉框1和2分别制定日历
        ///选择的衍生工作日历列表 
        ///衍生工作日历ID1 
        /// </summary>

        private ObservableCollection<object> selectedDrvtWkCldIDLst = new ObservableCollection<object>();

        /// <summary>
        /// The text form of the selected calendar list. It starts as a fixed two-letter value
        /// rather than empty, and nothing in these fields keeps it in step with
        /// selectedDrvtWkCldIDLst.
        /// </summary>
        private string selectedDrvtWkCldIDLstStr = "XX";

        /// <summary>
        /// 支付假日调整规则代码
        /// </summary>
        private ObservableCollection<Param> pyHolRlCdLst = new ObservableCollection<Param>();
        /// <summary>
        /// 支付假日调整规则代码
        /// 
        /// </summary>
        private Param pyHolRlCd = new Param();


        /// <summary>
        /// 利差方向代码
        /// </summary>
        private ObservableCollection<Param> costDrcCdLst = new ObservableCollection<Param>();

        private Param costDrcCd = new Param();

        /// <summary>
        /// 利差金额
        /// </summary>
        private string epnsAmt = "";
        /// <summary>
        /// 利率滞纳天数 
        /// </summary>
        private string dlayDys;

        /// <summary>
        /// 币种账户列表
        /// </summary>
        private ObservableCollection<CurrencyAccountModel> accInfInsnLst = new ObservableCollection<CurrencyAccountModel>();

        /// <summary>
        /// 选中的币种账户
        /// </summary>
        private CurrencyAccountModel selectedAccInfInsn = new CurrencyAccountModel();

        /// <summary>
        /// 自动算现金流方式
        /// 到期频率
        /// 现金流频率
        /// </summary>
        private bool isAutoCFGenMtd;


        /// <summary>
        /// 现金流列表
        /// </summary>
        private ObservableCollection<CashFlowModel> cashFlowLst = new ObservableCollection<CashFlowModel>();


        /// <summary>
        /// 头寸敞口是否显示
        /// </summary>
        private bool isShowExposure;

        /// <summary>
        /// 是否已经计算过敞口
        /// </summary>
        private bool isExposureCalculated;

        /// <summary>
        /// 本方机构交易对账户风险头寸额 
        /// 交易后模拟可用敞口
        /// </summary>
        private string frCltIntRtTnInlRskEsr = "";
        /// <summary>
        /// 本方机构交易对账户风险头寸额币种
        /// </summary>
        public Param FrCltIntRtTnInlRskEsrCcy = new Param();
        /// <summary>
        /// 本方机构交易对账户风险头寸额币种str
        /// </summary>
        private string frCltIntRtTnInlRskEsrCcyStr = "";

        /// <summary>
        /// 是否是头寸敞口申请
        /// </summary>
        private bool isMrgn;
        /// <summary>
        /// 是否是额度调剂
        /// </summary>
        private bool isLmt;
        /// <summary>
        /// 额度及头寸类型列表
        /// </summary>
        private ObservableCollection<Param> mrgnTypeLst = new ObservableCollection<Param>();
        /// <summary>
        /// 选中的额度及头寸类型
        /// </summary>
        private Param selectedMrgnType = new Param();

        /// <summary>
        /// 客户账户列表
        /// </summary>
        private ObservableCollection<CurrencyAccountModel> cstAccNoLst = new ObservableCollection<CurrencyAccountModel>();

        /// <summary>
        /// 选择的客户账户
        /// </summary>
        private CurrencyAccountModel selCstAccNo = new CurrencyAccountModel();

        /// <summary>
        /// 是否为固定利率
        /// </summary>
        private bool isFixed;

        /// <summary>
        /// 选项存单
        /// </summary>
        private ObservableCollection<Param> trmDepSeqNoLst = new ObservableCollection<Param>();

        /// <summary>
        /// 选中的期限存单
        /// </summary>
        private Param selTrmDepSeqNo = new Param();

        /*签批信息*/
        private string avlBal = "";//可用金额
        /// <summary>
        /// The sign-off amounts and their currency codes are held as strings and start empty, so
        /// any arithmetic on them needs parsing first.
        /// </summary>
        private string fnMktFrzAmt = "";//头寸冻结额度
        /// <summary>
        /// The currency of the frozen position amount, kept as a separate string from the amount
        /// itself.
        /// </summary>
        private string fnMktFrzCcy = "";//头寸冻结币种
        /// <summary>
        /// The available limit amount, a string that stays empty until sign-off data fills it.
        /// </summary>
        private string avlLmtAmt = "";//可用额度
        /// <summary>
        /// The limit currency code, paired with avlLmtAmt in the same way that fnMktFrzCcy pairs
        /// with fnMktFrzAmt.
        /// </summary>
        private string lmtCcyCd = "";//额度冻结币种

        #region 命令

        /// <summary>
        /// 保存交易交易单命令
        /// </summary>
        private ICommand saveRateTradeDraftCommand;

        /// <summary>
        /// 新建交易交易单命令
        /// </summary>
        private ICommand createNewRateTradeCommand;


        /// <summary>
        /// 取消交易命令
        /// </summary>
        private ICommand cancelRateTradeCommand;

        /// <summary>
        /// 导入excel命令
        /// </summary>
        private ICommand importExeclCommand;

        /// <summary>
        /// 导些excel模板
        /// </summary>
        private ICommand exportExeclTemplateCommand;

        /// <summary>
        /// 摊销方式选择改变
        /// </summary>
        private ICommand amrzTpCdChangeCommond;

        /// <summary>
        /// 重新加载现金流
        /// </summary>
        private ICommand reLoadCashFlowLstCommand;

        /// <summary>
        /// 固定利率手动录入
        /// </summary>
        private ICommand fixedRateSettingCommand;

        /// <summary>
        /// 浮动利率手动录入
        /// </summary>
        private ICommand floatRateSettingCommand;

        /// <summary>
        /// 敞口计算命令
        /// </summary>
        private ICommand exposureCalculateCommand;

        /// <summary>
        /// 客户账户发生改变
        /// </summary>
        private ICommand selCstAccNoChangedCommand;

        /// <summary>
        /// Mrgn为True帮成False
        /// </summary>
        private ICommand selLmtCommand;
        #endregion

        /// <summary>
        ///是否是风控按钮点击
        /// </summary>
        /// false为风控 true为交易中心
        private bool isRiskBtnClicked;

        /// <summary>
        /// 计息基准代码
        /// </summary>
        private String calculateFixIR = "";

        /// <summary>
        /// 计息基准代码
        /// </summary>
        private String calculateFtIRNm = "";
        /// <summary>
        /// 计息基准代码
        /// </summary>
        private String calculateAcMns = "";

        /// <summary>
        /// 计息基准代码
        /// </summary>
        private String calculateDateTime = "";

        /// <summary>
        /// 表头提示显示的文字
        /// </summary>
        private String feeShowTip = "";

        /// <summary>
        /// 风控敞口选择交易业务
        /// </summary>
        private ICommand riskExposureCommand = null;

        /// <summary>
        /// 是否是商贸背书类型的业务
        /// </summary>
        public bool IsSmBsn
        {
            // Reads the backing field straight back, with no conversion.
            get { return isSmBsn; }
            // The lambda lets the base class take the property name from an expression tree
            // instead of a string literal, so renaming the property keeps the notification name in
            // step.
            set { base.Set(() => IsSmBsn, ref isSmBsn, value); }
        }

        /// <summary>
        /// 是否为返回交易
        /// 远期改为返回交易
        /// </summary>
        public bool IsGoBackTrade
        {
            // Returns the flag as stored; it is false until something sets it.
            get { return isGoBackTrade; }
            // Stores the new flag in isGoBackTrade through the same base.Set pattern that the
            // other properties use.
            set { base.Set(() => IsGoBackTrade, ref isGoBackTrade, value); }
        }

        /// <summary>
        /// 买卖方向
        /// ExFwdBc
        /// 交易方向代码
        /// </summary>
        public ObservableCollection<Param> TradeDirectLst
        {
            // Hands out the live collection, so a binding sees later Add and Remove calls through
            // ObservableCollection's own change events.
            get { return tradeDirectLst; }
            // Replacing the whole collection goes through base.Set, so bindings can pick up the
            // new instance. Item edits alone do not pass through this setter.
            set { base.Set(() => TradeDirectLst, ref tradeDirectLst, value); }
        }

        /// <summary>
        /// 买卖方向
        /// 左边买
        /// </summary>
        public Param TradeDirectLeft
        {
            // The left-side direction choice; both sides draw their options from TradeDirectLst.
            get { return tradeDirectLeft; }
            // Setting the left side does not change TradeDirectRight. The two picks are
            // independent here, and any pairing rule has to be applied by whatever sets them.
            set { base.Set(() => TradeDirectLeft, ref tradeDirectLeft, value); }
        }

        /// <summary>
        /// 买卖方向
        /// 右边卖
        /// </summary>
        public Param TradeDirectRight
        {
            // The right-side direction choice, read as stored.
            get { return tradeDirectRight; }
            // Stores the right-side choice through base.Set under the property name
            // TradeDirectRight.
            set { base.Set(() => TradeDirectRight, ref tradeDirectRight, value); }
        }

        /// <summary>
        /// 买入金额
        /// </summary>
        public string BOPNmlPnAmt
        {
            // The amount stays text, starting as "", and is not parsed or checked by this
            // accessor.
            get { return bOPNmlPnAmt; }
            // Any string is accepted, including a non-numeric one, because the setter does no
            // validation.
            set { base.Set(() => BOPNmlPnAmt, ref bOPNmlPnAmt, value); }
        }

        /// <summary>
        /// 本金支付货币代码列表
        /// </summary>
        public ObservableCollection<Param> NmlPnpCcyCdLst
        {
            // Returns the option list for the principal currency, which the NmlPnpCcyCd selection
            // draws from.
            get { return nmlPnpCcyCdLst; }
            set { base.Set(() => NmlPnpCcyCdLst, ref nmlPnpCcyCdLst, value); }
        }

        /// <summary>
        /// 本金支付货币代码
        /// </summary>
        public Param NmlPnpCcyCd
        {
            // The selected currency as a Param; the text form lives separately in NmlPnpCcyCdStr.
            get { return nmlPnpCcyCd; }
            set { base.Set(() => NmlPnpCcyCd, ref nmlPnpCcyCd, value); }
        }

        /// <summary>
        /// A string view of the principal currency. It starts as a fixed three-character value, and
        /// setting it does not update NmlPnpCcyCd, nor does the reverse.
        /// </summary>
        public string NmlPnpCcyCdStr
        {
            // Returns the stored text as is.
            get { return nmlPnpCcyCdStr; }
            // Only the text is stored; NmlPnpCcyCd keeps its earlier Param.
            set { base.Set(() => NmlPnpCcyCdStr, ref nmlPnpCcyCdStr, value); }
        }

        /// <summary>
        /// 币种的小数点格式
        /// </summary>
        public string CcyFormat
        {
            // Unlike most string fields here, ccyFormat has no initializer, so this returns null
            // until a format is assigned.
            get { return ccyFormat; }
            // Stores the decimal format text that bindings use when showing currency amounts.
            set { base.Set(() => CcyFormat, ref ccyFormat, value); }
        }


        /// <summary>
        /// 摊销指示列表
        /// </summary>
        public ObservableCollection<Param> AmrzIndLst
        {
            // The amortization indicator options that AmrzInd picks from.
            get { return amrzIndLst; }
            set { base.Set(() => AmrzIndLst, ref amrzIndLst, value); }
        }
        /// <summary>
        /// 摊销指示
        /// </summary>
        public Param AmrzInd
        {
            // The current indicator choice, which starts as an empty Param rather than null.
            get { return amrzInd; }
            set { base.Set(() => AmrzInd, ref amrzInd, value); }
        }


        /// <summary>
        /// 摊销表是否显示
        /// </summary>
        public bool IsShowAmrz
        {
            // A display flag for the amortization table. It starts false, so the table is hidden
            // until set.
            get { return isShowAmrz; }
            set { base.Set(() => IsShowAmrz, ref isShowAmrz, value); }
        }

        /// <summary>
        /// 正常交易
        /// 摊销方式代码
        /// </summary>
        public ObservableCollection<Param> AmrzTpCdLst
        {
            // The amortization method options that AmrzTpCd picks from.
            get { return amrzTpCdLst; }
            set { base.Set(() => AmrzTpCdLst, ref amrzTpCdLst, value); }
        }


        /// <summary>
        /// 正常交易
        /// 摊销方式代码
        /// </summary>
        public Param AmrzTpCd
        {
            // Returns the method choice that backs amrzTpCd.
            get { return amrzTpCd; }
            set { base.Set(() => AmrzTpCd, ref amrzTpCd, value); }
        }

        /// <summary>
        /// 摊销金额
        /// </summary>
        public string AmrzPnAmt
        {
            // The amortization amount text, starting as "". It sits beside AmrzPnpPctg, and each
            // has its own display flag.
            get { return amrzPnAmt; }
            set { base.Set(() => AmrzPnAmt, ref amrzPnAmt, value); }
        }

        /// <summary>
        /// 摊销金额是否显示
        /// </summary>
        public bool IsShowAmrzPnAmt
        {
            // Starts false, so the amount input is hidden by default.
            get { return isShowAmrzPnAmt; }
            set { base.Set(() => IsShowAmrzPnAmt, ref isShowAmrzPnAmt, value); }
        }

        /// <summary>
        /// 摊销百分比
        /// </summary>
        public string AmrzPnpPctg
        {
            // The percentage is kept as raw text, starting as "", with no range check in the
            // setter.
            get { return amrzPnpPctg; }
            set { base.Set(() => AmrzPnpPctg, ref amrzPnpPctg, value); }
        }
        /// <summary>
        /// 摊销百分比是否显示
        /// </summary>
        public bool IsShowAmrzPnpPctg
        {
            // Starts false, so the percentage input is hidden by default. Nothing in this code
            // forces it to be the opposite of IsShowAmrzPnAmt.
            get { return isShowAmrzPnpPctg; }
            set { base.Set(() => IsShowAmrzPnpPctg, ref isShowAmrzPnpPctg, value); }
        }


        /// <summary>
        /// 起息日
        /// 起息天数
        /// </summary>
        public string ValDtX
        {
            // The value-date offset as text, starting as "2W". It is read together with
            // ValDtXUnit, and setting it does not recompute ValDt.
            get { return valDtX; }
            set { base.Set(() => ValDtX, ref valDtX, value); }
        }

        /// <summary>
        /// 起息日单位列表
        /// </summary>
        public ObservableCollection<Param> DateUnitLst
        {
            // The unit options. ValDtXUnit selects from this list.
            get { return dateUnitLst; }
            set { base.Set(() => DateUnitLst, ref dateUnitLst, value); }
        }

        /// <summary>
        /// 起息日 单位
        /// </summary>
        public Param ValDtXUnit
        {
            // The unit selection for the value-date offset.
            get { return valDtXUnit; }
            set { base.Set(() => ValDtXUnit, ref valDtXUnit, value); }
        }


        /// <summary>
        /// 起息日
        /// 起息日期
        /// </summary>
        public DateTime ValDt
        {
            // Returns valDt, which is default(DateTime) until assigned.
            get { return valDt; }
            // Only this date is stored; ValDtX and ValDtXUnit keep their values.
            set { base.Set(() => ValDt, ref valDt, value); }
        }
        /// <summary>
        /// 到期日
        /// </summary>
        public string ExDatX
        {
            // The maturity offset text. It starts as "", unlike ValDtX's "2W" default.
            get { return exDatX; }
            set { base.Set(() => ExDatX, ref exDatX, value); }
        }

        /// <summary>
        /// The unit selection paired with ExDatX.
        /// </summary>
        public Param ExDatXUnit
        {
            // Returns the stored unit Param.
            get { return exDatXUnit; }
            // Stores the unit only; ExDat is not recomputed here.
            set { base.Set(() => ExDatXUnit, ref exDatXUnit, value); }
        }

        /// <summary>
        /// 到期日
        /// 到期日期
        /// </summary>
        public DateTime ExDat
        {
            // The maturity date, which is default(DateTime) until assigned.
            get { return exDat; }
            // Changing ExDat does not touch ExDatX or ExDatStart.
            set { base.Set(() => ExDat, ref exDat, value); }
        }


        /// <summary>
        /// A further DateTime beside ExDat that is exposed for binding; it is default(DateTime)
        /// until assigned.
        /// </summary>
        public DateTime ExDatStart
        {
            // Returns exDatStart unchanged.
            get { return exDatStart; }
            // Stored on its own; no check against ValDt or ExDat happens here.
            set { base.Set(() => ExDatStart, ref exDatStart, value); }
        }

        /// <summary>
        /// 利率届期类型代码列表
        /// </summary>
        public ObservableCollection<Param> StubLoCdLst
        {
            // The options that StubLoCd picks from.
            get { return stubLoCdLst; }
            set { base.Set(() => StubLoCdLst, ref stubLoCdLst, value); }
        }

        /// <summary>
        /// 利率届期类型代码
        /// </summary>
        public Param StubLoCd
        {
            // The current selection, starting as an empty Param.
            get { return stubLoCd; }
            set { base.Set(() => StubLoCd, ref stubLoCd, value); }
        }

        /// <summary>
        /// The enquiry method options, which back the FnMkTnEnqyMtdCd choice.
        /// </summary>
        public ObservableCollection<Param> FnMkTnEnqyMtdCdLst
        {
            // Returns the live option collection.
            get { return fnMkTnEnqyMtdCdLst; }
            // Replacing the list does not reset FnMkTnEnqyMtdCd, so the old selection may no
            // longer be one of the items.
            set { base.Set(() => FnMkTnEnqyMtdCdLst, ref fnMkTnEnqyMtdCdLst, value); }
        }

        /// <summary>
        /// 询价方式
        /// </summary>
        public Param FnMkTnEnqyMtdCd
        {
            // The chosen enquiry method.
            get { return fnMkTnEnqyMtdCd; }
            // Stores the choice through base.Set. IsEnquiry is a separate flag and is not changed
            // by this setter.
            set { base.Set(() => FnMkTnEnqyMtdCd, ref fnMkTnEnqyMtdCd, value); }
        }

        /// <summary>
        /// 外报汇率跨天处理方式列表
        /// </summary>
        public ObservableCollection<Param> FnMktClntEndTxnModCdLst
        {
            // The options for handling a quoted rate that crosses to another day.
            get { return fnMktClntEndTxnModCdLst; }
            set { base.Set(() => FnMktClntEndTxnModCdLst, ref fnMktClntEndTxnModCdLst, value); }
        }

        /// <summary>
        /// 外报汇率跨天处理方式
        /// </summary>
        public Param FnMktClntEndTxnModCd
        {
            // The current handling choice, starting as an empty Param.
            get { return fnMktClntEndTxnModCd; }
            set { base.Set(() => FnMktClntEndTxnModCd, ref fnMktClntEndTxnModCd, value); }
        }

        /// <summary>
        /// 是否询价
        /// </summary>
        public bool IsEnquiry
        {
            // A plain flag that starts false. It is kept separately from the enquiry method
            // selection.
            get { return isEnquiry; }
            set { base.Set(() => IsEnquiry, ref isEnquiry, value); }
        }

        /// <summary>
        /// An enable flag for the maturity-method choice. It starts false, so bound controls start
        /// disabled.
        /// </summary>
        public bool IsEnableFnMktClntEdEBADtMtdCd
        {
            // Returns the flag as stored.
            get { return isEnableFnMktClntEdEBADtMtdCd; }
            // The setter does not clear FnMktClntEdEBADtMtdCd when the flag turns false, so the
            // last choice stays in place.
            set { base.Set(() => IsEnableFnMktClntEdEBADtMtdCd, ref isEnableFnMktClntEdEBADtMtdCd, value); }
        }

        /// <summary>
        /// 外报汇率到期日方式列表
        /// </summary>
        public ObservableCollection<Param> FnMktClntEdEBADtMtdCdLst
        {
            // The options that FnMktClntEdEBADtMtdCd picks from.
            get { return fnMktClntEdEBADtMtdCdLst; }
            set { base.Set(() => FnMktClntEdEBADtMtdCdLst, ref fnMktClntEdEBADtMtdCdLst, value); }
        }
        /// <summary>
        /// 外报汇率到期日方式
        /// </summary>
        public Param FnMktClntEdEBADtMtdCd
        {
            // The chosen maturity method, starting as an empty Param.
            get { return fnMktClntEdEBADtMtdCd; }
            set { base.Set(() => FnMktClntEdEBADtMtdCd, ref fnMktClntEdEBADtMtdCd, value); }
        }
        /// <summary>
        /// 基础参考利率
        /// </summary>
        public string FixIR
        {
            // The base rate as text, starting as "". It is not parsed, so any numeric checks
            // happen elsewhere.
            get { return fixIR; }
            set { base.Set(() => FixIR, ref fixIR, value); }
        }

        /// <summary>
        /// 浮动日首都参考利率名称列表
        /// </summary>
        public ObservableCollection<Param> FtIRNmLst
        {
            // The reference rate name options that FtIRNm picks from.
            get { return ftIRNmLst; }
            set { base.Set(() => FtIRNmLst, ref ftIRNmLst, value); }
        }

        /// <summary>
        /// 浮动日首都参考利率名称
        /// </summary>
        public Param FtIRNm
        {
            // The chosen reference rate name, starting as an empty Param.
            get { return ftIRNm; }
            set { base.Set(() => FtIRNm, ref ftIRNm, value); }
        }

        /// <summary>
        /// 利差
        /// </summary>
        public string AcMns
        {
            // The spread as text, starting as "".
            get { return acMns; }
            set { base.Set(() => AcMns, ref acMns, value); }
        }

        /// <summary>
        /// 计息基准代码列表
        /// </summary>
        public ObservableCollection<Param> IntArRlCdLst
        {
            // The single option list shared by IntArRlCdLeft and IntArRlCdRight.
            get { return intArRlCdLst; }
            set { base.Set(() => IntArRlCdLst, ref intArRlCdLst, value); }
        }

        /// <summary>
        /// The left-leg interest basis pick, drawn from IntArRlCdLst.
        /// </summary>
        public Param IntArRlCdLeft
        {
            // Returns the left pick as stored.
            get { return intArRlCdLeft; }
            // Setting the left pick leaves IntArRlCdRight as it was.
            set { base.Set(() => IntArRlCdLeft, ref intArRlCdLeft, value); }
        }

        /// <summary>
        /// 计息基准代码
        /// </summary>
        public Param IntArRlCdRight
        {
            // Returns the right-leg basis pick.
            get { return intArRlCdRight; }
            // Stored independently of the left leg.
            set { base.Set(() => IntArRlCdRight, ref intArRlCdRight, value); }
        }

        /// <summary>
        /// 计息天数调整代码列表
        /// </summary>
        public ObservableCollection<Param> IntArDyExDyAdjInLst
        {
            // The single option list shared by both day-count adjustment picks.
            get { return intArDyExDyAdjInLst; }
            set { base.Set(() => IntArDyExDyAdjInLst, ref intArDyExDyAdjInLst, value); }
        }

        /// <summary>
        /// The left-leg day-count adjustment pick.
        /// </summary>
        public Param IntArDyExDyAdjInLeft
        {
            // Returns the left pick as stored.
            get { return intArDyExDyAdjInLeft; }
            // Stored without touching IntArDyExDyAdjInRight.
            set { base.Set(() => IntArDyExDyAdjInLeft, ref intArDyExDyAdjInLeft, value); }
        }
        /// <summary>
        /// 计息天数调整代码
        /// </summary>
        public Param IntArDyExDyAdjInRight
        {
            // Returns the right-leg adjustment pick.
            get { return intArDyExDyAdjInRight; }
            // Stored independently of the left leg.
            set { base.Set(() => IntArDyExDyAdjInRight, ref intArDyExDyAdjInRight, value); }
        }

        /// <summary>
        /// 计息方式列表
        /// </summary>
        public ObservableCollection<Param> IntClMtdCdLst
        {
            // The single option list shared by IntClMtdCdLeft and IntClMtdCdRight.
            get { return intClMtdCdLst; }
            set { base.Set(() => IntClMtdCdLst, ref intClMtdCdLst, value); }
        }

        /// <summary>
        /// The left-leg interest method pick.
        /// </summary>
        public Param IntClMtdCdLeft
        {
            // Returns the left pick as stored.
            get { return intClMtdCdLeft; }
            // Stored without touching IntClMtdCdRight.
            set { base.Set(() => IntClMtdCdLeft, ref intClMtdCdLeft, value); }
        }

        /// <summary>
        /// 计息方式
        /// </summary>
        public Param IntClMtdCdRight
        {
            // Returns the right-leg method pick.
            get { return intClMtdCdRight; }
            // Stored independently of the left leg.
            set { base.Set(() => IntClMtdCdRight, ref intClMtdCdRight, value); }
        }

        /// <summary>
        /// 重设频率代码列表
        /// </summary>
        public ObservableCollection<Param> RsetFrqCdLst
        {
            // The reset frequency options that RsetFrqCd picks from.
            get { return rsetFrqCdLst; }
            set { base.Set(() => RsetFrqCdLst, ref rsetFrqCdLst, value); }
        }

        /// <summary>
        /// 重设频率代码
        /// </summary>
        public Param RsetFrqCd
        {
            // The chosen reset frequency, starting as an empty Param.
            get { return rsetFrqCd; }
            set { base.Set(() => RsetFrqCd, ref rsetFrqCd, value); }
        }

        /// <summary>
        /// 重设延迟天数
        /// </summary>
        public string RsetDlayDys
        {
            // Unlike most text fields here, rsetDlayDys has no initializer, so this returns null
            // until set, not "".
            get { return rsetDlayDys; }
            // Any text is accepted; turning it into a day count is left to the caller.
            set { base.Set(() => RsetDlayDys, ref rsetDlayDys, value); }
        }

        /// <summary>
        /// 选中日历
        /// </summary>
        public ObservableCollection<object> SelFtIRDrvtWkCldIDLst
        {
            // The elements are typed as object, so readers must cast each item to its real type
            // before use.
            get { return selFtIRDrvtWkCldIDLst; }
            // Replacing the collection goes through base.Set, while adding to or removing from the
            // existing one raises ObservableCollection change events instead.
            set { base.Set(() => SelFtIRDrvtWkCldIDLst, ref selFtIRDrvtWkCldIDLst, value); }
        }
    }
}
