/*
 * Shows a paged list of bond hedging records for the current company and turns a selected record
 * into a new rate trade. On load, it checks the cached signing-group indicator, then InitData
 * fetches one page through RateQueryBiz and fills ListItems. A page change or a confirmed add-bond
 * dialog runs InitData again. The create-trade command copies the selected row into a
 * RateTradeInfoModel, passes three code fields through local converter tables, and broadcasts the
 * model on the panel message channel. The delete command builds a K641 request from the same
 * selected row and reloads the list once the call returns.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Rate.Bll.Business;
using Velritor.Plugin.Rate.Model;
using Velritor.Plugin.Rate.View;
using Allemex.Common.Cache;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541K640;
using Allemex.Communication.VO.P8.A0541K641;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using Allemex.Core.Global;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Velritor.Plugin.Rate.ViewModel
{
    /// <summary>
    /// Every action except the add-bond dialog works on SelectItem, so commands check it for null
    /// before anything reads its fields.
    /// </summary>
    public class RateHedgingQueryInterbankViewModel : BasePanelItemViewModel
    { 

        private ParamHandler handler = ParamHandler.Instance; //代码转换工具

        private Bll.Business.RateTradeBiz RateTradeBiz; 
        private DateTime CurBusinessDate;
        private Bll.Business.RateQueryBiz rateQueryBiz;
        private Bll.Business.RateHedgingQueryInterbankBiz rateHedgingQueryInterbankBiz;

        #region 以下构造表格查询页面  AbholderBlotterRateHedgingQueryInterbank
        /// <summary>
        /// Rows requested per page; InitData passes it together with the base class's
        /// CurrentPageSize to the query.
        /// </summary>
        private int perPageSize = 20;
        private bool isListNodata;
        /// <summary>
        /// True when the last load left ListItems empty, either because the query returned nothing
        /// or because loading stopped early.
        /// </summary>
        public bool IsListNodata
        {
            get { return isListNodata; }
            set
            {
                 Set<bool>(() => IsListNodata, ref isListNodata, value);
            }
        }
        private RateTradeInfoModel curTradeInfo;
        public RateTradeInfoModel CurTradeInfo
        {
            get { return curTradeInfo; }
            set
            {
                Set<RateTradeInfoModel>(() => CurTradeInfo, ref curTradeInfo, value);
            }
        }
        /// <summary>
        /// Starts as an empty collection so the view always binds to a non-null list. InitData
        /// clears it in place and only swaps in a new instance when rows come back.
        /// </summary>
        private ObservableCollection<RateHedgingQueryInterbankModel> listItems
            = new ObservableCollection<RateHedgingQueryInterbankModel>();
        public ObservableCollection<RateHedgingQueryInterbankModel> ListItems
        {
            get { return listItems; }
            set
            {
               Set<ObservableCollection<RateHedgingQueryInterbankModel>>
                    (() => ListItems, ref listItems, value);
            }
        }
        public RateHedgingQueryInterbankModel selectItem;
        public RateHedgingQueryInterbankModel SelectItem
        {
            get { return selectItem; }
            set
            {
                 Set<RateHedgingQueryInterbankModel>
                    (() => SelectItem, ref selectItem, value);
            }
        }
        /// <summary>
        /// Set from the first cached signing-group record; it is true only when that record's
        /// indicator is exactly "1".
        /// </summary>
        private bool isSmBsn;
        public bool IsSmBsn
        {
            get { return isSmBsn; }
            set
            {
                Set<bool>(() => IsSmBsn, ref isSmBsn, value);
            }
        }
        private ICommand createTradeCommand;
        private ICommand createBondCommand;
        private ICommand deleteBondCommand;
        public RateHedgingQueryInterbankViewModel()
        {
            RateTradeBiz = new Bll.Business.RateTradeBiz();
            rateQueryBiz = new Bll.Business.RateQueryBiz();
            rateHedgingQueryInterbankBiz = new Bll.Business.RateHedgingQueryInterbankBiz();
        }
        public override void ViewLoaded()
        {
            FlowType = FlowType.RateHedgingQueryInterbank;
            base.ViewLoaded();
            // When Environments.Instance or CurUser is null, the signing check is skipped and
            // InitData still runs. When a user exists but no group info is cached, or its
            // indicator is blank, a message is shown and the method returns before InitData, so
            // the list stays as it was.
            SafeLoadOperation
                (() =>
                {
                    if (Environments.Instance != null && Environments.Instance.CurUser != null)
                    {
                        if (SignCache.Instance.GetRtGrpInfo() != null && SignCache.Instance.GetRtGrpInfo().Count > 0)
                        {
                            var RtGrpInfo = SignCache.Instance.GetRtGrpInfo().FirstOrDefault();
                            var smBsnInd = RtGrpInfo.SmBsnInd;
                            if (string.IsNullOrWhiteSpace(smBsnInd))
                            {
                                ConfirmMessageBox.Show("未获取到利率签约信息！");
                                return;
                            }
                            IsSmBsn = smBsnInd == "1";
                        }
                        else
                        {
                            ConfirmMessageBox.Show("未获取到利率签约信息！");
                            return;
                        }
                    }
                    InitData();
                });
        }
        private void InitData()
        {
            try
            {
                // Clearing comes before the request, so a failed query leaves an empty list rather
                // than the previous page.
                ListItems.Clear();
                RequestA0541K640 ReqMod = new RequestA0541K640();
                ReqMod.CstID = Environments.Instance.CurCompany.CompanyId;
                ResponseMsgBodyComb rsp = null;
                // rsp is filled by reference and handed to SetPageInfo, so paging totals shown by
                // the base class follow the same response as the rows.
                var Items = rateQueryBiz.SeachSameBusHedgingInterbankInfo(ReqMod, base.CurrentPageSize, perPageSize, ref rsp);
                //设置初始页面信息
                base.SetPageInfo(rsp);
                if (Items != null && Items.Count > 0)
                {
                    // A new collection is assigned instead of adding rows one by one, so the view
                    // gets a single change notification for ListItems.
                    ListItems = new ObservableCollection<RateHedgingQueryInterbankModel>(Items);
                }
                IsListNodata = ListItems == null || !(ListItems.Count > 0);
            }
            catch (Exception ex)
            { 
                // Any failure, including a missing CurCompany, is routed to ExManager and not
                // rethrown; IsListNodata is not updated on this path.
                ExManager.ProcessException(ex, "套保表查询失败", new ExceptonMessageWindow());
            }
        }
        protected override void PropertyChangedEx(string propertyName)
        {
            // A change of CurrentPageSize means the user moved to another page, so the current
            // page is fetched again.
            if ("CurrentPageSize" == propertyName)
            {
                InitData();
            }
            else if ("SelectItem" == propertyName)
            {
                if (SelectItem != null)
                {
                    // Only the newly selected row is marked checked; this method never resets the
                    // flag on the row selected before.
                    SelectItem.CheckedStatus = true;
                }
            }
        }
        public ICommand CreateTradeCommand
        {
            // The command is built on first access and cached, so every binding shares one
            // RelayCommand instance.
            get { return createTradeCommand ??
                    (createTradeCommand = new RelayCommand(OnCreateTradeAction)); }
        }
        /// <summary>
        /// 创建发起交易
        /// </summary>
        private void OnCreateTradeAction()
        {
            if (SelectItem == null)
            {
                ConfirmMessageBox.Show("请选择一条信息！");
                return;
            }
            GetCurTradeInfo();

        }
        public ICommand CreateBondCommand
        {
            get { return createBondCommand ?? (createBondCommand = new RelayCommand(OnCreateBondAction)); }
        }
        private void OnCreateBondAction()
        {

            // The dialog is modal and gets a fresh view model each time. ShowDialog returns null
            // or false on cancel or close, and only an explicit true result triggers a reload.
            var win = new RateHedgingCreateNewBondWindow();
            var vm = new RateHedgingCreateBondViewModel();
            win.DataContext = vm;
            win.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            var result = win.ShowDialog();
            if (result.HasValue && result.Value)
            {
                InitData();
            }
        }

        /// <summary>
        /// 获取当前交易信息
        /// </summary>
        private void GetCurTradeInfo()
        {
            // A new model is created on every call, so edits made in an earlier trade panel are
            // not carried over.
            CurTradeInfo = new RateTradeInfoModel();
            CurTradeInfo.ValDt = SelectItem.ValDt.ToNullableDateTime("");//起息日
            CurTradeInfo.CptlTxnExDat = SelectItem.ExDat.ToNullableDateTime("");//到期日
            CurTradeInfo.PySdIntRtTpCd = SelectItem.FnMktIntRtTpCd;	//计息方式
            CurTradeInfo.NmlPnpCcyCd = SelectItem.BondCcyCd; //币种
            if (!string.IsNullOrWhiteSpace(SelectItem.FcIntRt))
            {
                // The percent string is scaled to a fraction, for example "3.5%" becomes 3.5, then
                // 0.035, then "0.035". If parsing yields null, the null decimal concatenated with
                // "" gives an empty string.
                CurTradeInfo.PySdFixIR = SelectItem.FcIntRt.Replace("%", "").ToNullableDecimal() / 100 + "";//固息利率
            }
            CurTradeInfo.PySdIntArRlCd = ConvertIntArDyBssCd(SelectItem.IntArDyBssCd); //计提利率基础
            CurTradeInfo.PySdIntClMtdCd = SelectItem.IntPymtMtdCd; //计息方法代码映射
            CurTradeInfo.PySdIntPyFrqCd = ConvertYrIntPymtCnt(SelectItem.YrIntPymtCnt);//付息频率
            CurTradeInfo.PySdPyHolRlCd = ConvertIntPymtDayAdjRlCd(SelectItem.IntPymtDayAdjRlCd);//支付日调整规则
            // The floating-rate name, hedging method and trade direction are the same constants
            // for every trade created here, whatever the selected row holds.
            CurTradeInfo.PySdFtIRNm = "";//浮动利率名称
            CurTradeInfo.HdgMtdCd = "01";//套保方法
            CurTradeInfo.TradeDirectLeft ="本方支付";//交易方向

            // Receivers registered on PanelMsgToken get CurTradeInfo as OriginalData together with
            // the RateNewTrade flow type.
            PanelMsgDefinition interbankEt09Msg = new PanelMsgDefinition()
            {
                FlowType = FlowType.RateNewTrade,
                ChnNm = "发起交易",
                EngNm = "RateNewTrade",
                OriginalData = CurTradeInfo
            };
            base.MessengerInstance.Send<PanelMsgDefinition>(interbankEt09Msg,
                     ApplicationContext.Instance.PanelMsgToken);
        }

        /// <summary>
        /// 支付日调整规则转换
        /// </summary>
        /// <param name="oldIntPymtDayAdjRlCd"></param>
        /// <returns></returns>
        private string ConvertIntPymtDayAdjRlCd(string oldIntPymtDayAdjRlCd)
        {
            // The empty-string default is never returned, because every branch below assigns or
            // returns a value.
            string newIntPymtDayAdjRlCd = string.Empty;
            if (string.IsNullOrWhiteSpace(oldIntPymtDayAdjRlCd))
            {
                // Null or whitespace input is returned as given, so null stays null rather than
                // becoming empty.
                return oldIntPymtDayAdjRlCd;
            }
            switch (oldIntPymtDayAdjRlCd)
            {
                // Single-digit source codes become two-digit target codes, for example "3" gives
                // "01" and "5" gives "03". Any other value, such as "1", passes through unchanged.
                case "2":
                    newIntPymtDayAdjRlCd = "02";
                    break;
                case "5":
                    newIntPymtDayAdjRlCd = "03";
                    break;
                case "3":
                    newIntPymtDayAdjRlCd = "01";
                    break;
                case "4":
                    newIntPymtDayAdjRlCd = "04";
                    break;
                default:
                    newIntPymtDayAdjRlCd = oldIntPymtDayAdjRlCd;
                    break;
            }
            return newIntPymtDayAdjRlCd;
        }

        /// <summary>
        /// 计提利率基础转换
        /// </summary>
        /// <param name="oldIntArDyBssCd"></param>
        /// <returns></returns>
        private string ConvertIntArDyBssCd(string oldIntArDyBssCd)
        {
            string newIntArDyBssCd = string.Empty;
            if (string.IsNullOrWhiteSpace(oldIntArDyBssCd))
            {
                // Blank input is returned untouched. Unlisted codes such as "02" fall to the
                // default branch and are passed through, so the result may still be in the source
                // code set.
                return oldIntArDyBssCd;
            }
            switch (oldIntArDyBssCd)
            {
                case "01":
                    //实际/实际
                    newIntArDyBssCd = "51"; //实际/实际（ICMA）
                    break;
                // Both "05" and "03" map to "53". The output is therefore not reversible back to a
                // single source code.
                case "05":
                    //实际/365
                    newIntArDyBssCd = "53"; //实际/365F
                    break;
                case "08":
                    //实际/360
                    newIntArDyBssCd = "55"; //实际/360
                    break;
                case "03":
                    //实际/365F
                    newIntArDyBssCd = "53"; //实际/365F
                    break;
                case "04":
                    //实际/365
                    newIntArDyBssCd = "54"; //实际/365固定
                    break;
                // Input "07" yields "08", while input "08" yields "55". The same string has a
                // different meaning on each side of the mapping.
                case "07":
                    //30/360
                    newIntArDyBssCd = "08"; //30/360（US Basis）
                    break;
                default:
                    newIntArDyBssCd = oldIntArDyBssCd;
                    break;
            }
            return newIntArDyBssCd;
        }

        /// <summary>
        /// 年中付息次数转换
        /// </summary>
        /// <param name="oldYrIntPymtCnt"></param>
        /// <returns></returns>
        private string ConvertYrIntPymtCnt(string oldYrIntPymtCnt)
        {
            string newYrIntPymtCnt = string.Empty;
            if (string.IsNullOrWhiteSpace(oldYrIntPymtCnt))
            {
                // A blank frequency is returned as given, so the trade model receives null or
                // whitespace rather than a target code.
                return oldYrIntPymtCnt;
            }
            // The mapping is many-to-one. "01", "13" and "19" give "10". "02", "04", "12" and "20"
            // give "09". "03", "07", "14" and "21" give "08". "06", "08", "16" and "23" give "06".
            // "18" and "22" give "07". Codes not listed, such as "17", pass through unchanged.
            switch (oldYrIntPymtCnt)
            {
                case "01":
                    //到期
                    newYrIntPymtCnt = "10";
                    break;
                case "02":
                case "04":
                    //一年一次
                    newYrIntPymtCnt = "09";
                    break;
                case "03":
                    //半年一次
                    newYrIntPymtCnt = "08";
                    break;
                case "05":
                    //一年两次
                    newYrIntPymtCnt = "05";
                    break;
                case "06":
                    //一年四次
                    newYrIntPymtCnt = "06";
                    break;
                case "07":
                    //半年一次
                    newYrIntPymtCnt = "08";
                    break;
                case "08":
                    //一年四次
                    newYrIntPymtCnt = "06";
                    break;
                case "09":
                    //一年十二次
                    newYrIntPymtCnt = "04";
                    break;
                case "10":
                    //一年二十四次
                    newYrIntPymtCnt = "03";
                    break;
                case "11":
                    //一月一次
                    newYrIntPymtCnt = "11";
                    break;
                case "12":
                    //一年一次
                    newYrIntPymtCnt = "09";
                    break;
                case "13":
                    newYrIntPymtCnt = "10";
                    break;
                case "14":
                    //半年一次
                    newYrIntPymtCnt = "08";
                    break;
                case "15":
                    //一年两次
                    newYrIntPymtCnt = "05";
                    break;
                // This case maps to "06", like the other cases that carry the same inline label.
                case "16":
                    //一年四次
                    newYrIntPymtCnt = "06";
                    break;
                case "18":
                    //一年三次
                    newYrIntPymtCnt = "07";
                    break;
                case "19":
                    newYrIntPymtCnt = "10";
                    break;
                case "20":
                    //一年一次
                    newYrIntPymtCnt = "09";
                    break;
                case "21":
                    //半年一次
                    newYrIntPymtCnt = "08";
                    break;
                case "22":
                    //四个月一次
                    newYrIntPymtCnt = "07";
                    break;
                case "23":
                    //一年四次
                    newYrIntPymtCnt = "06";
                    break;
                default:
                    newYrIntPymtCnt = oldYrIntPymtCnt;
                    break;
            }
            return newYrIntPymtCnt;
        }
        #region 
        public ICommand DeleteBondCommand
        {
            get { return deleteBondCommand ?? (deleteBondCommand = new RelayCommand(DeleteBondAction)); }
        }
        private void DeleteBondAction()
        {
            try
            {
                // The selection check sits inside the try, so both it and the confirmation run
                // before any request is built.
                if (SelectItem == null)
                {
                    ConfirmMessageBox.Show("请选择要删除的债券！");
                    return;
                }
                if (ConfirmMessageBox.ShowConfirm("确定要删除该条债券信息吗？") == MessageBoxResult.OK)
                {
                    // SetQueryConditionK641 dereferences SelectItem without checking it, so it
                    // relies on the null check above. The "03" argument is copied into
                    // MntMnpltTpCd as the operation type.
                    RequestA0541K641 query = SetQueryConditionK641("03");
                    rateHedgingQueryInterbankBiz.AddOrDeleteBondInfo(query);
                    // The success message and the reload are reached only when AddOrDeleteBondInfo
                    // returns without throwing. A thrown error goes to ExManager, and the list is
                    // left as it was.
                    ConfirmMessageBox.Show("提示", "债券删除成功！");
                    InitData();
                }
            }
            catch (Exception ex)
            { 
                ExManager.ProcessException(ex, "数据获取失败", new ExceptonMessageWindow());
            }
        }
        private RequestA0541K641 SetQueryConditionK641(string mntMnpltTpCd)
        {
            var newRecord = new RequestA0541K641();
            newRecord.RcrdID = SelectItem.RcrdID;
            newRecord.BondCd = SelectItem.BondCd;
            newRecord.CstID = Environments.Instance.CurCompany.CompanyId;
            newRecord.MktCd = SelectItem.MktCd;
            newRecord.BondCcyCd = SelectItem.BondCcyCd;
            // Dates are converted from the displayed "yyyy/MM/dd" form to the "yyyyMMdd" form the
            // request carries.
            newRecord.ValDt = SelectItem.ValDt.ParseExactValueToStr
                ("yyyy/MM/dd", "yyyyMMdd");
            newRecord.ExDat = SelectItem.ExDat.ParseExactValueToStr
               ("yyyy/MM/dd", "yyyyMMdd");
            newRecord.IssuInstNm = SelectItem.IssuInstNm;
            if (!string.IsNullOrWhiteSpace(SelectItem.FcIntRt))
            {
                // Only the percent sign is stripped and the value is not divided, so "3.5%" is
                // sent as "3.5". This differs from GetCurTradeInfo, which scales the same field to
                // 0.035.
                newRecord.FcIntRt = SelectItem.FcIntRt.Replace("%", "");
            }
            newRecord.BondRtgLvlCd = SelectItem.BondRtgLvlCd;
            newRecord.FaceVal = SelectItem.FaceVal;
            newRecord.ByDt = SelectItem.ByDt.ParseExactValueToStr
                ("yyyy/MM/dd", "yyyyMMdd");
            newRecord.TxnPrc = SelectItem.TxnPrc;
            if (!string.IsNullOrWhiteSpace(SelectItem.YldRto))
            {
                // Unlike FcIntRt, the yield is scaled, so "4.2%" becomes "0.042". Text that
                // Object2Decimal cannot parse falls back to zero and is sent as "0". A blank yield
                // leaves the request field unassigned.
                newRecord.YldRto = (SelectItem.YldRto.Replace("%", "").Object2Decimal(decimal.Zero)
                            / 100).ToString();
            }
            // The code fields are copied raw, without the Convert methods used when building a
            // trade, so this request keeps the source code set.
            newRecord.IntArDyBssCd = SelectItem.IntArDyBssCd;
            newRecord.IntPymtMtdCd = SelectItem.IntPymtMtdCd;
            newRecord.IntPymtDayAdjRlCd = SelectItem.IntPymtDayAdjRlCd;
            newRecord.IntArDyBss = SelectItem.IntArDyBss;
            newRecord.BlmbrgTheTFPaymentInt = SelectItem.BlmbrgTheTFPaymentInt;
            newRecord.FnMktIntRtTpCd = SelectItem.FnMktIntRtTpCd;
            newRecord.YrIntPymtCnt = SelectItem.YrIntPymtCnt;
            newRecord.FnMkImtShrtNm = SelectItem.FnMkImtShrtNm;
            newRecord.MntMnpltTpCd = mntMnpltTpCd;

            return newRecord;
        }
        #endregion
        #endregion
    }
}
