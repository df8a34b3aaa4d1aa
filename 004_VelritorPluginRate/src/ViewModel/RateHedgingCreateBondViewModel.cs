/*
 * Runs a modal dialog that adds a bond for rate hedging. A bond search control supplies the bond's
 * details, and this dialog holds the entered price and yield. The constructor sets the flow
 * identifiers, creates the biz objects and the search control, then calls InitData, which reads
 * the small-business flag from the first rate sign entry and seeds the search list. Submitting
 * checks the search control's rules and then the "submitRule" set from SetValidtionRule. It then
 * builds a RequestA0541K641 from the search control with maintenance code "01", sends it through
 * AddOrDeleteBondInfo, and sets DialogResult true. Closing sets DialogResult false.
 */
using Velritor.Frame.CommonControl;
using Velritor.Frame.ViewModel.CommonControl;
using Velritor.Plugin.Rate.Bll.Business;
using Velritor.Plugin.Rate.Model;
using Allemex.Common.Cache;
using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.View;
using Allemex.Common.Utils;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541K641;
using Allemex.Core.Ex;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using Allemex.Common.StaticData;
using System.Windows.Input;
using System.Windows;
using Allemex.Common.Env;
using Allemex.Core.Global;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.UIFrame.Flow;
using Allemex.Core.Extension;

namespace Velritor.Plugin.Rate.ViewModel
{
    /// <summary>
    /// 新增债券ViewModel
    /// </summary>
    public class RateHedgingCreateBondViewModel : BaseViewModel
    {
        ParamHandler handler = ParamHandler.Instance;



        /// <summary>
        /// Key for the rule set registered in SetValidtionRule and checked by Validate in
        /// SubmitAction; both places must use this same string or the submit rules never run.
        /// </summary>
        readonly string submitRule = "submitRule_rateHedgingCreateBond";

        /// <summary>
        /// 我方交易信息BIZ类
        /// </summary>
        RateTradeBiz RateTradeBiz;
        RateHedgingQueryInterbankBiz rateHedgingQueryInterbankBiz;
        /// <summary>
        /// 当前批量信息
        /// </summary>
        DateTime CurBusinessDate;


        /// <summary>
        /// 查询控件DataSource
        /// </summary>
        private BondSearchControlViewModel searchControlDataSource;
        public BondSearchControlViewModel SearchControlDataSource
        {
            get { return searchControlDataSource; }
            set { Set(() => SearchControlDataSource, ref searchControlDataSource, value); }
        }

        /// <summary>
        /// 债券代码
        /// </summary>
        private string bondCode;
        public string BondCode
        {
            get { return bondCode; }
            set { Set(() => BondCode, ref bondCode, value); }
        }

        /// <summary>
        /// 债券名称
        /// </summary>
        private string bondDisplay;
        public string BondDisplay
        {
            get { return bondDisplay; }
            set { Set(() => BondDisplay, ref bondDisplay, value); }
        }

        /// <summary>
        /// 市场代码
        /// </summary>
        private string mktCd;
        public string MktCd
        {
            get { return mktCd; }
            set { Set(() => MktCd, ref mktCd, value); }
        }

        /// <summary>
        /// 债券交易货币代码
        /// </summary>
        private string bondCcyCd;
        public string BondCcyCd
        {
            get { return bondCcyCd; }
            set { Set(() => BondCcyCd, ref bondCcyCd, value); }
        }

        /// <summary>
        /// 债券交易货币
        /// </summary>
        private string bondCcyDisplay;
        public string BondCcyDisplay
        {
            get { return bondCcyDisplay; }
            set { Set(() => BondCcyDisplay, ref bondCcyDisplay, value); }
        }

        /// <summary>
        /// 起息日
        /// </summary>
        private string valDt;
        public string ValDt
        {
            get { return valDt; }
            set { Set(() => ValDt, ref valDt, value); }
        }

        /// <summary>
        /// 到期日
        /// </summary>
        private string exDat;
        public string ExDat
        {
            get { return exDat; }
            set { Set(() => ExDat, ref exDat, value); }
        }

        /// <summary>
        /// 发行人
        /// </summary>
        private string issuInstNm;
        public string IssuInstNm
        {
            get { return issuInstNm; }
            set { Set(() => IssuInstNm, ref issuInstNm, value); }
        }
        /// <summary>
        /// 票面利率
        /// </summary>
        private string fcIntRt;
        public string FcIntRt
        {
            get { return fcIntRt; }
            set { Set(() => FcIntRt, ref fcIntRt, value); }
        }
        /// <summary>
        /// 债券信用级别
        /// </summary>
        private string bondRtgLvlCd;
        public string BondRtgLvlCd
        {
            get { return bondRtgLvlCd; }
            set { Set(() => BondRtgLvlCd, ref bondRtgLvlCd, value); }
        }

        /// <summary>
        /// 债券面值
        /// </summary>
        private string faceVal;
        public string FaceVal
        {
            get { return faceVal; }
            set { Set(() => FaceVal, ref faceVal, value); }
        }

        /// <summary>
        /// 行权日
        /// </summary>
        private string byDt;
        public string ByDt
        {
            get { return byDt; }
            set { Set(() => ByDt, ref byDt, value); }
        }

        /// <summary>
        /// 交易价格
        /// </summary>
        private string txnPrc;
        public string TxnPrc
        {
            get { return txnPrc; }
            set { Set(() => TxnPrc, ref txnPrc, value); }
        }

        /// <summary>
        /// 收益率
        /// </summary>
        private string yldRto;
        public string YldRto
        {
            get { return yldRto; }
            set { Set(() => YldRto, ref yldRto, value); }
        }

        /// <summary>
        /// 计息基础代码
        /// </summary>
        private string intArDyBssCd;
        public string IntArDyBssCd
        {
            get { return intArDyBssCd; }
            set { Set(() => IntArDyBssCd, ref intArDyBssCd, value); }
        }

        /// <summary>
        /// 付息方式代码
        /// </summary>
        private string intPymtMtdCd;
        public string IntPymtMtdCd
        {
            get { return intPymtMtdCd; }
            set { Set(() => IntPymtMtdCd, ref intPymtMtdCd, value); }
        }

        /// <summary>
        /// 付息日调整规则代码
        /// </summary>
        private string intPymtDayAdjRlCd;
        public string IntPymtDayAdjRlCd
        {
            get { return intPymtDayAdjRlCd; }
            set { Set(() => IntPymtDayAdjRlCd, ref intPymtDayAdjRlCd, value); }
        }

        /// <summary>
        /// 计息基础
        /// </summary>
        private string intArDyBss;
        public string IntArDyBss
        {
            get { return intArDyBss; }
            set { Set(() => IntArDyBss, ref intArDyBss, value); }
        }

        /// <summary>
        /// 付息方式
        /// </summary>
        private string blmbrgTheTFPaymentInt;
        public string BlmbrgTheTFPaymentInt
        {
            get { return blmbrgTheTFPaymentInt; }
            set { Set(() => BlmbrgTheTFPaymentInt, ref blmbrgTheTFPaymentInt, value); }
        }

        /// <summary>
        /// 利率交易信息（回显到录入界面）
        /// </summary>
        private RateTradeInfoModel curTradeInfo;
        /// <summary>
        /// Shows the rate trade info to the entry screen; nothing in this dialog assigns it.
        /// </summary>
        public RateTradeInfoModel CurTradeInfo
        {
            get { return curTradeInfo; }
            set { Set(() => CurTradeInfo, ref curTradeInfo, value); }
        }

        /// <summary>
        /// 是否为小微企业签约客户标识
        /// </summary>
        private bool isSmBsn;
        /// <summary>
        /// True only when the first rate sign entry's SmBsnInd is exactly "1"; any other value,
        /// including blank, gives false.
        /// </summary>
        public bool IsSmBsn
        {
            get { return isSmBsn; }
            set { Set(() => IsSmBsn, ref isSmBsn, value); }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public RateHedgingCreateBondViewModel()
        {
            // These identify the dialog to the base class's flow handling as the "AddBondInfo"
            // step of this flow type, so they are set before any other setup.
            FlowType = FlowType.UI_P8_030301_RateDeskPre;
            SubFlowType = "AddBondInfo";
            //创建我方交易BIZ类
            RateTradeBiz = new RateTradeBiz();
            //创建套保查询BIZ类
            rateHedgingQueryInterbankBiz = new RateHedgingQueryInterbankBiz();

            //如果查询控件实例为null，则新增查询控件实例
            if (SearchControlDataSource == null)
            {
                // The search control has to exist before InitData, which writes MaxRowCount and
                // ListItems on it.
                SearchControlDataSource = new BondSearchControlViewModel();
            }

            InitData();
        }

        /// <summary>
        /// 关闭命令
        /// </summary>
        public ICommand CloseCommand
        {
            get
            {
                // The RelayCommand is created on first read and then reused, so every binding gets
                // the same instance.
                return closeCommand ?? (closeCommand = new RelayCommand(OnCloseAction));
            }
        }
        ICommand closeCommand;

        /// <summary>
        /// 提交命令
        /// </summary>
        public ICommand SubmitCommand
        {
            get
            {
                return submitCommand ?? (submitCommand = new RelayCommand(SubmitAction));
            }
        }
        ICommand submitCommand;

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            // Reads element [0] directly, so an empty sign list makes the indexer throw, and
            // because the constructor calls this method, building the dialog then fails.
            IsSmBsn = SignCache.Instance.GetRtGrpInfo()[0].SmBsnInd == "1";
            SearchControlDataSource.MaxRowCount = 30;
            // At construction SearchText is usually blank, and then GetSameBusBondInfo returns an
            // empty list without calling the service.
            string bondCode = SearchControlDataSource.SearchText;
            SearchControlDataSource.ListItems = GetSameBusBondInfo(bondCode);
        }


        /// <summary>
        /// 关闭命令。
        /// </summary> 
        private void OnCloseAction()
        {
            Window.DialogResult = false;
        }

        /// <summary>
        /// 提交命令。
        /// </summary>
        private void SubmitAction()
        {
            try
            {
                // The search control's own rules run first; if the control is null this check is
                // skipped and only this dialog's rules apply.
                if (SearchControlDataSource != null && !SearchControlDataSource.SubmitValidtionRule())
                {
                    return;
                }
                // Runs only the rules in the submitRule set, so an empty or badly formatted price
                // or yield stops the submit here before any request is built.
                if (!Validate(submitRule))
                {
                    return;
                }
                //组装请求报文
                RequestA0541K641 request = SetQueryConditionK641("01");
                rateHedgingQueryInterbankBiz.AddOrDeleteBondInfo(request);
                // The success message and DialogResult true come only after the service call
                // returns without throwing, so a caller sees true only for a completed add.
                ConfirmMessageBox.Show("债券添加成功！");
                Window.DialogResult = true;
            }
            catch (Exception ex)
            {
                // Any exception from the checks, request building or the service call lands here,
                // and DialogResult is not set, so the dialog stays open for another try.
                ExManager.ProcessException(ex, "债券添加失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 查询同业机构下代发起交易给客户的所有债券信息
        /// </summary>
        private List<SearchListItem> GetSameBusBondInfo(string bondCode)
        {
            List<SearchListItem> items = new List<SearchListItem>();
            // A blank or whitespace code returns the empty list with no service call. The bondCode
            // argument only decides whether to query, and the query itself passes the BondCode
            // property with the fixed arguments 1 and 100. The response message is discarded.
            if(!string.IsNullOrWhiteSpace(bondCode))
            {
            ResponseMsgBodyComb messageComb = null;
            items = rateHedgingQueryInterbankBiz.GetSameBusBondInfo(BondCode, 1, 100, ref messageComb);
            }
            return items;
        }

        /// <summary>
        /// 组装请求报文
        /// </summary>
        /// <returns></returns>
        private RequestA0541K641 SetQueryConditionK641(string mntMnpltTpCd)
        {
            // Without a search control there are no bond fields to send, so null is returned.
            if (SearchControlDataSource == null)
            {
                return null;
            }
            var vm = SearchControlDataSource;
            // Strips both ASCII and full-width commas from the entered price and stores the result
            // on the search control, so "1,234.56" becomes "1234.56". This must run before
            // request.TxnPrc is read from vm below.
            SearchControlDataSource.TxnPrc = TxnPrc.Replace(",", string.Empty).Replace("，", string.Empty);
            // Copied to the search control so the yield conversion below reads the value entered
            // in this dialog.
            SearchControlDataSource.YldRto = YldRto;
            RequestA0541K641 request = new RequestA0541K641();
            request.BondCd = vm.BondCode;
            request.CstID = Environments.Instance.CurCompany.CompanyId;
            request.MktCd = vm.MktCd;
            request.BondCcyCd = vm.BondCcyCd;
            // Dates are re-shaped from the "yyyy/MM/dd" display form to the "yyyyMMdd" form placed
            // in the request.
            request.ValDt = vm.ValDt.ParseExactValueToStr("yyyy/MM/dd", "yyyyMMdd");
            request.ExDat = vm.ExDat.ParseExactValueToStr("yyyy/MM/dd", "yyyyMMdd");
            request.IssuInstNm = vm.IssuInstNm;
            if (!string.IsNullOrWhiteSpace(vm.FcIntRt))
            {
                // The coupon rate loses its percent sign, so "3.25%" is sent as "3.25"; a blank
                // rate leaves the request field unset.
                request.FcIntRt = vm.FcIntRt.Replace("%", string.Empty);
            }
            request.BondRtgLvlCd = vm.BondRtgLvlCd;
            request.FaceVal = vm.FaceVal;
            // ByDt is formatted with ToString("yyyyMMdd") rather than parsed from a string like
            // the two dates above.
            request.ByDt = vm.ByDt.ToString("yyyyMMdd");
            request.TxnPrc = vm.TxnPrc;
            if (!string.IsNullOrWhiteSpace(vm.YldRto))
            {
                // The entered percent is divided by 100, so "2.5" is sent as "0.025".
                // Object2Decimal is given decimal.Zero as its fallback value.
                request.YldRto = ((vm.YldRto.Object2Decimal(decimal.Zero)) / 100).ToString();
            }
            request.IntArDyBssCd = vm.IntArDyBssCd;
            request.IntPymtMtdCd = vm.IntPymtMtdCd;
            request.IntPymtDayAdjRlCd = vm.IntPymtDayAdjRlCd;
            // IntArDyBss and BlmbrgTheTFPaymentInt are filled from the code fields IntArDyBssCd
            // and IntPymtMtdCd, not from this dialog's display properties.
            request.IntArDyBss = vm.IntArDyBssCd;
            request.BlmbrgTheTFPaymentInt = vm.IntPymtMtdCd;
            request.FnMktIntRtTpCd = vm.FnMktIntRtTpCd;
            request.YrIntPymtCnt = vm.YrIntPymtCnt;
            request.FnMkImtShrtNm = vm.FnMkImtShrtNm;
            request.MntMnpltTpCd = mntMnpltTpCd;
            return request;
        }

        /// <summary>
        /// 建立业务规则
        /// </summary>
        protected override void SetValidtionRule()
        {
            // Each When gives the failing condition and WithMessge gives the text shown for it.
            // Validate(submitRule) in SubmitAction evaluates these rules.
            RuleSet(submitRule, () =>
            {
                RuleFor(() => TxnPrc)
                    .When(() => string.IsNullOrWhiteSpace(TxnPrc))
                    .WithMessge("金额不能为空");
                // The format check applies only to a non-blank price and strips commas the same
                // way as SetQueryConditionK641, so the string checked is the string sent.
                RuleFor(() => TxnPrc)
                    .When(() => !string.IsNullOrWhiteSpace(TxnPrc) && !VerificationUtils.IsPurchasePrice(TxnPrc.Replace(",", string.Empty).Replace("，", string.Empty)))
                    .WithMessge("金额格式错误");
                RuleFor(() => YldRto)
                  .When(() => string.IsNullOrWhiteSpace(YldRto))
                  .WithMessge("收益率不能为空");
                // The yield format check carries no blank guard, so it is evaluated even when the
                // empty-yield rule above already applies.
                RuleFor(() => YldRto)
                   .When(() => !VerificationUtils.IsYldRto(YldRto))
                   .WithMessge("收益率格式错误");
            });
        }
    }
}
