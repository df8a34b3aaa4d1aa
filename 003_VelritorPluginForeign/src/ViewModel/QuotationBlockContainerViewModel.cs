/*
 * Manages one quotation-block slot for either the overview screen (QBType "1") or the quick
 * lock-price screen (QBType "0"), holding a single QuotationBlockControl whose
 * QuotationBlockViewModel does the per-block work. A slot either starts empty or is built from an
 * existing entity. It is filled through AddNewCommand or, on the overview screen, through
 * RefreshViewEntity2Ctrl. New overview blocks are first registered through the A0551EA17 add
 * service, which must answer RqsMsgIDNo "1" before the control is built. Child block events are
 * re-raised as container events, and ViewUnLoaded or UnLoaded must be called to unhook the child.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Velritor.Frame;
using Velritor.Frame.CommonControl;
using Velritor.Frame.Helper;
using Velritor.Plugin.Foreign.Bll.Service;
using Velritor.Plugin.Foreign.Model;
using Velritor.Plugin.Foreign.View;
using Allemex.Common.Cache;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.View;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0551EA17;
using Allemex.Communication.VO.P8.A0551EA19;
using Allemex.Communication.VO.P8.A0551EA20;
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Core.Ex;
using GalaSoft.MvvmLight.Command;
using Param = Allemex.Communication.VO.P1.P1030C005.Param;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// 报价块容器基类
    /// </summary>
    public class QuotationBlockContainerViewModel : BaseViewModel
    {
        /// <summary>
        /// 概览界面 行情组别
        /// </summary>
        public string GroupId;

        /// <summary>
        /// Position of this slot; copied into new entities as Index and pushed down to the child
        /// block by ChangeIndex.
        /// </summary>
        private int locationIndex;

        /// <summary>
        /// 报价块位置下标
        /// </summary>
        public int LocationIndex
        {
            get { return locationIndex; }
            set { Set(() => LocationIndex, ref locationIndex, value); }
        }

        /// <summary>
        /// Each container creates its own service instances; only the lock-price control service is
        /// called in this class.
        /// </summary>
        private IQuickLockPriceBllService iQuickLockPriceBllService = new QuickLockPriceBllService();

        private IQuickLockPriceControlBllService iQuickLockPriceControlBllService =
            new QuickLockPriceControlBllService();

        /// <summary>
        /// 是否展示ListBox
        /// </summary>
        public string ListBVisibility
        {
            get { return listBVisibility; }
            set { Set(() => ListBVisibility, ref listBVisibility, value); }
        }

        /// <summary>
        /// 外汇询价使用，所有货币对
        /// </summary>
        private List<CCYPAIRVo> forwardCcyPairList = new List<CCYPAIRVo>();

        /// <summary>
        /// 机构号
        /// </summary>
        private string cstID = Environments.Instance.CurCompany.CompanyId;

        /// <summary>
        /// 用户信息
        /// </summary>
        private UserInfo curUser = Environments.Instance.CurUser;

        /// <summary>
        /// Signature shared by both container events: the affected block entity plus an operation
        /// code, where "0" is raised after a block is added.
        /// </summary>
        public delegate void OverViewContainerEvent(
            QuotationBlockEntity realtimeEntity,string operateType);

        /// <summary>
        /// Raised for overview containers, both when a child block reports an event and after
        /// OnAddNewAction builds a block.
        /// </summary>
        public event OverViewContainerEvent OverViewContainerEventTranfer;

        public delegate void QuickContainerEvent(QuotationBlockEntity realTimeEntity, string operate);

        /// <summary>
        /// Quick lock-price counterpart of OverViewContainerEventTranfer, fed by the child's
        /// QuickBlockEventTranfer.
        /// </summary>
        public event QuickContainerEvent QuickContainerEventTranfer;

        /// <summary>
        /// Holds at most one block control; each add replaces it, and its DataContext is expected
        /// to be a QuotationBlockViewModel.
        /// </summary>
        private QuotationBlockControl qbCtrlList;

        /// <summary>
        /// 报价块界面列表
        /// </summary>
        public QuotationBlockControl QBCtrlList
        {
            get { return qbCtrlList; }
            set
            {
                Set(() => QBCtrlList, ref qbCtrlList, value);
            }
        }

        /// <summary>
        /// String state, not a bool: "2" is set whenever a block control is created and "0" when
        /// the slot is unloaded.
        /// </summary>
        private string listBVisibility = "0";

        /// <summary>
        /// Selects screen behaviour: "1" overview, "0" quick lock-price; other values skip both
        /// event hookups and both request variants.
        /// </summary>
        public string QBType = "0";

        /// <summary>
        /// Empty slot; the block is created later by AddNewCommand or RefreshViewEntity2Ctrl. The
        /// forward pair list is loaded here because term-list lookups depend on it.
        /// </summary>
        public QuotationBlockContainerViewModel(string listBVisibility, int locationIndex, string groupId = "0", string type = "0")
        {
            forwardCcyPairList = PairCache.Instance.GetForwardListCCYPAIR("00001001", "00001000");
            ListBVisibility = listBVisibility;
            LocationIndex = locationIndex;
            GroupId = groupId;
            QBType = type;
        }

        /// <summary>
        /// Builds a populated slot directly from an entity, keeping its Index as the location and
        /// filling in a missing MqUniqueId before creating the child control.
        /// </summary>
        public QuotationBlockContainerViewModel(QuotationBlockEntity realTimeOfferEntity, string type = "0")
        {
            forwardCcyPairList = PairCache.Instance.GetForwardListCCYPAIR("00001001", "00001000");
            LocationIndex = realTimeOfferEntity.Index;
            QBType = type;
            realTimeOfferEntity.MqUniqueId = SetUniqueIdentification(realTimeOfferEntity);
            if (realTimeOfferEntity == null || realTimeOfferEntity.MqUniqueId == "")
            {
                return;
            }
            ListBVisibility = "2";

            // Only quick lock-price blocks rebuild their term list from the currency pair here;
            // overview entities keep the list they arrive with.
            if (QBType == "0")
            {
                realTimeOfferEntity.DstlTxnDdlnCdList =
                GetDstlTxnDdlnCdListByChangeCurrencyPair(realTimeOfferEntity?.CurrencyPair);
            };
            // The child view model is created per type and wired to exactly one of its two events,
            // matching QBType.
            QuotationBlockControl qbControl = new QuotationBlockControl();
            QuotationBlockViewModel qbViewModel = new QuotationBlockViewModel(realTimeOfferEntity, QBType);
            //QBType为"1"表示概览界面显示添加图标，是跳转界面新建的块
            if (QBType == "1")
            {
                qbViewModel.OverViewBlockEventTranfer +=
                    OverViewBlockEventTranfer;
            }
            else if (QBType == "0")
            {
                qbViewModel.QuickBlockEventTranfer += QuickBlockEventTranfer;
            }
        qbControl.DataContext = qbViewModel;
            QBCtrlList = qbControl;
        }

        /// <summary>
        /// Keeps any existing MqUniqueId. When it is empty and both currency pair and term code are
        /// set, builds "CFT.1." + QuoteHelper output, passing "SPOT" for term "00" and "FWD" for
        /// every other code. Otherwise returns the original null or empty value unchanged.
        /// </summary>
        private string SetUniqueIdentification(QuotationBlockEntity realTimeOfferEntity)
        {
            var uniqueId = realTimeOfferEntity.MqUniqueId;
            if (realTimeOfferEntity != null && string.IsNullOrEmpty(uniqueId)&&!string.IsNullOrEmpty(realTimeOfferEntity.CurrencyPair) &&
                    !string.IsNullOrEmpty(realTimeOfferEntity.DstlTxnDdlnCd))
                {
                    // Example: term "00" gives "SPOT"; any non-empty term other than "00" gives
                    // "FWD".
                    var tempDst = realTimeOfferEntity.DstlTxnDdlnCd == "00" ? "SPOT" : "FWD";
                    uniqueId ="CFT.1." +  QuoteHelper.SetUniqueIdentification(realTimeOfferEntity.CurrencyPair,
                        realTimeOfferEntity.DstlTxnDdlnCd, tempDst,
                        "FX");
                }
               
            return uniqueId; 
        }

        /// <summary>
        /// Relays a quick-screen child event upward unchanged; nothing happens when no listener is
        /// attached.
        /// </summary>
        private void QuickBlockEventTranfer(QuotationBlockEntity realTimeEntity,
            string operateType)
        {
            QuickContainerEventTranfer?.Invoke(
                realTimeEntity, operateType);
        }

        /// <summary>
        /// Relays an overview child event upward unchanged.
        /// </summary>
        private void OverViewBlockEventTranfer(QuotationBlockEntity realTimeEntity,string operateType)
        {
            OverViewContainerEventTranfer?.Invoke(realTimeEntity, operateType);
        }

        /// <summary>
        /// 刷新UI界面
        /// </summary>
        /// <param name="operateType"></param>
        /// <param name="realTimeEntity"></param>
        public void RefreshViewEntity2Ctrl(QuotationBlockEntity realTimeEntity, string operateType)
        {
            // Only overview containers react; operateType "0" registers and creates a block, "1"
            // forwards new settings to the existing child, "2" asks the child to delete, and other
            // codes do nothing.
            if(QBType!="1")
            { return; }
                //新建报价块
                if (operateType == "0")
                {
                    ListBVisibility = "2";
                    LocationIndex = realTimeEntity.Index;
                    // The block is registered with the add service before any control exists, so a
                    // failed call leaves the previous control in place.
                    var requestEA17 = CreatRequestEA17(realTimeEntity);
                    try
                    {
                        var response = iQuickLockPriceControlBllService.QuickLockPriceControlAdd(requestEA17);
                        // Only RqsMsgIDNo "1" counts as success; the returned PgFcMdlSN becomes
                        // the entity's UniqueId before the MQ identifier is derived.
                        if (response.RqsMsgIDNo == "1")
                        {
                            realTimeEntity.UniqueId = response.PgFcMdlSN;
                            realTimeEntity.MqUniqueId = SetUniqueIdentification(realTimeEntity);
                            ListBVisibility = "2";
                            // Replaces any previous control; the old child view model is not
                            // unhooked or unloaded here.
                            var qbCtrl = new QuotationBlockControl();
                            var qbCtrlViewModel = new QuotationBlockViewModel(realTimeEntity, QBType);
                            qbCtrlViewModel.OverViewBlockEventTranfer +=
                                OverViewBlockEventTranfer;
                            qbCtrl.DataContext = qbCtrlViewModel;
                            QBCtrlList = qbCtrl;
                        }
                        else
                            ConfirmMessageBox.Show("新增报价块失败", LogDesc() + "新增服务A0551EA17请求报文标识号返回0！");
                    }
                    catch(Exception e)
                {
                    ExManager.ProcessException(e, LogDesc() + ":A0551EA17", new ExceptonMessageWindow());
                }
                }
                //变更了报价块的配置信息
                else if (operateType == "1")
                {
                    // Settings changes and deletion need an existing child; with no control they
                    // are ignored.
                    if (QBCtrlList == null)
                        return;
                    var qbCtrlViewModel = QBCtrlList.DataContext as QuotationBlockViewModel;
                    qbCtrlViewModel?.RefreshOverViewPara(realTimeEntity);
                }
                //删除报价块
                else if (operateType == "2")
                {
                    if (QBCtrlList == null)
                        return;
                    var qbCtrlViewModel = QBCtrlList.DataContext as QuotationBlockViewModel;
                    qbCtrlViewModel?.DeleteBlockCtrl(realTimeEntity);
                }
        }

        private ICommand addNewCommand;
        public ICommand AddNewCommand
        {
            // Created lazily once and reused for later bindings.
            get { return addNewCommand ?? (addNewCommand = new RelayCommand(OnAddNewAction)); }
        }

        /// <summary>
        /// Overview slots build a default USD/CNY spot entity and must register it with the add
        /// service, returning early on a failed response or exception. Quick slots ask the user
        /// through a modal dialog and stop if it is cancelled. Only then is the control built and
        /// the container event raised with "0".
        /// </summary>
        private void OnAddNewAction()
        {
            var defaultOrigninalEntity = new QuotationBlockEntity();
            if (QBType == "1")
            {
                defaultOrigninalEntity = DefualtOverViewEntity();

                try
                {
                    var requestEA17 = CreatRequestEA17(defaultOrigninalEntity);
                    var response = iQuickLockPriceControlBllService.QuickLockPriceControlAdd(requestEA17);
                    // Unlike the other add path, a null response is treated as failure here
                    // instead of being dereferenced.
                    if (response != null && response.RqsMsgIDNo == "1")
                    {
                        defaultOrigninalEntity.UniqueId = response.PgFcMdlSN; 
                    }
                    else
                    {
                        ConfirmMessageBox.Show(LogDesc() + "新增报价块失败", "新增服务A0551EA17请求报文标识号返回0！");
                        return;
                    }
                }
                catch (Exception e)
                {
                    string logDesc = LogDesc();
                    ExManager.ProcessException(e, logDesc, new ExceptonMessageWindow());
                    return;
                }
            }
            else
            {
                // A null result means the dialog did not return true, so no block is created.
                defaultOrigninalEntity = AddQuickPriceBlcokWindow();
                if (defaultOrigninalEntity == null)
                    return;
            }
            ListBVisibility = "2";
            var qbControl = new QuotationBlockControl();
            var qbViewModel = new QuotationBlockViewModel(defaultOrigninalEntity, QBType);
            if (QBType == "1")
            {
                qbViewModel.OverViewBlockEventTranfer +=
                    OverViewBlockEventTranfer;
            }
            else if (QBType == "0")
            {
                qbViewModel.QuickBlockEventTranfer += QuickBlockEventTranfer;
            }
            qbControl.DataContext = qbViewModel;
            QBCtrlList = qbControl;
            // Listeners are told about the new block only after QBCtrlList has been replaced, so
            // they see the new control.
            if (QBType == "1")
            {
                OverViewContainerEventTranfer?.Invoke(defaultOrigninalEntity, "0");
            }
            else if (QBType == "0")
            {
                QuickContainerEventTranfer?.Invoke(defaultOrigninalEntity, "0");

            }
        }

        /// <summary>
        /// Message prefix naming the screen by QBType; any other type yields an empty string.
        /// </summary>
        private string LogDesc()
        {
            string logDesc =""; 
            if (QBType == "1")
            {
                logDesc = "概览界面";
            }
            else if(QBType=="0")
            {
                logDesc = "快捷锁价界面";
            }
            return logDesc;
        }

        /// <summary>
        /// Default overview entity. For example, pair "USD/CNY" with term "00" maps to "SPOT", so
        /// MqUniqueId is "CFT.1." followed by QuoteHelper output for USD/CNY, "00", "SPOT", "FX".
        /// </summary>
        private QuotationBlockEntity DefualtOverViewEntity()
        {
            var defaultOriEntity = new QuotationBlockEntity();
            defaultOriEntity.Index = LocationIndex;
            defaultOriEntity.GroupID = GroupId;
            defaultOriEntity.CurrencyPair = "USD/CNY";
            defaultOriEntity.DstlTxnDdlnCdList =
                GetDstlTxnDdlnCdListByChangeCurrencyPair(defaultOriEntity.CurrencyPair);
            defaultOriEntity.DstlTxnDdlnCd = "00";
            // Term code must be set before this call, or no identifier would be derived.
            defaultOriEntity.MqUniqueId = SetUniqueIdentification(defaultOriEntity);
            return defaultOriEntity;
        }

        /// <summary>
        /// 根据货币对，获取期限列表
        /// </summary>
        /// <param name="currencyPair"></param>
        private ObservableCollection<Param> GetDstlTxnDdlnCdListByChangeCurrencyPair(string currencyPair)
        {
            var dstlTxnDdlnCdList = new ObservableCollection<Param>();
            // Pairs missing from the forward list get the general term parameter list with entries
            // of value "99" removed. Forward pairs get a cloned copy of their standard terms from
            // CcyPairTermCache.
            if (!forwardCcyPairList.Any(n => n.CcyPairEngShtNm == currencyPair))
            {
                var spotPairList = ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyDstlTxnDdlnCd);
                spotPairList.RemoveAll(n => n.ParVal == "99");
                dstlTxnDdlnCdList = new ObservableCollection<Param>(spotPairList);
            }
            else
            {
                try
                {
                    //使用新的缓存，包括外汇远期/外汇掉期/外汇期权
                    dstlTxnDdlnCdList = ParamHelper.ToObservableCollectionWithClone(
                        CcyPairTermCache.Instance.GetStantardTerm(currencyPair), true);
                }
                catch (Exception e)
                {
                    // On a lookup error the exception is reported and the empty collection created
                    // above is returned.
                    ExManager.ProcessException(e, "根据货币对查找期限服务报错", new ExceptonMessageWindow());
                }
            }
            return dstlTxnDdlnCdList;
        }

        /// <summary>
        /// Shows the add dialog modally and copies its branch, pair, term, id and term list into a
        /// new entity, along with this slot's index and group.
        /// </summary>
        private QuotationBlockEntity AddQuickPriceBlcokWindow()
        {
            var quickPriceWin = new QuickLockPriceAddWindow();
            var quickPriceAddVm = new QuickLockPriceAddViewModel();
            quickPriceWin.DataContext = quickPriceAddVm;
            bool? result = quickPriceWin.ShowDialog();
            var defaultOriEntity = new QuotationBlockEntity();
            defaultOriEntity.BranchName = quickPriceAddVm.BranchName;

            defaultOriEntity.DstlTxnDdlnCd = quickPriceAddVm.DstlTxnDdlnCd;
            defaultOriEntity.CurrencyPair = quickPriceAddVm.CurrencyPair;
            defaultOriEntity.UniqueId = quickPriceAddVm.UniqueId;
            defaultOriEntity.Index = LocationIndex;
            defaultOriEntity.GroupID = GroupId;
            defaultOriEntity.DstlTxnDdlnCdList = quickPriceAddVm.DstlTxnDdlnCdList;
            defaultOriEntity.MqUniqueId = SetUniqueIdentification(defaultOriEntity);
            // The entity is built even when the dialog is cancelled, but only a true dialog result
            // returns it; false or null gives null.
            return result.HasValue && result.Value ? defaultOriEntity : null;
        }

        /// <summary>
        /// Fills company, operator name and operator id from values captured at construction.
        /// Overview requests carry "99"/"3" and the GroupId as template id, while quick requests
        /// carry "11"/"5" and the entity's BranchName. Other QBType values leave these fields
        /// unset.
        /// </summary>
        private RequestA0551EA17 CreatRequestEA17(QuotationBlockEntity realTimeQbEntity)
        {
            var requestEA17 = new RequestA0551EA17();
            requestEA17.CstID = cstID;
            requestEA17.AplyEmpeNm = curUser.EntpOprNm;
            requestEA17.IPNm = curUser.EntpOprNm;
            requestEA17.TxnTrID = curUser.EntpOprId;
            requestEA17.CcyPairEngShtNm = realTimeQbEntity.CurrencyPair;
            requestEA17.DstlTxnDdlnCd = realTimeQbEntity.DstlTxnDdlnCd;
            if (QBType == "1")
            {
                requestEA17.RqsMsgIDNo = "99";
                requestEA17.RqsMsgRpInf = "3";
                requestEA17.TxnTplID = GroupId;
            }
            else if (QBType == "0")
            {
                requestEA17.RqsMsgIDNo = "11";
                requestEA17.RqsMsgRpInf = "5";
                requestEA17.OrgInstRgonCd = realTimeQbEntity.BranchName;
            }
            return requestEA17;
        }



        /// <summary>
        /// Runs the base unload, then detaches the overview relay from the child and unloads it.
        /// ListBVisibility is reset only when a child exists, because of the early return.
        /// </summary>
        public override void ViewUnLoaded()
        {
            base.ViewUnLoaded();
            if (QBCtrlList == null ||
            QBCtrlList.DataContext == null)
                return;
            var qbViewModel = QBCtrlList.DataContext as QuotationBlockViewModel;
            if (qbViewModel != null)
            {
                qbViewModel.OverViewBlockEventTranfer -= OverViewBlockEventTranfer;
                qbViewModel.ViewUnLoaded();
            }
            ListBVisibility = "0";
        }

        /// <summary>
        /// Same child cleanup as ViewUnLoaded without the base call, and the visibility reset
        /// happens first, so it applies even when the slot is empty.
        /// </summary>
        public void UnLoaded()
        {
            ListBVisibility = "0";
            if (QBCtrlList == null ||
                QBCtrlList.DataContext == null)
                return;
            var qbViewModel = QBCtrlList.DataContext as QuotationBlockViewModel;
            if (qbViewModel != null)
            {
                qbViewModel.OverViewBlockEventTranfer -= OverViewBlockEventTranfer;
                qbViewModel.ViewUnLoaded();
            }
        }

        /// <summary>
        /// Keeps the slot index and the child entity's index in step when blocks are reordered.
        /// </summary>
        public void ChangeIndex(int locationIndex)
        {
            LocationIndex = locationIndex;
            if (QBCtrlList != null)
            {
                var qbViewModel = QBCtrlList.DataContext as QuotationBlockViewModel;
                qbViewModel?.ChangeEntityIndex(locationIndex);

            }
        }
    }
}
