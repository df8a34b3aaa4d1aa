/*
 * View model for a dialog where the user applies to extend an existing foreign exchange deal.
 * ViewLoaded loads the deal into Transactiondetail, fills the term list and sets the allowed range
 * for the new maturity date; the deal data must be present before any command runs. Choosing a
 * term calls the PW02 lookup to get a settlement date, and choosing a date calls the PW03 lookup
 * to get back a term code, so the two fields stay in step. Submission validates its own rule set,
 * sends an E622 request with a single extension entry, and closes the dialog with a true result
 * after a successful reply.
 */
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Input;
using Allemex.Core.Extension;
using Allemex.Core.Ex;
using Allemex.Communication.VO.P8.A0551E622;
using Velritor.Plugin.Foreign.Bll.Service;
using Velritor.Plugin.Foreign.ForeignHelper;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0551PW02;
using Allemex.Communication.VO.P8.A0551PW03;
using Velritor.Frame.CommonControl;
using Allemex.Common.UIFrame.Flow;
using System.Windows;
using System.Windows.Controls;
using Allemex.Common.Utils;
using Allemex.Common;
using Allemex.Common.Env;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// 申请展期
    /// </summary>
    public class ExhibitionApplyViewModel : CTransForwardSwapDetailViewModel
    {
        /// <summary>
        /// Used for the PW02 term-to-date and PW03 date-to-term lookups.
        /// </summary>
        private IQuickLockPriceBllService quicklockservice = new QuickLockPriceBllService();
        /// <summary>
        /// Used only to send the extension application.
        /// </summary>
        private ISettlementForwardBllService service = new SettlementForwardService();
        /// <summary>
        /// Key of the rule set that SetValidtionRule registers and OnSubmissionAction validates, so
        /// both must use the same string.
        /// </summary>
        string exhibitionApplyRule = "ExhibitionApplyRule";
        private CompanyInfo curCompany = Environments.Instance.CurCompany;
        private UserInfo curUser = Environments.Instance.CurUser;

        /// <summary>
        /// Term codes that PW03 may return but that are shown as "99" instead of as themselves.
        /// </summary>
        private List<String> NonStandardTermCd = new List<String>() { "39", "40", "00" };

        /// <summary>
        /// 展期期限
        /// </summary>
        string exhibitionTermCd = "";
        /// <summary>
        /// The setter only raises change notification; the lookups run from TermCdCommand, so
        /// setting this from code does not query PW02.
        /// </summary>
        public string ExhibitionTermCd
        {
            get { return exhibitionTermCd; }
            set
            {
                Set(() => ExhibitionTermCd, ref exhibitionTermCd, value);
            }
        }

        /// <summary>
        /// 展期期限列表
        /// </summary>
        ObservableCollection<Param> exhibitionPeriodTermList = new ObservableCollection<Param>();
        public ObservableCollection<Param> ExhibitionPeriodTermList
        {
            get { return exhibitionPeriodTermList; }
            set
            {
                Set(() => ExhibitionPeriodTermList, ref exhibitionPeriodTermList, value);
            }
        }

        /// <summary>
        /// 展期到期日
        /// </summary>
        DateTime? extensionDate;
        /// <summary>
        /// Null means no date is chosen, which fails validation; it is cleared when term "99" is
        /// picked or when PW02 returns no date.
        /// </summary>
        public DateTime? ExtensionDate
        {
            get { return extensionDate; }
            set { Set(() => ExtensionDate, ref extensionDate, value); }
        }

        /// <summary>
        /// Stays MinValue if the PW02 lookup in CreateMinMaxSetlDt fails, and ViewLoaded then
        /// formats that value into ExhibitionPeriodDt as "0001/01/01".
        /// </summary>
        DateTime extensionMaxDate = DateTime.MinValue;
        /// <summary>
        /// 展期到期日最大日期
        /// </summary>
        public DateTime ExtensionMaxDate
        {
            get
            {
                return extensionMaxDate;
            }
            set
            {
                Set(() => ExtensionMaxDate, ref extensionMaxDate, value);
            }
        }

        /// <summary>
        /// Taken from RemoteSetlDt in CreateMinMaxSetlDt.
        /// </summary>
        DateTime extensionMinDate = DateTime.MinValue;
        /// <summary>
        /// 展期到期日最小日期
        /// </summary>
        public DateTime ExtensionMinDate
        {
            get { return extensionMinDate; }
            set { Set(() => ExtensionMinDate, ref extensionMinDate, value); }
        }
        /// <summary>
        /// 申请理由
        /// </summary>
        string exhibitionReason = "";
        public string ExhibitionReason
        {
            get { return exhibitionReason; }
            set { Set(() => ExhibitionReason, ref exhibitionReason, value); }
        }

        /// <summary>
        /// 展期截止日期
        /// </summary>
        string exhibitionPeriodDt = "";
        /// <summary>
        /// Held as "yyyy/MM/dd" text and parsed again on submission; if parsing fails, LastExnTxnDt
        /// is left off the request.
        /// </summary>
        public string ExhibitionPeriodDt
        {
            get { return exhibitionPeriodDt; }
            set { Set(() => ExhibitionPeriodDt, ref exhibitionPeriodDt, value); }
        }

        ICommand termCdCommand;
        /// <summary>
        /// Created on first access and reused, so bindings always get the same instance.
        /// </summary>
        public ICommand TermCdCommand
        {
            get
            {
                if (termCdCommand == null)
                {
                    termCdCommand = new RelayCommand(OnTermCdAction);
                }
                return termCdCommand;
            }
        }
        ICommand setlDtCommand;
        /// <summary>
        /// Runs after the date is changed and derives the term from it.
        /// </summary>
        public ICommand SetlDtCommand
        {
            get
            {
                if (setlDtCommand == null)
                {
                    setlDtCommand = new RelayCommand(OnSetlDtAction);
                }
                return setlDtCommand;
            }
        }

        ICommand submissionCommand;
        public ICommand SubmissionCommand
        {
            get
            {
                return submissionCommand ?? (submissionCommand = new RelayCommand(OnSubmissionAction));
            }
        }

        ICommand cancelCommand;
        public ICommand CancelCommand
        {
            get
            {
                return cancelCommand ?? (cancelCommand = new RelayCommand(OnCancelAction));
            }
        }

        /// <summary>
        /// 构造实例并传入外汇展期占资的ID
        /// </summary>
        /// <param name="fxTnARID"></param>
        public ExhibitionApplyViewModel(string fxTnARID)
        {
            // Only the flow settings and ID are stored here; the deal data is fetched later in
            // ViewLoaded.
            this.FlowType = FlowType.ExhibitionApply;

            this.SubFlowType = "Detail";
            this.FxTnARID = fxTnARID;
        }

        /// <summary>
        /// Order matters: QueryDataInfo must fill Transactiondetail before anything else, because
        /// the lookups read it. CreateMinMaxSetlDt must run before ExtensionMaxDate is formatted.
        /// </summary>
        public override void ViewLoaded()
        {
            //查询数据
            QueryDataInfo();

            // If no deal was loaded, the view keeps its empty list and date range.
            if (Transactiondetail == null) return;
            this.Title = "展期";

            //展期期限列表
            List<Param> list = ForeignHelper.ForeignHelper.Instance.GetOneDayTo1YTermParams();
            ExhibitionPeriodTermList = new ObservableCollection<Param>(list);

            //展期到期日范围最大最小日期
            CreateMinMaxSetlDt();
            // InvariantCulture keeps the slashes as literal separators whatever the user's culture
            // is.
            ExhibitionPeriodDt = ExtensionMaxDate.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 根据选择的期限自动加载交割日期
        /// </summary>
        private void OnTermCdAction()
        {
            // "99" is not sent to PW02; the date is cleared so the user picks one, and that date
            // then goes through PW03.
            if (ExhibitionTermCd == "99")
            {
                ExtensionDate = null;
                return;
            }
            // A null result, from a failed lookup or a date that cannot be parsed, also clears the
            // date.
            ExtensionDate = TermCdChangeByPW02(ExhibitionTermCd);
        }
        private void OnSetlDtAction()
        {
            SetlDtChangeByPW03(ExtensionDate);
        }
        /// <summary>
        /// 期限改变调用PW02计算交割日
        /// </summary>
        /// <param name="TermCd"></param>
        /// <returns></returns>
        private DateTime? TermCdChangeByPW02(string TermCd)
        {
            // The request pairs the deal's currency pair and its DstlDlvDt, used as the trade
            // date, with the chosen term code.
            RequestA0551PW02 reqpw02 = new RequestA0551PW02();
            reqpw02.CcyPairEngShtNm = Transactiondetail.CcyPairEngShtNm;
            reqpw02.FxSwapStdDdlnCd = TermCd;
            reqpw02.TxnDt = Transactiondetail.DstlDlvDt;
            try
            {
                // The result is null when the response is null, its SDDt is empty or not in
                // yyyyMMdd form, or the call throws; an error is reported with the flag set to
                // false and also gives null.
                DateTime tempDatetime = DateTime.MinValue;
                //获取交割期限查询
                ResponseA0551PW02 respepw02 = quicklockservice.QuerySettlementDay(reqpw02);
                //交割日查询
                if (respepw02 != null
                    && !string.IsNullOrEmpty(respepw02.SDDt)
                    && DateTime.TryParseExact(respepw02.SDDt, "yyyyMMdd", ifp, DateTimeStyles.None, out tempDatetime))
                {
                    return tempDatetime;
                }
            }
            catch (Exception e)
            {
                ExManager.ProcessException(e, "展期交易期限查找交割日期报错", false);
                return null;
            }
            return null;
        }

        /// <summary>
        /// 新交割日改变时调用PW03查找期限
        /// </summary>
        /// <param name="sDDt"></param>
        private void SetlDtChangeByPW03(DateTime? sDDt)
        {
            // Without a currency pair or a real date there is nothing to look up, so the term is
            // left as it is.
            if (string.IsNullOrEmpty(Transactiondetail.CcyPairEngShtNm) ||
                sDDt == null || sDDt == DateTime.MinValue) return;
            RequestA0551PW03 reqpw03 = new RequestA0551PW03();
            reqpw03.CcyPairEngShtNm = Transactiondetail.CcyPairEngShtNm;
            // The cast cannot fail because null dates returned above.
            reqpw03.SDDt = ((DateTime)sDDt).ToString("yyyyMMdd");
            reqpw03.TxnDt = Transactiondetail.DstlDlvDt;
            // Unlike PW02, PW03 also takes the handling institution ID from the sign cache.
            reqpw03.TELTEVANInsID = Allemex.Common.Cache.SignCache.Instance.GetHdlInsID();
            try
            {
                //期限查询
                ResponseA0551PW03 respepw03 = quicklockservice.QueryTradingDeadline(reqpw03);
                if (respepw03 != null)
                {
                    //如果交割日不是银行挂牌交割日弹出提示
                    if (respepw03.RefOfrInd == "N")
                    {
                        // ExhibitionTermCd is left unchanged, so an earlier term can stay next to
                        // a date that was rejected.
                        ConfirmMessageBox.Show("提示", "选择的日期不是交割日期。请重新选择。");
                    }
                    else
                    {
                        // For example, a returned code "40" becomes "99", and any code outside the
                        // list is kept as it is.
                        ExhibitionTermCd = NonStandardTermCd.Contains(respepw03.FxSwapStdDdlnCd) ? "99" : respepw03.FxSwapStdDdlnCd;
                    }
                }
            }
            catch (Exception e)
            {
                // Reported with the flag set to true, whereas PW02 errors use false.
                ExManager.ProcessException(e, "展期交割日查找近端交易期限A0551PW03报错", true);
                return;
            }
        }

        /// <summary>
        /// 展期到期日范围最大最小日期
        /// </summary>
        public void CreateMinMaxSetlDt()
        {
            //最大
            DateTime? mdt = TermCdChangeByPW02("18");
            // If the lookup fails, the previous maximum is kept, which is MinValue on first load.
            if (mdt != null)
            {
                ExtensionMaxDate = (DateTime)mdt;
            }
            //最小日期
            ExtensionMinDate = DataConvert.Convert2DateTime(RemoteSetlDt.Replace("/", ""));

        }

        protected override void SetValidtionRule()
        {
            base.SetValidtionRule();
            // Each When gives the condition under which the rule fails and its message is shown.
            RuleSet(exhibitionApplyRule, () =>
            {
                RuleFor(() => ExhibitionTermCd).When(() => string.IsNullOrEmpty(ExhibitionTermCd))
                    .WithMessge("展期期限不能为空");

                RuleFor(() => ExtensionDate)
                    .When(() => !ExtensionDate.HasValue)
                    .WithMessge("展期到期日不能为空");
            });
        }

        /// <summary>
        /// 提交
        /// </summary>
        private void OnSubmissionAction()
        {
            // This checks only the extension rule set, not the base rules registered by
            // base.SetValidtionRule.
            if (Validate(exhibitionApplyRule))
            {
                var request = new RequestA0551E622();
                request.FxTnARID = Transactiondetail.FxTnARID;
                // The currency code and amount come from the pending delivery balance of the
                // loaded deal.
                request.DfltCcyCd = PendingDeliveryCcy;

                var fwdExnList = new FwdExnList()
                {
                    TxnPpsCd = "09",//交易目的
                    FrCltFxTnDfltPnyAmt = DataConvert.Object2Decimal(PendingDeliveryBal).ToString(),//展期金额
                    NrEndDlvDt = Transactiondetail.DstlDlvDt,//近端起息日
                    ExnDdlnCd = ExhibitionTermCd,//展期期限
                    DstlDlvDt = ((DateTime)ExtensionDate).ToString("yyyyMMdd")//展期交割日
                };

                //展期截至日期
                DateTime? LastExnTxnDt = DataConvert.ParseDateTime(ExhibitionPeriodDt);
                if (LastExnTxnDt.HasValue)
                    request.LastExnTxnDt = ((DateTime)LastExnTxnDt).ToString("yyyyMMdd");

                request.FXPrcDetrModCd = FXPrcDetrModCd;
                request.EBnkSvArID = Environments.Instance.CurUser.EmpeIdLandNm;
                request.fwdExnList = new List<FwdExnList>();
                request.fwdExnList.Add(fwdExnList);
                request.FrCltFxTnExnRsn = ExhibitionReason;
                try
                {
                    var resoponse = service.ExhibitionApply(request);
                    // A reply with no output entries shows nothing and leaves the dialog open.
                    if (resoponse != null && resoponse.outFwdExnList != null
                        && resoponse.outFwdExnList.Count > 0)
                    {
                        Dictionary<string, string> dict = new Dictionary<string, string>();
                        dict.Add("成交业务编号：", resoponse.outFwdExnList[0].FrCltFxTnAplyID);
                        // Only an OK answer closes the dialog with a true result; the application
                        // ID comes from the first output entry.
                        if (ConfirmMessageBox.ShowAttach("尊敬的客户", "您的展期申请成功，待银行审核！", dict) == MessageBoxResult.OK)
                        {
                            Window.DialogResult = true;
                        }
                    }

                }
                catch (Exception ex)
                {
                    // The error is shown in its own window and the dialog stays open so the user
                    // can retry.
                    ExManager.ProcessException(ex, "展期申请报错", new ExceptonMessageWindow());
                }
            }
            else
            {
                // On validation failure the main scroll viewer is scrolled to its bottom.
                ScrollViewerUtil.ScrollViewerToVerticalBottom(Window, Window.FindName("MainScrollViewer") as ScrollViewer);
            }
        }

        private void OnCancelAction()
        {
            // Closes without setting DialogResult, so the caller gets no true result.
            Window.Close();
        }
    }
}
