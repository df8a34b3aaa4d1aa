/*
 * A WPF panel view model that lists the current company's swap trading applications in pages and
 * starts order-making for one chosen application. ViewLoaded fills the filter dropdowns from
 * parameter tables, then loads currency pairs and the first page of applications on a background
 * task. The query button, paging and a confirmed application dialog all call Refresh, which clears
 * the selection and the list and reruns QuerySwapApply. The maker command queries the selected
 * application again and sends a panel message only if its status is still "014008".
 * MakerBtnEnabled follows that same status code through PropertyChangedEx.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.ForeignHelper;
using Velritor.Plugin.Foreign.ViewModel;
using Allemex.Common.Cache;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0551E565;
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Core.Ex;
using Allemex.Core.Global;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using StringResources = Velritor.Plugin.Foreign;
using Velritor.Plugin.Foreign.Model;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// Holds the business-service objects and the term dropdown list. Each instance builds its own
    /// service objects through the field initializers below, so two panels never share one.
    /// </summary>
    public class SwapTradingBaseViewModel : BasePanelItemViewModel
    {
        public enum TxnEnum
        {
            All = 0,
            NrEndTxn = 1,
            DstlTxn = 2
        }

        protected StringResources.Bll.Service.ISwapTradingBllService swapTradingBllService = new StringResources.Bll.Service.SwapTradingBllService();
        protected StringResources.Bll.Service.IForeignExChangeBllService foreignExChangeBllService = new StringResources.Bll.Service.ForeignExChangeBllService();
        protected StringResources.Bll.Service.IQuickLockPriceBllService quickLockPriceBllService = new StringResources.Bll.Service.QuickLockPriceBllService();

        private ObservableCollection<Param> txnDdlnDataSource = new ObservableCollection<Param>();
        /// <summary>
        /// Filled in ViewLoaded from the term parameters that ForeignHelper returns.
        /// </summary>
        public ObservableCollection<Param> TxnDdlnDataSource
        {
            get
            {
                return txnDdlnDataSource;
            }
            set
            {
                // MvvmLight's Set stores the value and raises PropertyChanged only when the new
                // value differs from the old one.
                Set(() => TxnDdlnDataSource, ref txnDdlnDataSource, value);
            }
        }

        public SwapTradingBaseViewModel()
        {
        }
    }

    /// <summary>
    /// 掉期交易申请观察者
    /// </summary>
    public class SwapTradingApplicationViewModel : SwapTradingBaseViewModel
    {
        public SwapTradingApplicationViewModel()
        {
        }

        /// <summary>
        /// The default range runs from one year before load time to load time. Only the yyyyMMdd
        /// part is sent, so the time of day is dropped.
        /// </summary>
        private DateTime? txnDtStrt = DateTime.Now.AddYears(-1);
        public DateTime? TxnDtStrt
        {
            get
            {
                return txnDtStrt;
            }
            set
            {
                Set(() => TxnDtStrt, ref txnDtStrt, value);
            }
        }

        private DateTime? txnDtEnd = DateTime.Now;
        public DateTime? TxnDtEnd
        {
            get
            {
                return txnDtEnd;
            }
            set
            {
                Set(() => TxnDtEnd, ref txnDtEnd, value);
            }
        }

        /// <summary>
        /// 客户法人挂单审批状态选择值
        /// </summary>
        private string frCltFxTnArAdtStCd;
        /// <summary>
        /// Sent unchanged as the status filter in QuerySwapApply.
        /// </summary>
        public string FrCltFxTnArAdtStCd
        {
            get
            {
                return frCltFxTnArAdtStCd;
            }
            set
            {
                Set(() => FrCltFxTnArAdtStCd, ref frCltFxTnArAdtStCd, value);
            }
        }

        /// <summary>
        /// 货币对选择值
        /// </summary>
        private CCYPAIRVo ccyPair;
        /// <summary>
        /// Only the pair's CcyPairEngShtNm goes into the request, so pairs with the same short name
        /// filter the same way. With no selection the field is sent as null.
        /// </summary>
        public CCYPAIRVo CcyPair
        {
            get
            {
                return ccyPair;
            }
            set
            {
                Set(() => CcyPair, ref ccyPair, value);
            }
        }

        /// <summary>
        /// 市场交易方向
        /// 01	外币买、人民币卖
        /// 02	外币卖、人民币买
        /// </summary>
        private string fnMkTnDrcCd;
        /// <summary>
        /// The dropdown for this value offers only codes 01 and 02, because ViewLoaded filters it
        /// that way.
        /// </summary>
        public string FnMkTnDrcCd
        {
            get
            {
                return fnMkTnDrcCd;
            }
            set
            {
                Set(() => FnMkTnDrcCd, ref fnMkTnDrcCd, value);
            }
        }

        /// <summary>
        /// 客户外币交易申请单据编号
        /// </summary>
        private string frCltFxTnAplyID;
        public string FrCltFxTnAplyID
        {
            get
            {
                return frCltFxTnAplyID;
            }
            set
            {
                Set(() => FrCltFxTnAplyID, ref frCltFxTnAplyID, value);
            }
        }

        /// <summary>
        /// Loaded in ViewLoaded from parameter entity "709601".
        /// </summary>
        private ObservableCollection<Param> frCltFxTnArAdtStDataSource = new ObservableCollection<Param>();
        public ObservableCollection<Param> FrCltFxTnArAdtStDataSource
        {
            get
            {
                return frCltFxTnArAdtStDataSource;
            }
            set
            {
                Set(() => FrCltFxTnArAdtStDataSource, ref frCltFxTnArAdtStDataSource, value);
            }
        }

        /// <summary>
        /// Filled by LoadCcyInfo on a background thread. The same collection instance is also
        /// handed to the application dialog.
        /// </summary>
        private ObservableCollection<CCYPAIRVo> ccyPairsDataSource = new ObservableCollection<CCYPAIRVo>();
        public ObservableCollection<CCYPAIRVo> CcyPairsDataSource
        {
            get
            {
                return ccyPairsDataSource;
            }
            set
            {
                Set(() => CcyPairsDataSource, ref ccyPairsDataSource, value);
            }
        }

        private ObservableCollection<Param> ccy1DirectionDataSource = new ObservableCollection<Param>();
        public ObservableCollection<Param> Ccy1DirectionDataSource
        {
            get
            {
                return ccy1DirectionDataSource;
            }
            set
            {
                Set(() => Ccy1DirectionDataSource, ref ccy1DirectionDataSource, value);
            }
        }

        /// <summary>
        /// Replaced by a new collection on each successful query. Refresh sets it to null first, so
        /// a query that returns nothing leaves it null.
        /// </summary>
        private ObservableCollection<FxTnClTxnAplyMgtVO> applicationDataSource = new ObservableCollection<FxTnClTxnAplyMgtVO>();
        public ObservableCollection<FxTnClTxnAplyMgtVO> ApplicationDataSource
        {
            get
            {
                return applicationDataSource;
            }
            set
            {
                Set(() => ApplicationDataSource, ref applicationDataSource, value);
            }
        }

        private FxTnClTxnAplyMgtVO selectedApplicationItem;
        public FxTnClTxnAplyMgtVO SelectedApplicationItem
        {
            get
            {
                return selectedApplicationItem;
            }
            set
            {
                Set(() => SelectedApplicationItem, ref selectedApplicationItem, value);
            }
        }

        /// <summary>
        /// Bound to the maker button. Its value is recomputed in PropertyChangedEx, not set by the
        /// commands.
        /// </summary>
        private bool makerBtnEnabled;
        public bool MakerBtnEnabled
        {
            get
            {
                return makerBtnEnabled;
            }
            set
            {
                Set(() => MakerBtnEnabled, ref makerBtnEnabled, value);
            }
        }

        /// <summary>
        /// Rows requested per page. It is passed to every QueryA0551E565 call next to the page
        /// argument.
        /// </summary>
        private readonly int perPageSize = 25;

        private ICommand queryCommand;
        private ICommand applicationCommand;
        private ICommand makerCommand;

        /// <summary>
        /// Each command is created on first access and then reused from the field.
        /// </summary>
        public ICommand QueryCommand
        {
            get
            {
                return queryCommand ?? (queryCommand = new RelayCommand(OnQueryAction));
            }
        }

        public ICommand ApplicationCommand
        {
            get
            {
                return applicationCommand ?? (applicationCommand = new RelayCommand(OnApplicationAction));
            }
        }

        /// <summary>
        /// 制单命令
        /// </summary>
        public ICommand MakerCommand
        {
            get
            {
                return makerCommand ?? (makerCommand = new RelayCommand(OnMakerAction));
            }
        }

        protected override void PropertyChangedEx(string propertyName)
        {
            base.PropertyChangedEx(propertyName);
            switch (propertyName)
            {
                case "SelectedApplicationItem":
                case "ApplicationDataSource":
                    // Example: a selected row with status "014008" gives true, while a null
                    // selection or any other code gives false. Refresh clears the selection before
                    // it reloads, so the button turns off during every reload.
                    MakerBtnEnabled = SelectedApplicationItem != null && SelectedApplicationItem.FrCltFxTnArAdtStCd == "014008";
                    break;
            }
        }

        /// <summary>
        /// 面板数据加载
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            try
            {
                // The statement order only affects the UI-thread setup, because all dropdown
                // sources are set before the background load starts.
                FrCltFxTnArAdtStDataSource = new ObservableCollection<Param>(ParamHandler.Instance.GetParamBySrcEntId("709601"));
                var txnDdln = ForeignHelper.ForeignHelper.Instance.GetTODTo1YTermParams();
                TxnDdlnDataSource = new ObservableCollection<Param>(txnDdln);

                // If the lookup returns null, the null-conditional Where also yields null, and
                // that null is passed on to ToObservableCollectionWithClone.
                var dataSource = ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyFnMkTnDrcCd)?.Where(x => x.ParVal == "01" || x.ParVal == "02");
                Ccy1DirectionDataSource = ParamHelper.ToObservableCollectionWithClone(dataSource, true);

                // IsBusy is raised before the task starts. LoadCcyInfo and QuerySwapApply then run
                // one after the other on a pool thread, so the pairs are loaded before the first
                // page. Both methods catch their own exceptions, so the reset of IsBusy is still
                // reached.
                IsBusy = true;
                Task.Run(() =>
                {
                    LoadCcyInfo();
                    QuerySwapApply(CurrentPageSize);
                    IsBusy = false;
                });
            }
            catch (Exception ex)
            {
                // This catch only covers the synchronous setup. Failures on the background task
                // are reported inside LoadCcyInfo and QuerySwapApply.
                ExManager.ProcessException(ex, "初始化数据失败", new ExceptonMessageWindow());
            }
        }


        /// <summary>
        /// 加载货币对信息
        /// </summary>
        private void LoadCcyInfo()
        {
            try
            {
                var ccyPairs = PairCache.Instance.GetListCCYPAIR("", "", "");
                // Keeps pairs whose product type is one of the two codes also sent as PdID in the
                // application query, and whose price mode is 01 or 06.
                var source = ccyPairs?.Where(x => (x.FnMkTnTpCd == "00001003" || x.FnMkTnTpCd == "00001004")
                    && (x.FXPrcDetrModCd == "01" || x.FXPrcDetrModCd == "06")).ToList();
                if (source != null)
                    CcyPairsDataSource = new ObservableCollection<CCYPAIRVo>(source.GroupBy(x => x.CcyPairEngShtNm).Select(x => x.FirstOrDefault()).OrderBy(x => x.CcyPairEngShtNm));
            }
            catch (Exception ex)
            {
                // This runs off the UI thread, so the error window is opened through the
                // dispatcher.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    ExManager.ProcessException(ex, "查询货币对失败", new ExceptonMessageWindow());
                });
            }
        }

        private void OnQueryAction()
        {
            SafeLoadOperation(() =>
            {
                // New filter criteria always start from the first page, so a search never lands on
                // a page beyond the new result count.
                if (CurrentPageSize != 1)
                    CurrentPageSize = 1;
            });
            Refresh();
        }

        protected override void OnCurrentPageAction(int currentPage)
        {
            // The base class records the new page first, and Refresh then queries with the updated
            // CurrentPageSize.
            base.OnCurrentPageAction(currentPage);
            Refresh();
        }

        private void Refresh()
        {
            SafeLoadOperation(() =>
            {
                // Clearing the selection first keeps MakerBtnEnabled false and stops the maker
                // command from acting on a row that is about to disappear.
                SelectedApplicationItem = null;
            });

            ApplicationDataSource = null;
            IsNodata = false;
            // IsNodata is reset here and only set again by QuerySwapApply when nothing comes back
            // or the query fails.
            IsBusy = true;

            // The query runs through a task from TaskQueryFactory, and IsBusy is cleared when
            // QuerySwapApply returns, whether it succeeded or failed.
            TaskQueryFactory.Instance.CreateTask().QueryAction(() =>
            {
                QuerySwapApply(CurrentPageSize);
                IsBusy = false;
            });
        }

        /// <summary>
        /// 查询掉期申请
        /// </summary>
        private void QuerySwapApply(int pageSize)
        {
            try
            {
                // If either date has been cleared, .Value throws. The catch below then shows the
                // failure and sets IsNodata. CstID is null when no current company is set.
                RequestA0551E565 request = new RequestA0551E565()
                {
                    PdID = "00001003,00001004",
                    TxnPpsCd = "29",
                    TxnDtStrt = TxnDtStrt.Value.ToString("yyyyMMdd"),
                    TxnDtEnd = TxnDtEnd.Value.ToString("yyyyMMdd"),
                    FrCltFxTnArAdtStCd = FrCltFxTnArAdtStCd,
                    CcyPairEngShtNm = CcyPair?.CcyPairEngShtNm,
                    FnMkTnDrcCd = FnMkTnDrcCd,
                    FrCltFxTnAplyID = FrCltFxTnAplyID,
                    CstID = Environments.Instance.CurCompany?.CompanyId
                };

                ResponseMsgBodyComb pageParam = null;
                // The service fills pageParam through the ref argument, and SetPageInfo uses it to
                // update paging. CurrentPageSize is passed as the first paging argument, with 25
                // rows per page.
                var list = swapTradingBllService.QueryA0551E565(request, pageSize, perPageSize, ref pageParam);
                SetPageInfo(pageParam);
                // A null or empty result only sets IsNodata. On the first load this leaves the
                // initial empty collection in place, and after Refresh it leaves null.
                if (list != null && list.Count > 0)
                {
                    ApplicationDataSource = new ObservableCollection<FxTnClTxnAplyMgtVO>(list);
                }
                else
                    IsNodata = true;
            }
            catch (Exception ex)
            {
                // IsNodata and the error window are both set on the UI thread because this method
                // runs on background tasks.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    IsNodata = true;
                    ExManager.ProcessException(ex, "掉期申请查询失败", new ExceptonMessageWindow());
                });

            }
        }

        private void OnApplicationAction()
        {
            // The dialog gets the panel's own pair collection, so it needs no second load.
            var windowView = new View.SwapTradingApplicationWindow();
            SwapTradingApplicationWindowViewModel viewmodel = new SwapTradingApplicationWindowViewModel();
            viewmodel.CcyPairsDataSource = CcyPairsDataSource;
            windowView.DataContext = viewmodel;
            // A cancelled dialog leaves the list unchanged. A true result returns to page 1 and
            // reloads, so the new application can appear.
            if (windowView.ShowDialog() == true)
            {
                CurrentPageSize = 1;
                Refresh();
            }
        }

        /// <summary>
        /// 制单操作
        /// </summary>
        private async void OnMakerAction()
        {
            // The approval status shown in the grid may be stale, so the application is queried
            // again by its number before an order is created; the order is opened only when
            // exactly one record comes back and its status code is still "014008".
            try
            {
                this.IsBusy = true;

                // Only the fixed product and purpose codes and the application number are sent.
                // Dates, company and the other filters are left unset, so the lookup depends on
                // the number alone.
                RequestA0551E565 request = new RequestA0551E565()
                {
                    PdID = "00001003,00001004",
                    TxnPpsCd = "29",
                    FrCltFxTnAplyID = SelectedApplicationItem?.FrCltFxTnAplyID,
                };

                ResponseMsgBodyComb pageParam = null;
                List<FxTnClTxnAplyMgtVO> list = null;
                // The service call runs on a pool thread, and the await brings execution back to
                // the caller's context before list is read.
                await Task.Run(() =>
                {
                    try
                    {
                        list = swapTradingBllService.QueryA0551E565(request, 1, perPageSize, ref pageParam);
                    }
                    catch (Exception ex)
                    {
                        // The inner catch reports the error but leaves list null, so the else
                        // branch below also shows its message box.
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            ExManager.ProcessException(ex, "掉期申请查询失败", new ExceptonMessageWindow());
                        });
                    }
                });

                // Zero, several or differently-coded results all fall into the else branch, and
                // only a single still-pending record is passed on.
                if (list != null && list.Count == 1 && list[0].FrCltFxTnArAdtStCd == "014008")
                {
                    PanelMsgDefinition msg = new PanelMsgDefinition()
                    {
                        FlowType = FlowType.SwapTradingDocument,
                        ChnNm = "掉期制单",
                        EngNm = "SwapTradingDocument",
                        OriginalData = list[0]
                    };
                    // Recipients registered with PanelMsgToken get the fetched record as
                    // OriginalData.
                    MessengerInstance.Send<PanelMsgDefinition>(msg, ApplicationContext.Instance.PanelMsgToken);
                }
                else
                {
                    ConfirmMessageBox.Show(string.Format("掉期申请记录[{0}]查询失败", SelectedApplicationItem?.FrCltFxTnAplyID));
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "掉期制单失败", new ExceptonMessageWindow());
            }
            finally
            {
                // Runs on every path, including the message-box path, so the panel never stays
                // busy.
                IsBusy = false;
            }
        }
    }
}
