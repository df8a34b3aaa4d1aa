/*
 * Pages through the current company's enterprise hedging records and lets the user open a loan
 * detail dialog or start a new rate trade for the selected row. Loading happens in ViewLoaded
 * rather than the constructor, after a check that the rate sign cache has a first entry with a
 * non-blank SmBsnInd. After that, each change of CurrentPageSize reloads through
 * PropertyChangedEx. Starting a trade fetches the selected loan's details, applies the currency,
 * status and balance checks, then sends a PanelMsgDefinition for FlowType RateNewTrade over the
 * messenger.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Rate.Bll.Business;
using Velritor.Plugin.Rate.Model;
using Velritor.Plugin.Rate.View;
using Allemex.Common.Cache;
using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.Env;
using Allemex.Communication.Msg;
using Allemex.Core.Ex;
using Allemex.Core.Global;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Allemex.Common.Utils;
using System.Windows;
using System.Windows.Controls;
using Allemex.Common.StaticData;
using Allemex.Communication.VO.P8.A0541K643;
using Allemex.Core.Extension;
using Allemex.Common.UIFrame.Flow;


namespace Velritor.Plugin.Rate.ViewModel
{
    /// <summary>
    /// 贷款查询ViewModel
    /// </summary>
    public class RateHedgingQueryEnterpriseViewModel : BasePanelItemViewModel
    {
        /// <summary>
        /// 参数处理类
        /// </summary>
        ParamHandler handler = ParamHandler.Instance;

        /// <summary>
        /// 我方交易信息Biz类
        /// </summary>
        RateTradeBiz RateTradeBiz;
        /// <summary>
        /// 我方交易查询Biz类
        /// </summary>
        RateQueryBiz rateQueryBiz;
        /// <summary>
        /// 套保信息（接口）Biz类
        /// </summary>
        RateHedgingQueryInterbankBiz rateHedgingQueryInterbankBiz;

        /// <summary>
        /// 每页大小
        /// </summary>
        int perPageSize = 20;

        /// <summary>
        /// 当前批量信息
        /// </summary>
        DateTime CurBusinessDate;



        /// <summary>
        /// 列表数据绑定
        /// </summary>
        private ObservableCollection<RateHedgingQueryEnterpriseModel> listItems = new ObservableCollection<RateHedgingQueryEnterpriseModel>();
        /// <summary>
        /// InitData assigns a new collection when rows arrive rather than adding to the old one, so
        /// bindings follow the instance raised through Set.
        /// </summary>
        public ObservableCollection<RateHedgingQueryEnterpriseModel> ListItems
        {
            get { return listItems; }
            set { Set(() => ListItems, ref listItems, value); }
        }

        /// <summary>
        /// 当前选中项
        /// </summary>
        public RateHedgingQueryEnterpriseModel selectItem;
        /// <summary>
        /// Setting this also marks the new item's CheckedStatus true through PropertyChangedEx;
        /// nothing in this class sets it back to false.
        /// </summary>
        public RateHedgingQueryEnterpriseModel SelectItem
        {
            get { return selectItem; }
            set { Set(() => SelectItem, ref selectItem, value); }
        }

        /// <summary>
        /// 发起交易命令
        /// </summary>
        public ICommand CreateTradeCommand
        {
            get
            {
                // Created on first read and reused, so the bound button always calls the same
                // handler.
                return createTradeCommand ?? (createTradeCommand = new RelayCommand(OnCreateTradeAction));
            }
        }
        ICommand createTradeCommand;

        /// <summary>
        /// 详情命令
        /// </summary>
        public ICommand DetailsCommand
        {
            get
            {
                return detailsCommand ?? (detailsCommand = new RelayCommand(OnDetailsAction));
            }
        }
        ICommand detailsCommand;

        /// <summary>
        /// 发起交易按钮触发
        /// </summary>
        private void OnCreateTradeAction()
        {
            try
            {
                if (SelectItem == null)
                {
                    ConfirmMessageBox.Show("请选择一条信息！");
                    return;
                }
                // GetCurTradeInfo shows its own messages for every rejected case, so this handler
                // only guards the empty selection and exceptions.
                GetCurTradeInfo();
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "发起交易失败失败", new ExceptonMessageWindow());
            }
        }
        /// <summary>
        /// 详情按钮触发
        /// </summary>
        private void OnDetailsAction()
        {
            try
            {
                if (SelectItem == null)
                {
                    ConfirmMessageBox.Show("请选择一条信息！");
                    return;
                }
                RateHedgingLoanDetailsWindow win = new RateHedgingLoanDetailsWindow();
                // The detail view model gets only the selected row's CtrId and loads the rest
                // itself; ShowDialog blocks until the window closes.
                win.DataContext = new RateHedgingLoanDetailsViewModel(SelectItem.CtrId);
                win.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                win.ShowDialog();
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "贷款详情打开失败", new ExceptonMessageWindow());
            }
        }
        /// <summary>
        /// 列表数据无数据时提示
        /// </summary>
        private bool isListNodata;
        public bool IsListNodata
        {
            get { return isListNodata; }
            set { Set(() => IsListNodata, ref isListNodata, value); }
        }

        /// <summary>
        /// 利率交易信息（回显到录入界面）
        /// </summary>
        private RateTradeInfoModel curTradeInfo;
        public RateTradeInfoModel CurTradeInfo
        {
            get { return curTradeInfo; }
            set { Set(() => CurTradeInfo, ref curTradeInfo, value); }
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        public RateHedgingQueryEnterpriseViewModel()
        {
            RateTradeBiz = new RateTradeBiz();
            rateQueryBiz = new RateQueryBiz();
            rateHedgingQueryInterbankBiz = new RateHedgingQueryInterbankBiz();
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            try
            {
                // The old rows are cleared first, so an empty result leaves the list empty, and a
                // thrown call also leaves it cleared.
                ListItems.Clear();
                ResponseMsgBodyComb message = null;
                // Passes CurrentPageSize as the page argument and perPageSize (20) as the row
                // count; message is filled by reference and read by SetPageInfo.
                List<RateHedgingQueryEnterpriseModel> temp = rateQueryBiz.SeachEnterpriseHedgingInterbankInfo(Environments.Instance.CurCompany.CompanyId, CurrentPageSize, perPageSize, ref message);

                SetPageInfo(message);
                if (temp != null && temp.Count() > 0)
                {
                    ListItems = new ObservableCollection<RateHedgingQueryEnterpriseModel>(temp);
                }
                // True when no rows are shown, including after an empty result, so the view can
                // show its no-data prompt.
                IsListNodata = !(ListItems != null && ListItems.Count > 0);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "套保表查询失败", new ExceptonMessageWindow());
            }
        }
        //装饰类重写父类设置页码的方法，填充查询条件
        protected override void PropertyChangedEx(string propertyName)
        {
            // Matches property names as literal strings, so renaming CurrentPageSize or SelectItem
            // without changing these strings stops the reload and the check marking.
            if ("CurrentPageSize" == propertyName)
            {
                InitData();
            }
            if ("SelectItem" == propertyName)
            {
                if (this.SelectItem != null)
                {
                    this.SelectItem.CheckedStatus = true;
                }
            }
        }

        /// <summary>
        /// 加载页面数据
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            SafeLoadOperation(() =>
            {
                // Without an environment or current user the sign checks are skipped and InitData
                // still runs. A sign list that is null, empty or has a blank first SmBsnInd shows
                // a message and loads nothing.
                if (Environments.Instance != null && Environments.Instance.CurUser != null)
                {
                    if (SignCache.Instance.GetRtGrpInfo() != null && SignCache.Instance.GetRtGrpInfo().Count > 0)
                    {
                        if (string.IsNullOrWhiteSpace(SignCache.Instance.GetRtGrpInfo().FirstOrDefault().SmBsnInd))
                        {
                            ConfirmMessageBox.Show("未获取到利率签约信息！");
                            return;
                        }

                    }
                    else
                    {
                        ConfirmMessageBox.Show("未获取到利率签约信息！");
                        return;
                    }
                }
                InitData();
            });
            //空白区域的数据加载在此处理
            //如果在构造函数中数据初始化，初始化顺序将会发生变化，listbox第一行数据将数据显示不出来。
        }

        /// <summary>
        /// 封装跳转界面的数据
        /// </summary>
        private void GetCurTradeInfo()
        {
            string loanStatus = "";
            // The loan status comes back through the ref argument, and the details object becomes
            // CurTradeInfo for the checks below.
            CurTradeInfo = rateHedgingQueryInterbankBiz.GetLoanDetailsInfo(SelectItem.CtrId, ref loanStatus);
            // This currency and rate-type pair is refused with the SARON message before any status
            // or balance check.
            if (CurTradeInfo.NmlPnpCcyCd == "756" && CurTradeInfo.RateTypeCode == "1300023")
            {
                ConfirmMessageBox.Show("客户端暂不支持SARON智能套保交易，请联系客户经理");
                return;
            }
            // Statuses "300" and "316" skip this check. For any other status a positive balance is
            // refused, and the message names the status looked up under parameter id "120329".
            if (loanStatus != "300" && loanStatus != "316")
            {
                if (CurTradeInfo.BOPNmlPnAmt != null && CurTradeInfo.BOPNmlPnAmt > decimal.Zero)
                {
                    ConfirmMessageBox.Show(string.Format("当前贷款状态为{0}，不能发起套保交易", handler.GetParamNmBySrcEntIdAndVal("120329", loanStatus)));
                    return;
                }
            }

            // A null balance converts to zero here, so the trade is refused. For example, a null
            // balance gives 0, and the message shows an empty balance because null + string.Empty
            // is "".
            if (Allemex.Core.Extension.DataConvert.Object2Decimal(CurTradeInfo.BOPNmlPnAmt,decimal.Zero)  <= decimal.Zero)
            {
                ConfirmMessageBox.Show(string.Format("当前贷款余额为{0}，不能发起套保交易", CurTradeInfo.BOPNmlPnAmt + string.Empty));
                return;
            }

            // OriginalData hands the fetched CurTradeInfo to the panel that opens for
            // RateNewTrade, and the message goes out on the application's PanelMsgToken.
            PanelMsgDefinition msgDefinition = new PanelMsgDefinition() { FlowType = FlowType.RateNewTrade, ChnNm = "发起交易", EngNm = "RateNewTrade", OriginalData = CurTradeInfo };
            MessengerInstance.Send<PanelMsgDefinition>(msgDefinition, ApplicationContext.Instance.PanelMsgToken);
        }
    }
}
