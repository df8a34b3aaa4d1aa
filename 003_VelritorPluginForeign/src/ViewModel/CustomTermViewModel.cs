/*
 * Backs a dialog where the user picks a first and last maturity date and a reminder frequency to
 * build a custom set of trade terms. ViewLoaded must run before confirming, since it creates the
 * forward price service and fills the frequency list. On confirm, after the inputs are checked,
 * the type set by the constructor picks the path. Type "0" sends the request to the service and
 * keeps the returned start dates for GetExDatInfos, while any other type only keeps the built
 * request for GetRequestZ001. Both paths then set DialogResult to true so the caller can read the
 * result.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.Bll.Service;
using Allemex.Common.Env;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.View;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0551PF15;
using Allemex.Communication.VO.P8.A0551Z001;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using Allemex.Core.Ex;
using Allemex.Core.Extension;

namespace Velritor.Plugin.Foreign.ViewModel
{
    public class CustomTermViewModel : BaseViewModel
    {
        /// <summary>
        /// 询价单service
        /// </summary>
        private IForwardPriceBllService _forwardPriceBllService;

        /// <summary>
        /// Count of terms the customer already added by hand; only the legacy constructor sets it,
        /// and OnConfirmAction adds it to the returned count to enforce the 50-term cap.
        /// </summary>
        private int _addManuallyListCount = 0;

        private string _ccyPairEngShtNm;//货币对代码

        private DateTime? startTime;
        /// <summary>
        /// 到期日起
        /// </summary>
        public DateTime? StartTime
        {
            get { return startTime; }
            set { Set(() => StartTime, ref startTime, value); }
        }

        private DateTime? _endTime;
        /// <summary>
        /// 到期日止
        /// </summary>
        public DateTime? EndTime
        {
            get { return _endTime; }
            set { Set(() => EndTime, ref _endTime, value); }
        }

        private Allemex.Communication.VO.P1.P1030C005.Param _selectedRmndrFrqCd;
        /// <summary>
        ///提醒频率
        /// </summary>
        public Allemex.Communication.VO.P1.P1030C005.Param SelectedRmndrFrqCd
        {
            get { return _selectedRmndrFrqCd; }
            set { Set(() => SelectedRmndrFrqCd, ref _selectedRmndrFrqCd, value); }
        }

        private ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param> _rmndrFrqCdDataSource
            = new ObservableCollection<Param>();
        /// <summary>
        /// 提醒频率列表
        /// </summary>
        public ObservableCollection<Allemex.Communication.VO.P1.P1030C005.Param> RmndrFrqCdDataSource
        {
            get { return _rmndrFrqCdDataSource; }
            set { Set(() => RmndrFrqCdDataSource, ref _rmndrFrqCdDataSource, value); }
        }

        /// <summary>
        /// 生成的非标准期限列表
        /// </summary>
        private List<Allemex.Communication.VO.P8.A0551PF15.ExDatInfo> _exDatInfoList = new List<ExDatInfo>();

        #region 对外方法
        /// <summary>
        /// Returns the live list, not a copy; it is refilled only when a type "0" confirm gets a
        /// non-empty response within the cap.
        /// </summary>
        public List<Allemex.Communication.VO.P8.A0551PF15.ExDatInfo> GetExDatInfos()
        {
            return _exDatInfoList;
        }

        /// <summary>
        /// Stays null unless a confirm with a type other than "0" gets past the input checks.
        /// </summary>
        private RequestA0551Z001 getRequestZ001;
        public RequestA0551Z001 GetRequestZ001 => getRequestZ001;
        #endregion

        #region 处理命令
        private ICommand cancelCommand;
        public ICommand CancelCommand { get => cancelCommand ?? (cancelCommand = new RelayCommand(OnCancelAction)); }

        private ICommand confirmCommand;
        /// <summary>
        /// Set only by the string constructor; "0", the default, makes confirm call the service,
        /// and any other value only builds the request.
        /// </summary>
        private string type = "0";

        /// <summary>
        /// 询价确认命令
        /// </summary>
        public ICommand ConfirmCommand { get => confirmCommand ?? (confirmCommand = new RelayCommand(OnConfirmAction)); }

        private DateTime? _txnSrtDt;
        /// <summary>
        /// 首笔到期 日
        /// </summary>
        public DateTime? TxnSrtDt
        {
            get { return _txnSrtDt; }
            set { Set(() => TxnSrtDt, ref _txnSrtDt, value); }
        }

        private DateTime? _txnTmDt;
        /// <summary>
        /// 最后一笔到期 日
        /// </summary>
        public DateTime? TxnTmDt
        {
            get { return _txnTmDt; }
            set { Set(() => TxnTmDt, ref _txnTmDt, value); }
        }
        /// <summary>
        /// 确定命令事件处理器
        /// </summary>
        private void OnConfirmAction()
        {
            // Both dates and a frequency are required; GetRequest reads SelectedRmndrFrqCd.ParVal,
            // so this check keeps it from being null there.
            if (!TxnSrtDt.HasValue || !TxnTmDt.HasValue || SelectedRmndrFrqCd ==null)
            {
                ConfirmMessageBox.Show("请输入正确的参数");
                return;
            }
            // Equal dates pass; only a first date after the last one is rejected.
            if (TxnSrtDt.Value > TxnTmDt.Value)
            {
                ConfirmMessageBox.Show("首笔到期日要小于最后一笔到期日");
                return;
            }

            if (type == "0")
            {
                try
                {
                    ResponseA0551Z001 response = _forwardPriceBllService.RequestCustomTermList(GetRequest());
                    if (response != null && response.TransactionlistGroup != null)
                    {
                        // Existing manual terms plus returned terms may not exceed 50: with 45
                        // already added and 6 returned, 51 is rejected, the list stays as it was
                        // and the dialog stays open.
                        if (_addManuallyListCount + response.TransactionlistGroup.Count > 50)
                        {
                            ConfirmMessageBox.Show("非标准数据超过50条！");
                            return;
                        }
                        // The old list is cleared only when the response has entries, so an empty
                        // or null response leaves earlier terms in place while the dialog still
                        // closes with true.
                        if (response.TransactionlistGroup.Count > 0)
                        {
                            _exDatInfoList.Clear();
                            foreach (var rinfo in response.TransactionlistGroup)
                            {
                                Allemex.Communication.VO.P8.A0551PF15.ExDatInfo dateInfo = new ExDatInfo();
                                dateInfo.ExDat = rinfo.TxnDtStrt;
                                _exDatInfoList.Add(dateInfo);
                            }
                        }
                    }
                    // DialogResult is set only after the list is updated, so a caller reading
                    // GetExDatInfos once the dialog returns sees the new terms.
                    if (Window != null) Window.DialogResult = true;
                }
                catch (Exception ex)
                {
                    // The dialog result is not set on this path, so the dialog stays open after
                    // the error is reported.
                    ExManager.ProcessException(ex, "生成自定义交易期限失败！", true);
                }
            }
            else
            {
                getRequestZ001 = GetRequest();
                if (Window != null) Window.DialogResult = true;
            }
        }

        private RequestA0551Z001 GetRequest()
        {
            RequestA0551Z001 request = new RequestA0551Z001();
            // Null when the string constructor was used, since only the legacy constructor sets
            // the currency pair.
            request.CcyPairEngShtNm = this._ccyPairEngShtNm;
            request.CstID = Environments.Instance.CurCompany.CompanyId;
            // Dates go out as yyyyMMdd text; the nulls that ?. allows cannot occur when called
            // from OnConfirmAction, which checks both dates first.
            request.TxnSrtDt = TxnSrtDt?.ToString("yyyyMMdd");
            request.TxnTmDt = TxnTmDt?.ToString("yyyyMMdd");
            request.CFSmyFrqCd = SelectedRmndrFrqCd.ParVal;
            request.AncInd = "1";
            return request;
        }
        /// <summary>
        ///取消命令事件处理器
        /// </summary>
        public void OnCancelAction()
        {
            // Closes without setting DialogResult, so the caller can tell a cancel from a confirm.
            if (Window != null) Window.Close();
        }
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="businessDate"></param>
        /// <param name="interestDate"></param>
        /// <param name="addManuallyNonListCount">当前套餐已有的方式客户自行添加的交易笔数</param>
        public CustomTermViewModel(string businessDate, string interestDate, int addManuallyNonListCount, string ccyPairEngShtNm)
        {

            _addManuallyListCount = addManuallyNonListCount;//方式2：客户自行添加交易期限
            _ccyPairEngShtNm = ccyPairEngShtNm;

            // The legacy dialog's date range runs from now to five years ahead, while InitDate
            // places both maturity dates on one starting day.
            this.StartTime = DateTime.Now;//初始化起始日

            this.EndTime = DateTime.Now.AddYears(5);//初始化5年期

            InitDate(businessDate, interestDate);
        }
        /// <summary>
        /// 新版询价构造函数
        /// </summary>
        public CustomTermViewModel(string fromType)
        {
            this.type = fromType;
            // The new dialog starts the range and both maturity dates at tomorrow, with the range
            // ending five years from now.
            StartTime = DateTime.Now.AddDays(1);
            this.TxnSrtDt = DateTime.Now.AddDays(1);
            this.EndTime = DateTime.Now.AddYears(5);//初始化5年期
            this.TxnTmDt = DateTime.Now.AddDays(1);
        }


        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // The service is created here rather than in a constructor, so a type "0" confirm
            // needs the view to have loaded first.
            _forwardPriceBllService = new ForwardPriceBllService();
            InitRmndrFrqCds();
        }

        /// <summary>
        /// 根据业务日期初始化首笔及最后一笔到期日
        /// </summary>
        private void InitDate(string businessDate, string interestDate)
        {
            DateTime? dateTime = null;
            //优先显示起息日，为空则显示业务日期
            if (!string.IsNullOrWhiteSpace(interestDate))
            {
                dateTime = interestDate.ParseDateNullValue("yyyy/MM/dd");
            }
            // A null or DateTime.MinValue result counts as no date, so the business date is tried
            // next and the current time last; a blank interest date and a valid business date put
            // both maturity dates on the business date.
            if (!dateTime.HasValue || dateTime.Value == DateTime.MinValue)
            {
                if (!string.IsNullOrWhiteSpace(businessDate))
                {
                    dateTime = businessDate.ParseDateNullValue("yyyy/MM/dd");
                }
            }

            if (!dateTime.HasValue || dateTime.Value == DateTime.MinValue)
            {
                dateTime = DateTime.Now;
            }

            // Both maturity dates start equal, which passes the first-not-after-last check in
            // OnConfirmAction.
            this.TxnSrtDt = dateTime;
            this.TxnTmDt = dateTime;
        }
        #region 私有方法

        private void InitRmndrFrqCds()
        {
            List<Param> paramList = ParamHandler.Instance.GetParamBySrcEntId("325835");
            // Replacing the collection raises a change for RmndrFrqCdDataSource;
            // SelectedRmndrFrqCd is not set here, so the user must pick one before confirming.
            this.RmndrFrqCdDataSource = ParamHelper.ToObservableCollectionWithClone(paramList, true);
        }

        #endregion //私有方法
    }
}
