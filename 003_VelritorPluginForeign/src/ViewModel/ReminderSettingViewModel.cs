/*
 * Backs a dialog where the current customer edits a list of price reminders. Each reminder pairs a
 * currency pair, a trade direction, a trade term, a reminder frequency and a target price. On the
 * first view load it fetches the eligible currency pairs, fills the fixed option lists, then
 * downloads the saved reminders and turns each one into a row whose selections point at those
 * option objects. The add, delete and selection-change commands edit rows in memory only. Confirm
 * validates every row, rejects duplicates and lists longer than 50, sends the whole list in one
 * save request and closes the window. Service failures go to ExManager rather than being thrown.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Windows.Input;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.View;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Allemex.Communication.VO;
using Velritor.Frame.CommonControl;
using System.Windows.Controls;
using Velritor.Plugin.Foreign.Bll.Service;
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Communication.VO.P8.A0551Z025;
using Velritor.Plugin.Foreign.Model;
using Allemex.Communication.VO.P8.A0551Z020;
using Allemex.Communication.VO.P1.P1030C005;

namespace Velritor.Plugin.Foreign.ViewModel
{
    public class ReminderSettingViewModel : BaseViewModel
    {
        /// <summary>
        /// Set after the first load so a later ViewLoaded call neither refetches nor wipes rows the
        /// user is editing.
        /// </summary>
        private bool _isLoaded;
        private IForwardPriceBllService _forwardPriceBllService;
        /// <summary>
        /// Shared parameter lookup, used here only to read the trade direction options.
        /// </summary>
        private ParamHandler paramHandler = ParamHandler.Instance;
        #region 字段
        /// <summary>
        /// Backing field for the grid's current row; this class only stores and exposes it.
        /// </summary>
        private CustPriceReminderInfoModel _selectedCustPriceReminder;

        #endregion

        public ReminderSettingViewModel()
        {
            _forwardPriceBllService = new ForwardPriceBllService();
        }

        #region  属性
        /// <summary>
        /// These are the rows shown in the grid and exactly the set sent on save. Loading clears
        /// and refills this same instance rather than replacing it.
        /// </summary>
        private ObservableCollection<CustPriceReminderInfoModel> _custPriceReminderInfoModelList = new ObservableCollection<CustPriceReminderInfoModel>();
        public ObservableCollection<CustPriceReminderInfoModel> CustPriceReminderInfoModelList
        {
            get { return _custPriceReminderInfoModelList; }
            set { Set(() => CustPriceReminderInfoModelList, ref _custPriceReminderInfoModelList, value); }
        }
        public CustPriceReminderInfoModel SelectedCustPriceReminder
        {
            get
            {
                return _selectedCustPriceReminder;
            }
            set
            {
                Set(() => SelectedCustPriceReminder, ref _selectedCustPriceReminder, value);
            }
        }
        /// <summary>
        /// Replaced as a whole on load, which raises the property change. Downloaded reminders are
        /// matched against this list by short English name.
        /// </summary>
        private ObservableCollection<CCYPAIRVo> _ccyPairEngShtNmList = new ObservableCollection<CCYPAIRVo>();
        /// <summary>
        /// 货币对数据
        /// Add:V3.0.10
        /// </summary>
        public ObservableCollection<CCYPAIRVo> CcyPairEngShtNmList
        {
            get { return _ccyPairEngShtNmList; }
            set { Set(() => CcyPairEngShtNmList, ref _ccyPairEngShtNmList, value); }
        }

        private List<Param> _txnTrmCdList = new List<Param>();
        /// <summary>
        /// 交易类型
        /// Add:V3.0.10
        /// </summary>
        public List<Param> TxnTrmCdList
        {
            get { return _txnTrmCdList; }
            set { Set(() => TxnTrmCdList, ref _txnTrmCdList, value); }
        }


        private List<Param> _fnMkTnDrcCdList = new List<Param>();
        /// <summary>
        /// 交易方向
        /// Add:V3.0.10
        /// </summary>
        public List<Param> FnMkTnDrcCdList
        {
            get { return _fnMkTnDrcCdList; }
            set { Set(() => FnMkTnDrcCdList, ref _fnMkTnDrcCdList, value); }

        }

        private List<Param> _rmndrFrqCdList = new List<Param>();
        /// <summary>
        /// 提醒频次
        /// Add:V3.0.10
        /// </summary>
        public List<Param> RmndrFrqCdList
        {
            get { return _rmndrFrqCdList; }
            set { Set(() => RmndrFrqCdList, ref _rmndrFrqCdList, value); }
        }
        private ICommand deleteCommand;
        /// <summary>
        /// DataGrid删除一行数据
        /// </summary>
        public ICommand DeleteCommand
        {
            get
            {
                // Created on first access and then cached, so the view always binds to the same
                // command instance; the other commands follow the same pattern.
                deleteCommand = deleteCommand ?? new RelayCommand<CustPriceReminderInfoModel>(OnDeleteAction);
                return deleteCommand;
            }
        }
        private ICommand addCommand;
        /// <summary>
        /// DataGrid增加一行数据
        /// </summary>
        public ICommand AddCommand
        {
            get
            {
                // The command parameter is the grid itself, so the new row can be scrolled into
                // view.
                addCommand = addCommand ?? new RelayCommand<DataGrid>(OnAddAction);
                return addCommand;
            }
        }
        private ICommand cancelCommand;
        /// <summary>
        /// 取消命令
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                cancelCommand = cancelCommand ?? new RelayCommand(OnCancelAction);
                return cancelCommand;
            }
        }
        private ICommand comfirmCommand;
        /// <summary>
        /// 确认命令
        /// </summary>
        public ICommand ComfirmCommand
        {
            get
            {
                comfirmCommand = comfirmCommand ?? new RelayCommand(OnConfirmAction);
                return comfirmCommand;
            }
        }
        private ICommand selectChangeCommand;
        /// <summary>
        /// 选择变化命令
        /// </summary>
        public ICommand SelectChangeCommand
        {
            get
            {
                // The parameter is the row whose selection changed.
                selectChangeCommand = selectChangeCommand ?? new RelayCommand<CustPriceReminderInfoModel>(OnSelectChangeAction);
                return selectChangeCommand;
            }
        }
        #endregion
        #region  初始化
        /// <summary>
        /// 视图加载后
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();

            // Order matters here. The option lists must be filled before the reminders are loaded,
            // because each downloaded reminder finds its selections by searching those lists. If
            // the reminders were loaded first, every selection would be null and confirm would
            // reject every row.
            if (!_isLoaded)
            {
                GetCcyPairEngShtNmList();
                InitComboxData();
                GetCustPriceReminderInfosData();
                _isLoaded = true;
            }
        }
        /// <summary>
        /// 获取货币对数据
        /// Add:V3.0.10
        /// </summary>
        private void GetCcyPairEngShtNmList()
        {
            try
            {
                // If the response or its pair group is null, the list keeps its current contents.
                ResponseA0551EA21 ccyPairs = _forwardPriceBllService.RequestCcyPairDataList("2");
                if (ccyPairs != null && ccyPairs.CCYPAIRGUP != null)
                {
                    // Keeps only pairs whose FnMkTnTpCd is one of the two listed codes and whose
                    // FXPrcDetrModCd is "10".
                    List<CCYPAIRVo> models = ccyPairs.CCYPAIRGUP.Where(item => (item.FnMkTnTpCd == "00000998" || item.FnMkTnTpCd == "00000999") && item.FXPrcDetrModCd == "10").ToList();
                    CcyPairEngShtNmList = new ObservableCollection<CCYPAIRVo>(models);
                }
            }
            catch (Exception ex)
            {
                // On failure the list stays empty, so new rows get no pair and loaded rows cannot
                // match one.
                ExManager.ProcessException(ex, "货币对数据请求失败！", true);
            }
        }
        /// <summary>
        /// 初始化交易类型、交易方向、提醒频次下拉数据
        /// Add:V3.0.10
        /// </summary>
        private void InitComboxData()
        {
            // The term options are fixed in code. ParVal is the value sent to the server, and
            // OnAddAction also looks up "TODAY" by its ParmNm to set the default.
            TxnTrmCdList.Clear();
            TxnTrmCdList.Add(new Param { ParVal = "39", ParmNm = "TODAY", SeqNo = "0" });
            TxnTrmCdList.Add(new Param { ParVal = "40", ParmNm = "TOM", SeqNo = "1" });
            TxnTrmCdList.Add(new Param { ParVal = "00", ParmNm = "SPOT", SeqNo = "2" });

            FnMkTnDrcCdList.Clear();
            // Only the entries named "买入" and "卖出" are offered. OnAddAction picks "卖出" by name, so
            // renaming these parameters changes the default for new rows.
            FnMkTnDrcCdList = paramHandler.GetParamBySrcEntId(ParamKeys.KeyFnMkTnDrcCd).ToList().Where(item => item.ParmNm == "买入" || item.ParmNm == "卖出").ToList();

            RmndrFrqCdList.Clear();
            // The frequency options are fixed in code; "首次" is the default for new rows.
            RmndrFrqCdList.Add(new Param { ParVal = "07", ParmNm = "每天" });
            RmndrFrqCdList.Add(new Param { ParVal = "08", ParmNm = "首次" });
        }
        /// <summary>
        /// 获取价格提醒数据
        /// Add:V3.0.10
        /// </summary>
        private void GetCustPriceReminderInfosData()
        {
            try
            {
                RequestA0551Z025 request = new RequestA0551Z025();
                // The company and user come from the environment singleton; the save request sets
                // the same three fields.
                request.CstID = Environments.Instance.CurCompany.CompanyId;
                request.EmpeIdLandNm = Environments.Instance.CurUser.EmpeIdLandNm;
                request.EntpOprID = Environments.Instance.CurUser.EntpOprId;
                List<CustPriceReminderInfo> list = _forwardPriceBllService.RequestCustPriceReminderList(request);
                // A null list leaves the existing rows untouched, while an empty list clears them.
                if (list != null)
                {
                    CustPriceReminderInfoModelList.Clear();
                    #region 转换成视图层model
                    foreach (var item in list)
                    {
                        CustPriceReminderInfoModel model = new CustPriceReminderInfoModel();
                        // Each code from the server is matched to the option object with the same
                        // value so the grid's selectors can show it. A code with no match gives
                        // null: a reminder whose TxnTrmCd is not "39", "40" or "00" gets no term,
                        // and confirm rejects it until one is chosen.
                        model.SelectedCCYPAIRVo = CcyPairEngShtNmList.FirstOrDefault(item1 => item1.CcyPairEngShtNm == item.CcyPairEngShtNm);
                        model.SelectedFnMkTnDrcCd = FnMkTnDrcCdList.FirstOrDefault(item1 => item1.ParVal == item.FnMkTnDrcCd);
                        // Only "01", after trimming, is shown as "即期"; any other value shows
                        // blank. Save always writes "01" back.
                        model.FrCltFxTnPDTpCd = item.FrCltFxTnPDTpCd.Trim() == "01" ? "即期" : "";
                        model.SelectedRmndrFrqCd = RmndrFrqCdList.FirstOrDefault(item1 => item1.ParVal == item.RmndrFrqCd);
                        model.TrgtPrc = item.TrgtPrc;
                        model.SelectedTxnTrmCd = TxnTrmCdList.FirstOrDefault(item1 => item1.ParVal == item.TxnTrmCd);
                        CustPriceReminderInfoModelList.Add(model);
                    }
                    #endregion
                }

            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "查询价格提醒数据请求失败！", true);
            }
        }
        #endregion
        #region 函数操作
        /// <summary>
        /// 选择变化动作
        /// </summary>
        /// <param name="currentSelectedItems"></param>
        private void OnSelectChangeAction(CustPriceReminderInfoModel currentSelectedItems)
        {
            if (currentSelectedItems != null)
            {
                // The price typed for the earlier selection is dropped. The empty price then
                // blocks confirm until a new price is entered.
                currentSelectedItems.TrgtPrc = null;
            }
        }
        /// <summary>
        /// 保存价格提醒数据
        /// </summary>
        private void OnConfirmAction()
        {
            // Rows are checked in order, and the first bad row stops the save with a message;
            // nothing is sent in that case.
            foreach (var item in CustPriceReminderInfoModelList)
            {
                if (item.SelectedCCYPAIRVo == null
                    || item.SelectedFnMkTnDrcCd == null
                    || item.SelectedRmndrFrqCd == null
                || item.SelectedTxnTrmCd == null
                || string.IsNullOrWhiteSpace(item.TrgtPrc))
                {
                    ConfirmMessageBox.Show("请输入正确的数据格式！");
                    return;
                }
                // ValidTrgtPrc returns true when the price fails its format checks, so true here
                // means the row is rejected.
                if (ValidTrgtPrc(item.TrgtPrc, item.SelectedCCYPAIRVo))
                {
                    ConfirmMessageBox.Show("目标价格格式输入不对！");
                    return;
                }
            }
            //判断货币对交易方向是否相同
            var distincts = CustPriceReminderInfoModelList.GroupBy(item => new { TrgtPrc = item.TrgtPrc.ToNullableDecimal(), item.SelectedCCYPAIRVo.CcyPairEngShtNm, FnMkTnDrcCd = item.SelectedFnMkTnDrcCd.ParVal, RmndrFrqCd = item.SelectedRmndrFrqCd.ParVal, TxnTrmCd = item.SelectedTxnTrmCd.ParVal });
            foreach (var item in distincts)
            {
                if (item.Count() > 1)
                {
                    ConfirmMessageBox.Show("相同货币对，数据不能一样，请重新输入！");
                    return;
                }
            }
            // The 50-row cap is checked only after every row has passed validation.
            if (CustPriceReminderInfoModelList.Count > 50)
            {
                ConfirmMessageBox.Show("数据超过50条，请重新输入！");
                return;
            }
            try
            {
                RequestA0551Z020 request = new RequestA0551Z020();
                request.CstID = Environments.Instance.CurCompany.CompanyId;
                request.EmpeIdLandNm = Environments.Instance.CurUser.EmpeIdLandNm;
                request.EntpOprID = Environments.Instance.CurUser.EntpOprId;
                // The request carries the full grid contents, including unchanged rows, not just
                // the edits.
                List<CustPriceReminderInfo> list = new List<CustPriceReminderInfo>();
                foreach (var item in CustPriceReminderInfoModelList)
                {
                    CustPriceReminderInfo itemTemp = new CustPriceReminderInfo();
                    itemTemp.CcyPairEngShtNm = item.SelectedCCYPAIRVo.CcyPairEngShtNm;
                    itemTemp.FnMkTnDrcCd = item.SelectedFnMkTnDrcCd.ParVal;
                    // The product type is always "01", the only value the load displays as "即期".
                    itemTemp.FrCltFxTnPDTpCd = "01";
                    itemTemp.RmndrFrqCd = item.SelectedRmndrFrqCd.ParVal;
                    itemTemp.TrgtPrc = item.TrgtPrc;
                    itemTemp.TxnTrmCd = item.SelectedTxnTrmCd.ParVal;
                    list.Add(itemTemp);
                }
                request.TransactionlistGroup = list;
                _forwardPriceBllService.SaveCustPriceReminderList(request);
                // The window closes only if the save call returns without throwing. On failure it
                // stays open with the edits intact.
                if (Window != null)
                {
                    Window.Close();
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "保存价格提醒数据请求失败！", true);
            }
        }
        /// <summary>
        /// 验证目标价格格式
        /// </summary>
        /// <param name="price"></param>
        /// <param name="cCYPAIRVo"></param>
        /// <returns></returns>
        private bool ValidTrgtPrc(string price, CCYPAIRVo cCYPAIRVo)
        {
            // Returns true when the price is rejected. Blank text, or text ToNullableDecimal gives
            // no value for, is rejected first.
            if (string.IsNullOrWhiteSpace(price))
                return true;
            if (!price.ToNullableDecimal().HasValue)
                return true;
            if (price.Contains('.'))
            {
                string[] s = price.Split('.');
                // An integer part of more than one character that starts with '0' is rejected. For
                // example, "01.5" fails, while "0.5" and ".5" pass this check.
                if (s[0].Count() > 1 && s[0].FirstOrDefault() == '0')
                    return true;
                // These are the fraction digits. "1." gives an empty fraction and skips the
                // precision check.
                string s1 = s.Length == 2 ? s[1] : "";
                if (!string.IsNullOrWhiteSpace(s1))
                {
                    // The allowed number of decimal places comes from the pair's SpotExrtSnbit. If
                    // that value is missing or not an integer, any number of places is accepted.
                    // With SpotExrtSnbit "4", "6.1234" passes and "6.12345" fails.
                    int? size = (cCYPAIRVo != null ? cCYPAIRVo.SpotExrtSnbit : "").ToNullableInt();
                    if (size == null)
                        return false;
                    if (s1.Length > size)
                        return true;
                }
            }
            else
            {
                // A whole number with a leading zero is rejected: "012" fails, while "0" and "12"
                // pass.
                if (price.Count() > 1 && price.FirstOrDefault() == '0')
                    return true;
            }
            return false;
        }
        public void OnCancelAction()
        {
            // Closes the dialog without sending anything to the server.
            if (Window != null)
            {
                Window.Close();
            }
        }
        /// <summary>
        /// 删除一行操作
        /// </summary>
        /// <param name="custPriceReminderInfoModel"></param>
        private void OnDeleteAction(CustPriceReminderInfoModel custPriceReminderInfoModel)
        {
            // A null row from the grid is ignored.
            if (custPriceReminderInfoModel == null)
            {
                return;
            }
            CustPriceReminderInfoModelList.Remove(custPriceReminderInfoModel);
        }
        /// <summary>
        /// 增加一行操作
        /// </summary>
        /// <param name="dataGrid"></param>
        private void OnAddAction(DataGrid dataGrid)
        {
            // Defaults for a new row: the first pair, "卖出", "TODAY" and "首次". The empty price
            // makes confirm reject the row until a price is entered. If an option list is empty,
            // that selection is null.
            CustPriceReminderInfoModel model = new CustPriceReminderInfoModel
            {
                SelectedCCYPAIRVo = CcyPairEngShtNmList.FirstOrDefault(),
                SelectedFnMkTnDrcCd = FnMkTnDrcCdList.FirstOrDefault(item => item.ParmNm == "卖出"),
                FrCltFxTnPDTpCd = "即期",
                SelectedTxnTrmCd = TxnTrmCdList.FirstOrDefault(item => item.ParmNm == "TODAY"),
                SelectedRmndrFrqCd = RmndrFrqCdList.FirstOrDefault(item => item.ParmNm == "首次"),
                TrgtPrc = ""
            };
            CustPriceReminderInfoModelList.Add(model);
            // Scrolls so the row just appended at the end of the list is visible.
            ScrollIntoView(dataGrid, model);
        }
        /// <summary>
        /// 滚动下本行数据显示区
        /// </summary>
        /// <param name="datagrid"></param>
        /// <param name="obj"></param>
        private void ScrollIntoView(DataGrid datagrid, object obj)
        {
            // Does nothing if either argument is null.
            if (datagrid != null && obj != null)
            {
                datagrid.ScrollIntoView(obj);
            }
        }

        #endregion
    }
}
