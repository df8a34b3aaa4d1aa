/*
 * View model for the bid result confirmation window: on load it fetches the bond issue data, the
 * bid result and the distribution rows through the bond service, turns the raw strings into
 * display text, and exposes them together with drop-down lists to the view. The user then edits a
 * grid of ConfirmInfo rows: row one (SpltInd "0") is the order itself and rows with SpltInd "1"
 * are splits of its amount. Commands add and remove split rows, keep split amounts within row one,
 * and check chosen locations against the market data from the issue response. The OK command runs
 * Check, asks for confirmation, converts the rows back to DstrInfo and saves them, closing the
 * window only on success.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Allemex.Communication.VO.P8.A0541H003;
using Allemex.Communication.VO.P8.A0541H035;
using Allemex.Communication.VO.P8.A0541H050;
using Allemex.Common.UIFrame.View;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Common.StaticData;
using Velritor.Plugin.Bond.Model;
using Allemex.Core.Ex;
using Velritor.Frame.CommonControl;
using Allemex.Core.Extension;
using Velritor.Plugin.Bond.View;
using Velritor.Plugin.Bond.Bll.Interface;
using Velritor.Plugin.Bond.Bll.Service;
using Velritor.Plugin.Bond.Flow;
using Allemex.Communication.VO.P8.A0541H051;
using GalaSoft.MvvmLight.Command;
using Allemex.Common.UIFrame.Flow;

namespace Velritor.Plugin.Bond.ViewMode
{
    /// <summary>
    /// 中标结果确认
    /// </summary>
    public class BidResultConfirmViewMode : BaseViewModel
    {
        #region 参数

        /// <summary>
        /// Issue data loaded first in ViewLoaded; later handlers read its MktCd, ParmDfaltVal and
        /// CrsMktInd, so it must be set before the distribution rows are built or edited.
        /// </summary>
        private ResponseA0541H003 responseA0541H003;

        /// <summary>
        /// Single service instance used for every load and for the final save.
        /// </summary>
        private IBondIssueBllService service = new BondIssueBllService();

        /// <summary>
        /// These three keys come from the constructor and are only read afterwards, by the loaders
        /// and by LoadCtrl.
        /// </summary>
        private string bondBidInvIssuInfID;     //业务ID，标段ID
        private string cstEntrstOrdrRcrdID;     //客户确认记录ID
        private string dstrEpsRetMtdCd;         //分销款返还方式

        #region 属性

        /// <summary>
        /// 承销商确认标志
        /// </summary>
        private string winBidCfmStInd;
        /// <summary>
        /// Confirmation state passed in by the caller. The value "0" keeps the rows editable and
        /// clears counterparty accounts when the location changes; "1" or "2" hide the buttons and
        /// lock every loaded row.
        /// </summary>
        public string WinBidCfmStInd 
        {
            set
            {
                Set(() => WinBidCfmStInd, ref winBidCfmStInd, value);
            }
            get
            {
                return winBidCfmStInd;
            }
        }

        /// <summary>
        /// 通过承销商确认标志隐藏全衬、返款按钮
        /// </summary>
        private Visibility _isvisib;
        /// <summary>
        /// Set once in the constructor from WinBidCfmStInd; LoadConfirmInfo only adjusts the first
        /// row's editability while this is Visible.
        /// </summary>
        public Visibility IsVisib
        {
            get { return _isvisib; }
            set
            {
                Set(() => IsVisib, ref _isvisib, value);
            }
        }

        /// <summary>
        /// 控制分销路径 grid—IsEnabled属性
        /// </summary>
        private bool _allowaction;
        /// <summary>
        /// Turned off whenever the first row uses DstrMtdCd "0" or the issue is not cross-market,
        /// and turned back on when DstrMtdCd changes away from "0".
        /// </summary>
        public bool AllowAction
        {
            get { return _allowaction; }
            set
            {
                Set(() => AllowAction, ref _allowaction, value);
            }
        }

        /// <summary>
        /// 清算路径
        /// </summary>
        private ObservableCollection<Param> _listclearPath;
        /// <summary>
        /// 清算路径
        /// </summary>
        public ObservableCollection<Param> ListClearPath
        {
            // Holds exactly two entries built in LoadCtrl; an entry's position in this list is the
            // index that ClearPathCmd passes to OnClearPathAction.
            get { return _listclearPath; }
            set
            {
                Set(() => ListClearPath, ref _listclearPath, value);
            }
        }

        /// <summary>
        /// 资金成本参考
        /// </summary>
        private ObservableCollection<Param> _cptlctrtlist;
        /// <summary>
        /// 资金成本参考
        /// </summary>
        public ObservableCollection<Param> CptlCtRtList
        {
            // Filtered in LoadCtrl to the four rate names R001, R007, DR001 and DR007.
            get { return _cptlctrtlist; }
            set
            {
                Set(() => CptlCtRtList, ref _cptlctrtlist, value);
            }
        }

        /// <summary>
        /// 标准资金成本名称列表
        /// </summary>
        private ObservableCollection<Param> _dstrmtdcdlist;
        /// <summary>
        /// 标准资金成本名称列表
        /// </summary>
        public ObservableCollection<Param> DstrMtdCdList
        {
            // Filled from the DstrMtdCd parameter set; LoadCtrl removes the "0" option when the
            // return method passed in is "3".
            get { return _dstrmtdcdlist; }
            set
            {
                Set(() => DstrMtdCdList, ref _dstrmtdcdlist, value);
            }
        }

        /// <summary>
        /// 分销地点
        /// </summary>
        private ObservableCollection<Param> _tsinstcdlist;
        /// <summary>
        /// 分销地点
        /// </summary>
        public ObservableCollection<Param> TsInstCdList
        {
            // Only the location parameters whose codes also appear in the issue response's
            // TsInstCdGrp; empty when that response could not be loaded.
            get { return _tsinstcdlist; }
            set
            {
                Set(() => TsInstCdList, ref _tsinstcdlist, value);
            }
        }

        /// <summary>
        /// A0541H035
        /// </summary>
        private BidResultConfirmInfo _bidresultconfirminfo;
        /// <summary>
        /// A0541H035
        /// </summary>
        public BidResultConfirmInfo BidResultConfirmInfo
        {
            // Created on first read, so code that reads TxnNumUnCd before LoadA0541H035 succeeds
            // gets an empty object rather than null.
            get
            {
                if (_bidresultconfirminfo == null)
                {
                    _bidresultconfirminfo = new BidResultConfirmInfo();
                }
                return _bidresultconfirminfo;
            }
            set
            {
                // LoadA0541H035 replaces the whole object, raising one change notification instead
                // of one per field.
                Set(() => BidResultConfirmInfo, ref _bidresultconfirminfo, value);
            }
        }

        /// <summary>
        /// 中标债券总量信息列表
        /// </summary>
        private ObservableCollection<BidInfo> _listbidinfo;
        /// <summary>
        /// 中标债券总量信息列表
        /// </summary>
        public ObservableCollection<BidInfo> ListBidInfo
        {
            // Created on demand like BidResultConfirmInfo; LoadBidInfo replaces it with the three
            // summary rows.
            get
            {
                if (_listbidinfo == null)
                {
                    _listbidinfo = new ObservableCollection<BidInfo>();
                }
                return _listbidinfo;
            }
            set
            {
                Set(() => ListBidInfo, ref _listbidinfo, value);
            }
        }

        /// <summary>
        /// 单/多路径下拉框
        /// </summary>
        private ObservableCollection<Param> _listMuchClearPath;
        /// <summary>
        /// 单/多路径下拉框
        /// </summary>
        public ObservableCollection<Param> ListMuchClearPath
        {
            get { return _listMuchClearPath; }
            set
            {
                Set(() => ListMuchClearPath, ref _listMuchClearPath, value);
            }
        }

        /// <summary>
        /// 托管配订单选中实体
        /// </summary>
        private DstrInfoEx _listdstrseleteitem;
        /// <summary>
        /// 托管配订单选中实体
        /// </summary>
        public DstrInfoEx ListDstrSeleteItem
        {
            // Set by the view when a row is selected; no code in this class reads it.
            get { return _listdstrseleteitem; }
            set
            {
                Set(() => ListDstrSeleteItem, ref _listdstrseleteitem, value);
            }
        }

        /// <summary>
        /// 中标结果(首场)
        /// </summary>
        private ObservableCollection<BidResultInfo> firstBidResoult;
        /// <summary>
        /// 中标结果(首场)
        /// </summary>
        public ObservableCollection<BidResultInfo> FirstBidResoult
        {
            // Filled from the first-round group of the bid result and then reformatted in place by
            // Translate; stays null when that group is empty.
            get { return firstBidResoult; }
            set
            {
                Set(() => FirstBidResoult, ref firstBidResoult, value);
            }
        }

        /// <summary>
        /// 中标结果(追加场)
        /// </summary>
        private ObservableCollection<BidResultInfo> addBidResoult;
        /// <summary>
        /// 中标结果(追加场)
        /// </summary>
        public ObservableCollection<BidResultInfo> AddBidResoult
        {
            // Same as FirstBidResoult but for the additional round; also left null when the
            // response has no rows.
            get { return addBidResoult; }
            set
            {
                Set(() => AddBidResoult, ref addBidResoult, value);
            }
        }

        /// <summary>
        /// 分销确认选中项
        /// </summary>
        private ConfirmInfo confirmInfoItem;
        /// <summary>
        /// 分销确认选中项
        /// </summary>
        public ConfirmInfo ConfirmInfoItem
        {
            // Row the view has selected. Every edit handler works on this row and does nothing
            // when it is null.
            get { return confirmInfoItem; }
            set
            {
                Set(() => ConfirmInfoItem, ref confirmInfoItem, value);
            }
        }

        /// <summary>
        /// 分销确认
        /// </summary>
        private ObservableCollection<ConfirmInfo> confirmInfoList;
        /// <summary>
        /// 分销确认
        /// </summary>
        public ObservableCollection<ConfirmInfo> ConfirmInfoList
        {
            // Stays null until InitA0541H050 finds distribution rows; there is no lazy creation
            // here, unlike ListBidInfo.
            get
            {
                return confirmInfoList;
            }
            set
            {
                Set(() => ConfirmInfoList, ref confirmInfoList, value);
            }
        }

        /// <summary>
        /// 添加分销
        /// </summary>
        private ICommand addspltcommond;
        /// <summary>
        /// 添加分销
        /// </summary>
        public ICommand AddspltCommond
        {
            get
            {
                // Each command is created on first access and cached, so the view always binds to
                // the same instance.
                return addspltcommond ?? (addspltcommond = new RelayCommand(OnAddspltAction));
            }
        }

        /// <summary>
        /// 删除分销
        /// </summary>
        private ICommand deletespltcommond;
        /// <summary>
        /// 删除分销
        /// </summary>
        public ICommand DeleteSpltCommond
        {
            get
            {
                return deletespltcommond ?? (deletespltcommond = new RelayCommand(OnDeletespltAction));
            }
        }

        /// <summary>
        /// 完成
        /// </summary>
        private ICommand okcommond;
        /// <summary>
        /// 完成
        /// </summary>
        public ICommand OkCommond
        {
            get
            {
                // The view passes its own Window as the command parameter so the handler can set
                // DialogResult.
                return okcommond ?? (okcommond = new RelayCommand<Window>(OnOkAction));
            }
        }

        /// <summary>
        /// 托管配订单单/多路径下拉框
        /// </summary>
        private ICommand _clearpathcmd;
        public ICommand ClearPathCmd
        {
            // Expects a two-element parameter array: element 0 is the selected position in
            // ListClearPath, convertible to an int, and element 1 is the grid row being edited.
            get { return _clearpathcmd ?? (_clearpathcmd = new DelegateCommand<object[]>(x =>
             {
                 int index = Convert.ToInt32(x[0]);
                 ConfirmInfo obj = x[1] as ConfirmInfo;
                 OnClearPathAction(index, obj);
             })); }
        }

        /// <summary>
        /// 同路径配订单分销确认中，同路径确认函
        /// </summary>
        private ICommand singleclearcommand;
        /// <summary>
        /// 同路径配订单分销确认中，同路径确认函
        /// </summary>
        public ICommand SelectSingleClearCommand
        {
            get
            {
                // Opens the single-path account dialog for the selected row.
                return singleclearcommand ?? (singleclearcommand = new RelayCommand(OnSelectSingleClearAction));
            }
        }

        /// <summary>
        /// 返款方式选择
        /// </summary>
        private ICommand selectMtdCmd2;
        /// <summary>
        /// 返款方式选择
        /// </summary>
        public ICommand SelectMtdCmd2
        {
            get
            {
                // Runs after the user changes the return method of the selected row.
                return selectMtdCmd2 ?? (selectMtdCmd2 = new RelayCommand(OnSelectAction));
            }
        }

        /// <summary>
        /// 分销地点选择
        /// </summary>
        private ICommand selectTsInstCd;
        /// <summary>
        /// 分销地点选择
        /// </summary>
        public ICommand SelectTsInstCd
        {
            get
            {
                // Runs after the user changes the location of the selected row.
                return selectTsInstCd ?? (selectTsInstCd = new RelayCommand(OnSelectTsAction));
            }
        }

        /// <summary>
        /// 文本变更响应事件
        /// </summary>
        private ICommand textChangeCommand;
        /// <summary>
        /// 文本变更响应事件
        /// </summary>
        public ICommand TextChangeCommand
        {
            get
            {
                // Runs after the user types a split amount, clamping it to what remains of row
                // one.
                return textChangeCommand ?? (textChangeCommand = new RelayCommand(OnTextChangeTsAction));
            }
        }

        #endregion

        #endregion

        #region 构造函数

        /// <summary>
        /// Parameterless constructor; it leaves every key null, so ViewLoaded would request data
        /// with null IDs.
        /// </summary>
        public BidResultConfirmViewMode()
        {

        }

        /// <summary>
        /// Stores the keys used by ViewLoaded and derives button visibility: for example
        /// winBidCfmStInd "2" collapses the buttons, while "0" or any other value shows them.
        /// </summary>
        public BidResultConfirmViewMode(string bondBidInvIssuInfID, string cstEntrstOrdrRcrdID, string winBidCfmStInd, string dstrEpsRetMtdCd)
        {
            this.FlowType = FlowType.VM_BidResultConfirm;
            this.SubFlowType = PageSubFlowType.BidResultConfirm;
            this.WinBidCfmStInd = winBidCfmStInd;       //承销商确认标志
            this.dstrEpsRetMtdCd = dstrEpsRetMtdCd;     //反款方式
            this.bondBidInvIssuInfID = bondBidInvIssuInfID;
            this.cstEntrstOrdrRcrdID = cstEntrstOrdrRcrdID;
            if (winBidCfmStInd == "1" || winBidCfmStInd == "2")
            {
                IsVisib = Visibility.Collapsed;       //隐藏全衬、返款按钮
            }
            else
            {
                IsVisib = Visibility.Visible;       //显示全衬、返款按钮
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// Load order matters: issue data first because LoadConfirmInfo reads responseA0541H003,
        /// then the drop-downs, then the bid result because LoadConfirmInfo reads
        /// BidResultConfirmInfo.TxnNumUnCd, and the distribution rows last.
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            try
            {
                //A0541H003
                LoadA0541H003(this.bondBidInvIssuInfID);

                #region 初始化下拉框

                LoadCtrl();

                #endregion

                //A0541H035
                LoadA0541H035(this.bondBidInvIssuInfID, this.cstEntrstOrdrRcrdID);

                //A0541H050
                InitA0541H050(this.cstEntrstOrdrRcrdID);
            }
            catch (Exception ex)
            {
                // Catches whatever the helpers do not catch themselves; the remaining loaders are
                // skipped once one of them throws here.
                ExManager.ProcessException(ex, "BidResultConfirmViewMode", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 初始化下拉框
        /// </summary>
        private void LoadCtrl()
        {
            #region 标准资金成本名称列表

            // Rebuilt on every call, so the removal below acts on a fresh copy of the parameter
            // list.
            DstrMtdCdList = new ObservableCollection<Param>(ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.DstrMtdCd));

            //当分销款返还方式为末端配订单
            if (this.dstrEpsRetMtdCd == "3")
            {
                // Removes only the first option whose value is "0"; any further duplicates would
                // stay in the list.
                if (DstrMtdCdList != null && DstrMtdCdList.Count(a => a.ParVal == "0") > 0)
                {
                    DstrMtdCdList.Remove(DstrMtdCdList.Where(a => a.ParVal == "0").First());
                }
            }

            #endregion

            #region 资金成本参考

            // Keeps parameter order; entries whose names differ from the four listed, even only in
            // case, are dropped.
            List<Param> listCptlCtRtList = ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.FnMkTnVrtyCd);
            CptlCtRtList = new ObservableCollection<Param>();
            foreach (Param p in listCptlCtRtList)
            {
                if (p.ParmNm == "R001" || p.ParmNm == "R007" || p.ParmNm == "DR001" || p.ParmNm == "DR007")
                {
                    CptlCtRtList.Add(p);
                }
            }

            #endregion

            #region 清算路径

            ListClearPath = new ObservableCollection<Param>();

            #region 交付方式[deliverWay]

            // Values "0" and "1" match what OnClearPathAction writes for index 0 and any other
            // index.
            ListClearPath = new ObservableCollection<Param>();
            Param param = new Param();
            param.ParmNm = "单路径";
            param.ParVal = "0";
            ListClearPath.Add(param);
            param = new Param();
            param.ParmNm = "多路径";
            param.ParVal = "1";
            ListClearPath.Add(param);
            #endregion

            #endregion
        }

        /// <summary>
        /// 初始化中标债券信息
        /// </summary>
        /// <param name="bondBidInvIssuInfID"></param>
        private void LoadA0541H003(string bondBidInvIssuInfID)
        {
            try
            {
                // A failure is reported and leaves responseA0541H003 null; the location list below
                // then ends up empty.
                responseA0541H003 = service.GetBondIssueInfo(bondBidInvIssuInfID);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "数据获取失败", new ExceptonMessageWindow());
            }

            #region 分销地点

            //查询字段
            List<Param> listTsInstCdList = new List<Param>(ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.TsInstCd));

            List<Param> sstlAccNoList = new List<Param>();
            // Nested loop: each parameter is added once per matching code in TsInstCdGrp, in the
            // order of the parameter list, so a code repeated in the response appears twice.
            if (listTsInstCdList != null && listTsInstCdList.Count > 0 &&
                responseA0541H003 != null && responseA0541H003.TsInstCdGrp != null && responseA0541H003.TsInstCdGrp.Count >= 0)
            {
                foreach (Param param in listTsInstCdList)
                {
                    foreach (Allemex.Communication.VO.P8.A0541H003.TsInstCdVo obj in this.responseA0541H003.TsInstCdGrp)
                    {
                        if (param.ParVal == obj.TsInstCd)
                        {
                            sstlAccNoList.Add(param);
                        }
                    }
                }
            }
            // Assigned as a new collection even when empty, so the view never binds to null.
            TsInstCdList = new ObservableCollection<Param>(sstlAccNoList);

            #endregion
        }

        /// <summary>
        /// 获取中标结果信息
        /// </summary>
        /// <param name="bondBidInvIssuInfID">债券Id</param>
        private void LoadA0541H035(string bondBidInvIssuInfID, string cstEntrstOrdrRcrdID)
        {
            try
            {
                // The request carries both keys; everything below reads from this single response.
                var Result = service.LoadA0541H035(new Allemex.Communication.VO.P8.A0541H035.RequestA0541H035(bondBidInvIssuInfID, cstEntrstOrdrRcrdID));
                BidResultConfirmInfo = new BidResultConfirmInfo();
                BidResultConfirmInfo.BondBidInvIssuInfID = Result.BondBidInvIssuInfID;
                BidResultConfirmInfo.CstEntrstOrdrRcrdID = Result.CstEntrstOrdrRcrdID;
                BidResultConfirmInfo.BondCd = Result.BondCd;
                BidResultConfirmInfo.BondShrtNm = Result.BondShrtNm;
                BidResultConfirmInfo.BondFullNm = Result.BondFullNm;
                // Window title is the short bond name followed by the fixed suffix.
                Title = Result.BondShrtNm + "中标结果确认";
                if (Result.WINBidDTL != null && Result.WINBidDTL.Count > 0)
                {
                    double win = 0;
                    string ren = string.Empty;
                    // Only the first WINBidDTL entry is used. For BidInvObjMtdCd "1" the value is
                    // a price, for example 99.5 shows as "99.5000元/百元"; otherwise it is a rate and
                    // P4 multiplies by 100, so 0.0325 shows as 3.2500 with a percent sign. A value
                    // that fails to parse shows as an empty string.
                    if (double.TryParse(Result.WINBidDTL.First().WinBidBdVal, out win))
                    {
                        if (Result.BidInvObjMtdCd == "1")
                        {
                            ren = win.ToString("N4") + "元/百元";
                        }
                        else
                        {
                            ren = win.ToString("P4");
                        }
                    }
                    BidResultConfirmInfo.WinBidBdVal = ren;
                    var item = Result.WINBidDTL.First();
                    // TxnNumUnCd must be set before LoadBidInfo and Translate, which both choose
                    // their divisor from it.
                    BidResultConfirmInfo.TxnNumUnCd = item.TxnNumUnCd;
                    BidResultConfirmInfo.HghstAccpBdMlt = item.HghstAccpBdMlt;
                    BidResultConfirmInfo.AdlFldBidMlt = item.AdlFldBidMlt;
                    LoadBidInfo(item);
                }
                if (Result.BWSCGrp != null && Result.BWSCGrp.Count > 0)
                {
                    // Map copies each group element into a BidResultInfo for display.
                    FirstBidResoult = new ObservableCollection<BidResultInfo>(Result.BWSCGrp.Map<BWSCVo, BidResultInfo>());
                }
                if (Result.BWZJGrp != null && Result.BWZJGrp.Count > 0)
                {
                    AddBidResoult = new ObservableCollection<BidResultInfo>(Result.BWZJGrp.Map<BWZJVo, BidResultInfo>());
                }
                // Runs after both lists are filled, rewriting their numeric strings into display
                // text in place.
                this.Translate(Result.BidInvObjMtdCd);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "LoadA0541H035 [bondBidInvIssuInfID/cstEntrstOrdrRcrdID]:" + bondBidInvIssuInfID + "/" + cstEntrstOrdrRcrdID, new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 加载分销确认前置信息（托管配/债券配）
        /// </summary>
        /// <param name="cstEntrstOrdrRcrdID"></param>
        private void InitA0541H050(string cstEntrstOrdrRcrdID)
        {
            ResponseA0541H050 result = null;
            try
            {
                // Errors are reported and leave result null, in which case ConfirmInfoList stays
                // as it was.
                result = service.LoadA0541H050(new RequestA0541H050(cstEntrstOrdrRcrdID));
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "查询失败", new ExceptonMessageWindow());
            }
            if (result != null)
            {
                if (result.DstrInfo?.Count > 0)
                {
                    // The list is created fresh only when there is at least one row, so loading
                    // twice does not duplicate rows.
                    ConfirmInfoList = new ObservableCollection<ConfirmInfo>();

                    // The order row is loaded first so it gets SN "1" and index 0, which Check,
                    // Save and the edit handlers all assume; the split rows follow with SN 2, 3
                    // and so on.
                    var t = result.DstrInfo.Where(a => a.SpltInd == "0").ToList();
                    this.LoadConfirmInfo(true, t);

                    var c = result.DstrInfo.Where(a => a.SpltInd == "1").ToList();
                    this.LoadConfirmInfo(false, c);

                }
            }
        }

        /// <summary>
        /// str is the bid object method code: "1" formats bid values as prices per hundred,
        /// anything else as percentages. Quantities are divided by 10000 when TxnNumUnCd is "0808";
        /// for example BdActWinBidNum "50000" becomes "5.0000", while other unit codes keep it as
        /// 50,000.0000.
        /// </summary>
        private void Translate(string str)
        {
            decimal b = decimal.One;
            if ("0808" == BidResultConfirmInfo?.TxnNumUnCd)
            {
                b = 10000;
            }

            if (FirstBidResoult != null)
            {
                foreach (var item in FirstBidResoult)
                {
                    decimal num;
                    num = 0;
                    // An unparsable amount becomes 0 here and shows as 0.0000.
                    decimal.TryParse(item.BdPyMAmt, out num);
                    item.BdPyMAmt = num.ToString("N4");

                    num = 0;
                    decimal.TryParse(item.BdActWinBidNum, out num);
                    item.BdActWinBidNum = (num / b).ToString("N4");

                    // Values that do not parse are left unchanged rather than blanked.
                    if (decimal.TryParse(item.BidBdVal, out num))
                    {
                        if (str == "1")
                        {
                            item.BidBdVal = num.ToString("N4") + "元/百元";
                        }
                        else
                        {
                            item.BidBdVal = num.ToString("P4");
                        }

                    }
                    if (decimal.TryParse(item.WinBidBdVal, out num))
                    {
                        if (str == "1")
                        {
                            item.WinBidBdVal = num.ToString("N4") + "元/百元";
                        }
                        else
                        {
                            item.WinBidBdVal = num.ToString("P4");
                        }
                    }
                    // Rates always use percent format regardless of str: 0.05 becomes 5.0000 with
                    // a percent sign.
                    if (decimal.TryParse(item.BdEpcPtRate, out num))
                    {
                        item.BdEpcPtRate = num.ToString("P4");
                    }
                    if (decimal.TryParse(item.WinBidBdPrc, out num))
                    {
                        item.WinBidBdPrc = num.ToString("N4") + "元/百元";
                    }
                    // Re-parses the N4 text written above, which decimal.TryParse accepts with
                    // group separators, so the stored amount ends with two decimals: 1234.56789
                    // ends as 1,234.57.
                    if (decimal.TryParse(item.BdPyMAmt, out num))
                    {
                        item.BdPyMAmt = num.ToString("N2");
                    }
                }
            }
            if (AddBidResoult != null)
            {
                // Same conversions as for the first round, applied to the additional round rows.
                foreach (var itemm in AddBidResoult)
                {
                    decimal num;
                    num = 0;
                    decimal.TryParse(itemm.BdPyMAmt, out num);
                    itemm.BdPyMAmt = num.ToString("N4");

                    num = 0;
                    decimal.TryParse(itemm.BdActWinBidNum, out num);
                    itemm.BdActWinBidNum = (num / b).ToString("N4");

                    if (decimal.TryParse(itemm.BidBdVal, out num))
                    {
                        if (str == "1")
                        {
                            itemm.BidBdVal = num.ToString("N4") + "元/百元";
                        }
                        else
                        {
                            itemm.BidBdVal = num.ToString("P4");
                        }
                    }
                    if (decimal.TryParse(itemm.WinBidBdVal, out num))
                    {
                        if (str == "1")
                        {
                            itemm.WinBidBdVal = num.ToString("N4") + "元/百元";
                        }
                        else
                        {
                            itemm.WinBidBdVal = num.ToString("P4");
                        }
                    }
                    if (decimal.TryParse(itemm.BdEpcPtRate, out num))
                    {
                        itemm.BdEpcPtRate = num.ToString("P4");
                    }
                    if (decimal.TryParse(itemm.WinBidBdPrc, out num))
                    {
                        itemm.WinBidBdPrc = num.ToString("N4") + "元/百元";
                    }
                    if (decimal.TryParse(itemm.BdPyMAmt, out num))
                    {
                        itemm.BdPyMAmt = num.ToString("N2");
                    }
                }
            }
        }

        /// <summary>
        /// 装载首场追加场数据（中标债券信息）
        /// </summary>
        /// <param name="obj"></param>
        private void LoadBidInfo(WINBidDTL obj)
        {
            // Unit is the display multiplier stored on each row; quantities are divided by unit /
            // 10000, which is 1 by default and 10000 for "0808". Example: BondInvtBsnPlsuBidNum
            // "50000" with "0808" gives PlsuBidNum 5 and Unit 100000000.
            double unit = 10000;
            if (BidResultConfirmInfo.TxnNumUnCd == "0808")
            {
                unit = 100000000.0;
            }

            ListBidInfo = new ObservableCollection<BidInfo>();
            BidInfo info1 = new BidInfo();
            info1.BidPlace = "首场";
            double p1 = 0;
            // Unparsable strings count as 0, so a missing field shows 0 rather than stopping the
            // load.
            double.TryParse(obj.BondInvtBsnPlsuBidNum, out p1);
            info1.PlsuBidNum = p1 / (unit / 10000);//修改为核减过的
            double n1 = 0;
            double.TryParse(obj.IssuTotWinBidNum, out n1);
            info1.WinBidNum = n1 / (unit / 10000);//修改为核减过的
            double b1 = 0;
            double.TryParse(obj.BondInvtBsnPlsuPyMAmt, out b1);
            info1.BsnPlsuPyMAmt = b1;
            info1.Unit = unit;
            ListBidInfo.Add(info1);

            // Second row uses the additional round fields; both of its quantities are read from
            // AddtIssuTotWinBidNum.
            BidInfo info2 = new BidInfo();
            info2.BidPlace = "追加场";
            p1 = 0;
            double.TryParse(obj.AddtIssuTotWinBidNum, out p1);
            info2.PlsuBidNum = p1 / (unit / 10000);//修改为核减过的
            n1 = 0;
            double.TryParse(obj.AddtIssuTotWinBidNum, out n1);
            info2.WinBidNum = n1 / (unit / 10000);//修改为核减过的
            b1 = 0;
            double.TryParse(obj.BondInvtBsnPmAIPyMAmt, out b1);
            info2.BsnPlsuPyMAmt = b1;
            info2.Unit = unit;
            ListBidInfo.Add(info2);

            // Totals row: each field is the sum of the two rows above, already in display units,
            // for example 5 + 2 = 7.
            BidInfo info3 = new BidInfo();
            info3.BidPlace = "合计";
            info3.Unit = unit;
            info3.PlsuBidNum = info1.PlsuBidNum + info2.PlsuBidNum;
            info3.WinBidNum = info1.WinBidNum + info2.WinBidNum;
            info3.BsnPlsuPyMAmt = info1.BsnPlsuPyMAmt + info2.BsnPlsuPyMAmt;
            ListBidInfo.Add(info3);
        }

        /// <summary>
        /// 超过11位小数转换为11位小数双向神四舍五入
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string Trans11(string str)
        {
            // Strings with up to 11 decimals are returned as they are. Longer ones are rounded:
            // "1.123456789016" becomes "1.12345678902". N11 also inserts group separators, so a
            // value of 1234.5 with 12 decimals comes back as "1,234.5…" with 11 decimals.
            // Unparsable strings are returned unchanged.
            string result = str;
            if (str.Contains(".") && (str.Substring(str.IndexOf(".") + 1, (str.Length - str.IndexOf(".")) - 1)).Length > 11)
            {
                decimal result1 = decimal.Zero;
                if (decimal.TryParse(str, out result1))
                {
                    result = result1.ToString("N11");
                }
            }
            return result;
        }

        /// <summary>
        /// 添加分销事件
        /// </summary>
        private void OnAddspltAction()
        {
            // The grid holds at most 4 rows. Starting from 1 row, the first click adds two split
            // rows, giving 3; from 2 or 3 rows one row is appended. At 4 rows, or with an empty
            // list, nothing happens.
            if (this.ConfirmInfoList.Count > 0 && this.ConfirmInfoList.Count < 4)
            {
                if (this.ConfirmInfoList.Count == 1)
                {
                    // Once split, the order row is locked and its clearing path is cleared,
                    // because Check only validates split rows when there are several rows.
                    this.ConfirmInfoList[0].DstrMtdCdIsEnabled = false;
                    this.ConfirmInfoList[0].TsInstCdIsEnabled = false;
                    this.ConfirmInfoList[0].IsEnabled = false;
                    this.ConfirmInfoList[0].MtSlReHpnInd = "";
                    this.ConfirmInfoList[0].AlrdySpltInd = "1";

                    //添加两行数据
                    ConfirmInfo c1 = new ConfirmInfo();
                    c1.SN = "2";
                    c1.SpltInd = "1";
                    // New split rows start with return method "1" and cannot change it, so in Save
                    // they always take the branch that uses clearing path and counterparty
                    // accounts.
                    c1.DstrMtdCd = "1";
                    c1.AlrdySpltInd = "1";
                    c1.DstrMtdCdIsEnabled = false;
                    this.ConfirmInfoList.Add(c1);

                    ConfirmInfo c2 = new ConfirmInfo();
                    c2.SN = "3";
                    c2.SpltInd = "1";
                    c2.DstrMtdCd = "1";
                    c2.AlrdySpltInd = "1";
                    c2.DstrMtdCdIsEnabled = false;
                    this.ConfirmInfoList.Add(c2);
                }
                else
                {
                    ConfirmInfo obj = new ConfirmInfo();
                    // SN is the next position: with 3 rows the new row gets "4".
                    obj.SN = (this.ConfirmInfoList.Count + 1).ToString();
                    obj.SpltInd = "1";
                    obj.DstrMtdCd = "1";
                    obj.AlrdySpltInd = "1";
                    obj.DstrMtdCdIsEnabled = false;
                    this.ConfirmInfoList.Add(obj);
                }

            }
        }

        /// <summary>
        /// 移除分销事件
        /// </summary>
        private void OnDeletespltAction()
        {
            // The order row is never removed, because this needs at least two rows and it only
            // removes a split row or the last row.
            if (this.ConfirmInfoList.Count > 1)
            {
                //选中可删除的分销数据项
                if (this.ConfirmInfoItem != null && this.ConfirmInfoItem.SpltInd != "0")
                {
                    //删除选中项
                    this.ConfirmInfoList.Remove(this.ConfirmInfoItem);

                    //加载名次
                    for (int i = 0; i < this.ConfirmInfoList.Count; i++)
                    {
                        this.ConfirmInfoList[i].SN = (i + 1).ToString();
                    }
                }
                else
                {
                    //删除最后一个
                    this.ConfirmInfoList.Remove(this.ConfirmInfoList[this.ConfirmInfoList.Count - 1]);
                }

                //读取集合，如果集合只剩下一行，首行允许用户进行填写操作
                if (this.ConfirmInfoList.Count == 1)
                {
                    this.ConfirmInfoList[0].TsInstCdIsEnabled = true;
                    this.ConfirmInfoList[0].DstrMtdCdIsEnabled = true;
                    this.ConfirmInfoList[0].IsEnabled = true;
                    this.ConfirmInfoList[0].AlrdySpltInd = "0";
                }
            }
        }

        /// <summary>
        /// Win is the window passed as the command parameter.
        /// </summary>
        private void OnOkAction(Window win)
        {
            // DialogResult is set only when Save returns true, so a failed or declined save keeps
            // the window open for correction.
            if (Save())
            {
                win.DialogResult = true;
            }
        }

        /// <summary>
        /// 托管配订单单路径
        /// </summary>
        /// <param name="index"></param>
        private void OnClearPathAction(int index, ConfirmInfo obj)
        {
            // Index 0 is the single path (MtSlReHpnInd "0"); any other index is
            // multiple paths. MtSlReHpnInd "0" is what makes Check and Save require counterparty
            // accounts.
            if (index == 0)
            {
                obj.MtSlReHpnInd = "0";
            }
            else
            {
                obj.MtSlReHpnInd = "1";
            }
        }

        /// <summary>
        /// 同路径配订单-单路径
        /// </summary>
        private void OnSelectSingleClearAction()
        {
            // When the state is "0" a location must be chosen first, because the dialog is opened
            // for that location.
            if (this.ConfirmInfoItem != null)
            {
                if (winBidCfmStInd == "0" && string.IsNullOrEmpty(this.ConfirmInfoItem.TsInstValue))
                {
                    ConfirmMessageBox.Show("请先选择分销[托管地点]");
                    return;
                }
                SingleClearPathConfirmWindow window = new SingleClearPathConfirmWindow();
                // The dialog starts from the row's current accounts; they are written back only if
                // the dialog returns true, and TsInstCd is then copied from TsInstValue so both
                // hold the location the accounts belong to.
                SingleClearPathConfirmViewMode mode = new SingleClearPathConfirmViewMode(this.ConfirmInfoItem.TsInstValue, this.ConfirmInfoItem.OpntClrAcInfID, this.ConfirmInfoItem.OpntTsAccInfID, winBidCfmStInd);
                window.DataContext = mode;
                if (window.ShowDialog() == true)
                {
                    this.ConfirmInfoItem.OpntClrAcInfID = mode.OpntClrAcInfID;
                    this.ConfirmInfoItem.OpntTsAccInfID = mode.OpntTsAccInfID;
                    this.ConfirmInfoItem.TsInstCd = this.ConfirmInfoItem.TsInstValue;
                }
            }
        }

        /// <summary>
        /// 同路径配订单-单路径 文本框变更时同步响应
        /// </summary>
        private void OnTextChangeTsAction()
        {
            if (this.ConfirmInfoItem != null)
            {
                // An empty box is allowed while typing and is left for Check to reject.
                if (string.IsNullOrEmpty(this.ConfirmInfoItem.OrdrTotWinBidNum))
                {
                    return;
                }
                decimal total = 0;
                decimal num1 = 0;
                // Clamps the edited amount so that the split rows never add up to more than row
                // one. Example: row one 100, another split row 60, typing 50 gives 60 + 50 > 100,
                // so the box is rewritten to 40.
                if (decimal.TryParse(this.ConfirmInfoItem.OrdrTotWinBidNum, out total))
                {
                    foreach (ConfirmInfo obj in this.ConfirmInfoList.Where(b => b.SpltInd == "1").ToList())
                    {
                        // The edited row itself is skipped, so num1 is the sum of all other split
                        // rows; the limit is tested on every pass using the originally typed
                        // value.
                        if (obj.SN != this.ConfirmInfoItem.SN && !string.IsNullOrEmpty(obj.OrdrTotWinBidNum))
                        {
                            decimal num = 0;
                            decimal.TryParse(obj.OrdrTotWinBidNum, out num);
                            num1 = num1 + num;
                        }
                        if (decimal.Parse(this.ConfirmInfoList[0].OrdrTotWinBidNum) < num1 + total)
                        {
                            this.ConfirmInfoItem.OrdrTotWinBidNum = (decimal.Parse(this.ConfirmInfoList[0].OrdrTotWinBidNum) - num1).ToString();
                        }
                    }
                }
                else
                {
                    // Non-numeric input is cleared rather than kept.
                    this.ConfirmInfoItem.OrdrTotWinBidNum = "";
                }
            }
        }

        /// <summary>
        /// 选择分销地点事件
        /// </summary>
        private void OnSelectTsAction()
        {
            if (this.ConfirmInfoItem != null)
            {
                //我发单
                if (winBidCfmStInd == "0")
                {
                    // In state "0" any previously chosen counterparty accounts belong to the old
                    // location, so they are cleared before the new one is checked.
                    this.ConfirmInfoItem.OpntClrAcInfID = "";
                    this.ConfirmInfoItem.OpntTsAccInfID = "";
                }
                if (string.IsNullOrEmpty(this.ConfirmInfoItem.TsInstValue))
                {
                    return;
                }

                //以交易所上市，托管中央结算公司债券，该分销项不可以选择上市分销
                if (this.ConfirmInfoItem.SpltInd == "0")
                {
                    // Locations "0003" and "0004" with return method "0" are rejected for the
                    // order row when the issue MktCd is "110110" or "110120"; the choice and its
                    // clearing path are reset.
                    if (this.ConfirmInfoItem.TsInstValue == "0003" || this.ConfirmInfoItem.TsInstValue == "0004")
                    {   //中证登或上证登
                        if (this.ConfirmInfoItem.DstrMtdCd == "0")
                        {
                            // responseA0541H003 is read without a null check, so this relies on
                            // the issue data having loaded.
                            if (responseA0541H003.MktCd == "110110" || responseA0541H003.MktCd == "110120")
                            {
                                ConfirmMessageBox.Show("上市地点为交易所且托管地点为中证登时不可选择上市分销");
                                this.ConfirmInfoItem.TsInstValue = "";
                                this.ConfirmInfoItem.MtSlReHpnInd = "";
                                return;
                            }
                        }
                    }
                }
                // A location already used by another split row is cleared from the selected row;
                // the order row is not in this set, so a split row may share its location.
                foreach (ConfirmInfo obj in this.ConfirmInfoList.Where(a => a.SpltInd == "1").ToList())
                {
                    if (obj.TsInstValue == this.ConfirmInfoItem.TsInstValue && obj.SN != this.ConfirmInfoItem.SN)
                    {
                        this.ConfirmInfoItem.TsInstValue = "";
                        this.ConfirmInfoItem.MtSlReHpnInd = "";
                    }
                }
            }
        }

        /// <summary>
        /// 选择收款方式事件
        /// </summary>
        private void OnSelectAction()
        {
            if (this.ConfirmInfoItem != null)
            {
                //首行
                if (this.ConfirmInfoItem.SpltInd == "0")
                {
                    // Same market rule as in OnSelectTsAction, applied here from the method side:
                    // the order row's method is reset to "1" and the enable state below is left
                    // unchanged.
                    if (this.ConfirmInfoItem.TsInstValue == "0003" || this.ConfirmInfoItem.TsInstValue == "0004")
                    {   //中证登或上证登
                        if (this.ConfirmInfoItem.DstrMtdCd == "0")
                        {
                            if (responseA0541H003.MktCd == "110110" || responseA0541H003.MktCd == "110120")
                            {
                                ConfirmMessageBox.Show("上市地点为交易所且托管地点为中证登时不可选择上市分销");
                                this.ConfirmInfoItem.DstrMtdCd = "1";
                                return;
                            }
                        }
                    }
                }
                //分销行
                if (this.ConfirmInfoItem.SpltInd == "0")
                {
                    // For the order row, method "0" locks its location, disables the grid via
                    // AllowAction and shows the capital-cost selector; any other method reverses
                    // all three.
                    if (this.ConfirmInfoItem.DstrMtdCd == "0")
                    {
                        this.ConfirmInfoItem.TsInstCdIsEnabled = false;
                        this.AllowAction = false;
                        this.ConfirmInfoItem.FnMkTnVrtyCdVisibility = Visibility.Visible;
                    }
                    else
                    {
                        this.ConfirmInfoItem.TsInstCdIsEnabled = true;
                        this.AllowAction = true;
                        this.ConfirmInfoItem.FnMkTnVrtyCdVisibility = Visibility.Collapsed;
                    }
                }
            }
        }

        /// <summary>
        /// 装载分销两行数据
        /// </summary>
        /// <param name="first">首行</param>
        /// <param name="list">列表</param>
        private void LoadConfirmInfo(bool first, List<DstrInfo> list)
        {
            // With first true only the first element is added, because the loop returns after one
            // row; with first false every row is added in list order.
            if (list?.Count > 0)
            {
                foreach (DstrInfo obj in list)
                {
                    ConfirmInfo item = new ConfirmInfo();
                    // SN follows the current list size, so calling this for the order row before
                    // the split rows numbers them 1, 2, 3 and so on.
                    item.SN = (ConfirmInfoList.Count + 1).ToString();
                    item.SpltInd = obj.SpltInd;
                    item.DstrMtdCd = obj.DstrMtdCd;
                    // For unit code "0808" the amount goes through ToNullableMillion, and a null
                    // result leaves the amount null; otherwise the raw string is kept.
                    item.OrdrTotWinBidNum = BidResultConfirmInfo.TxnNumUnCd == "0808" ? obj.OrdrTotWinBidNum.ToNullableMillion()?.ToString() ?? null : obj.OrdrTotWinBidNum;
                    if (!string.IsNullOrEmpty(obj.MtSlReHpnInd))
                    {
                        // An empty path from the server leaves the row's default value in place.
                        item.MtSlReHpnInd = obj.MtSlReHpnInd;
                    }
                    item.FnMkTnVrtyCd = obj.FnMkTnVrtyCd;
                    if (obj.DstrMtdCd == "1")
                    {
                        item.FnMkTnVrtyCdVisibility = Visibility.Collapsed;
                    }
                    else if (obj.DstrMtdCd == "0")
                    {
                        item.FnMkTnVrtyCdVisibility = Visibility.Visible;
                    }
                    // Stored as a fraction and shown multiplied by 100: "0.025" becomes "2.5000".
                    // If the conversion yields null the product is null, the pattern fails, and
                    // the field is set to an empty string.
                    item.CptlCtRt = obj.CptlCtRt.ToNullableDecimal() * 100 is decimal b ? b.ToString("N4") : "";
                    item.CstEntrstDstrDlRcrdID = obj.CstEntrstDstrDlRcrdID;
                    item.PrimAgrmID = obj.PrimAgrmID;
                    item.WinBidCfmStInd = obj.WinBidCfmStInd;
                    item.AlrdySpltInd = obj.AlrdySpltInd;
                    item.OpntClrAcInfID = obj.OpntClrAcInfID;
                    item.OpntTsAccInfID = obj.OpntTsAccInfID;

                    if (first)
                    {
                        //隐藏收讫，退款
                        if ((this.IsVisib) == Visibility.Visible && obj.DstrMtdCd == "1")
                        {
                            // With buttons visible and method "1", the order row's location is
                            // editable only when CrsMktInd is not "0"; method "0" always locks it.
                            item.TsInstCdIsEnabled = responseA0541H003.CrsMktInd != "0";
                            this.AllowAction = responseA0541H003.CrsMktInd != "0";
                        }
                        else if (this.IsVisib == Visibility.Visible && obj.DstrMtdCd == "0")
                        {
                            item.TsInstCdIsEnabled = false;
                            this.AllowAction = false;
                        }
                        // An empty location on the order row falls back to the issue default,
                        // which Save later compares against to decide whether to ask for
                        // confirmation.
                        item.TsInstCd = string.IsNullOrEmpty(obj.TsInstCd) ? responseA0541H003.ParmDfaltVal : obj.TsInstCd;
                        item.TsInstValue = string.IsNullOrEmpty(obj.TsInstCd) ? responseA0541H003.ParmDfaltVal : obj.TsInstCd;
                    }
                    else
                    {
                        item.TsInstCd = obj.TsInstCd;
                        item.TsInstValue = obj.TsInstCd;
                    }
                    // Full and net prices keep up to 11 decimals, see Trans11.
                    item.BuyFullPrc = Trans11(obj.BuyFullPrc);
                    item.BuyNetPrc = Trans11(obj.BuyNetPrc);

                    // The display copies are masked as "--" unless the row's state is "2" or its
                    // return method is not "1".
                    if ((obj.WinBidCfmStInd != "2") && (obj.DstrEpsRetMtdCd == "1"))
                    {
                        item.BuyFullPrcShow = "--";
                        item.BuyNetPrcShow = "--";
                    }
                    else
                    {
                        item.BuyFullPrcShow = Trans11(obj.BuyFullPrc);
                        item.BuyNetPrcShow = Trans11(obj.BuyNetPrc);
                    }

                    // Any state other than "0", for example "1", makes every loaded row fully
                    // read-only, overriding the settings above.
                    if (winBidCfmStInd != "0")
                    {
                        item.TsInstCdIsEnabled = false;
                        item.IsEnabled = false;
                        item.DstrMtdCdIsEnabled = false;
                        item.FnIsEnabled = false;
                    }

                    //添加
                    this.ConfirmInfoList.Add(item);

                    //首行
                    if (first == true)
                    {
                        // Only one order row is loaded even if the server returns several with
                        // SpltInd "0".
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// A0541H051:中标结果确认
        /// </summary>
        /// <returns></returns>
        private bool Save()
        {
            if (!this.Check())
            {
                return false;
            }

            // A single row asks for confirmation only when it names a location different from the
            // default; several rows always ask, naming the default location. Cancelling returns
            // false, so the window stays open.
            if (this.ConfirmInfoList.Count == 1)
            {
                //收款
                if (this.ConfirmInfoList[0].SpltInd == "0" && !string.IsNullOrEmpty(this.ConfirmInfoList[0].TsInstValue) &&
                    this.ConfirmInfoList[0].TsInstValue != responseA0541H003.ParmDfaltVal)
                {
                    if (ConfirmMessageBox.ShowConfirm("", "您是否选择将中标债券托管在" + ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.TsInstCd, this.ConfirmInfoList[0].TsInstValue))
                        != MessageBoxResult.OK)
                    {
                        return false;
                    }
                }
            }
            else
            {
                if (ConfirmMessageBox.ShowConfirm("", "您的中标债券托管地点非默认托管地点" + ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.TsInstCd, responseA0541H003.ParmDfaltVal))
                    != MessageBoxResult.OK)
                {
                    return false;
                }
            }
            List<DstrInfo> list = new List<DstrInfo>();
            try
            {
                // Reverses the "0808" display scaling: an amount of "3" is sent as 30000, while
                // other units are sent unchanged.
                decimal b = decimal.One;
                if (BidResultConfirmInfo.TxnNumUnCd == "0808")
                {
                    b = 10000;
                }
                int count = this.ConfirmInfoList.Count;
                foreach (ConfirmInfo item in this.ConfirmInfoList)
                {
                    DstrInfo obj = new DstrInfo();
                    obj.CstEntrstOrdrRcrdID = BidResultConfirmInfo.CstEntrstOrdrRcrdID;
                    obj.CstEntrstDstrDlRcrdID = item.CstEntrstDstrDlRcrdID;
                    // decimal.Parse is used here because Check has already rejected empty amounts
                    // for the rows it validates; a parse error is caught below and reported.
                    obj.OrdrTotWinBidNum = (decimal.Parse(item.OrdrTotWinBidNum) * b).ToString();
                    obj.SpltInd = item.SpltInd;
                    obj.CptlCtRt = string.Empty;
                    obj.PrimAgrmID = item.PrimAgrmID;
                    obj.WinBidCfmStInd = item.WinBidCfmStInd;
                    // When split, the order row is sent with method "1" and only its base fields;
                    // location, path and accounts travel on the split rows.
                    if (count > 1 && item.SpltInd == "0")
                    {
                        obj.DstrMtdCd = "1";
                    }
                    else
                    {
                        obj.DstrMtdCd = item.DstrMtdCd;
                        obj.AlrdySpltInd = item.AlrdySpltInd;
                        obj.TsInstCd = item.TsInstValue;
                        obj.MtSlReHpnInd = item.MtSlReHpnInd;
                        if (obj.DstrMtdCd == "1")
                        {
                            // Counterparty accounts are sent only for method "1" with single path
                            // "0"; for other methods the capital-cost code is sent instead.
                            if (obj.MtSlReHpnInd == "0")
                            {
                                obj.OpntClrAcInfID = item.OpntClrAcInfID;
                                obj.OpntTsAccInfID = item.OpntTsAccInfID;
                            }
                        }
                        else
                        {
                            obj.FnMkTnVrtyCd = item.FnMkTnVrtyCd;
                        }
                    }
                    list.Add(obj);
                }
                // A successful call returns true, letting OnOkAction close the window; any
                // exception is reported and returns false.
                service.SaveA0541H051(new RequestA0541H051("0", list));
                return true;
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "A0541H051", new ExceptonMessageWindow());
                return false;
            }
        }

        /// <summary>
        /// 分销数据非空验证
        /// </summary>
        /// <returns></returns>
        private bool Check()
        {
            // A single row must have a capital-cost code when its method is "0", always a
            // location, a clearing path when its method is "1", and both counterparty accounts
            // when the method is "1" and the path is "0"; the first failing rule is shown and
            // stops the save.
            if (this.ConfirmInfoList.Count == 1)
            {
                if (this.ConfirmInfoList[0].DstrMtdCd == "0" && string.IsNullOrEmpty(this.ConfirmInfoList[0].FnMkTnVrtyCd))
                {
                    ConfirmMessageBox.Show("请填写资金成本标准");
                    return false;
                }
                if (string.IsNullOrEmpty(this.ConfirmInfoList[0].TsInstValue))
                {
                    ConfirmMessageBox.Show("请填写托管地点");
                    return false;
                }
                if (string.IsNullOrEmpty(this.ConfirmInfoList[0].MtSlReHpnInd) && this.ConfirmInfoList[0].DstrMtdCd == "1")
                {
                    ConfirmMessageBox.Show("请填写清算路径");
                    return false;
                }
                if ((string.IsNullOrEmpty(this.ConfirmInfoList[0].OpntClrAcInfID) ||
                    string.IsNullOrEmpty(this.ConfirmInfoList[0].OpntTsAccInfID)) && (this.ConfirmInfoList[0].DstrMtdCd == "1" && this.ConfirmInfoList[0].MtSlReHpnInd == "0"))
                {
                    ConfirmMessageBox.Show("请填写托管地点关联帐户和对手方清算帐号");
                    return false;
                }
            }
            else
            {
                decimal num = 0;
                // Only split rows are validated. Each needs a location, a path, a non-zero amount,
                // and accounts when the path is "0".
                foreach (ConfirmInfo obj in this.ConfirmInfoList.Where(a => a.SpltInd == "1").ToList())
                {
                    if (string.IsNullOrEmpty(obj.TsInstValue) || string.IsNullOrEmpty(obj.MtSlReHpnInd))
                    {
                        ConfirmMessageBox.Show("第" + obj.SN + "行，请填写完整托管地点，清算路径");
                        return false;
                    }
                    if (string.IsNullOrEmpty(obj.OrdrTotWinBidNum) || obj.OrdrTotWinBidNum == "0")
                    {
                        ConfirmMessageBox.Show("第" + obj.SN + "行，分销量不能为零");
                        return false;
                    }
                    if ((string.IsNullOrEmpty(obj.OpntClrAcInfID) || string.IsNullOrEmpty(obj.OpntTsAccInfID)))
                    {
                        if (obj.MtSlReHpnInd == "0")
                        {
                            ConfirmMessageBox.Show("第" + obj.SN + "行，请填写托管地点关联帐户和对手方清算帐号");
                            return false;
                        }
                    }


                    decimal result = 0;
                    // The literal "0" is rejected above; this also catches zero written another
                    // way, such as "0.00". Amounts that do not parse are not added to the total.
                    if (decimal.TryParse(obj.OrdrTotWinBidNum, out result))
                    {
                        if (result == decimal.Zero)
                        {
                            ConfirmMessageBox.Show("第" + obj.SN + "行，分销量不能为零");
                            return false;
                        }
                        num += result;
                    }

                }
                // The split amounts must add up exactly to the order row: with 100 on row one, 60
                // + 40 passes and 60 + 30 fails.
                if (decimal.Parse(this.ConfirmInfoList[0].OrdrTotWinBidNum) != num)
                {
                    ConfirmMessageBox.Show("分销金额输入合计不等于原始项");
                    return false;
                }
            }
            return true;
        }
        #endregion


    }
}
