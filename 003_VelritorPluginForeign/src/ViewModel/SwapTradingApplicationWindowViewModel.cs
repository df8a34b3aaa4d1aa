/*
 * Backs the swap trading application dialog. On load it fills the term list and, if empty, a
 * filtered list of currency pairs. Choosing a pair clears the form, picks which currency amount is
 * editable, loads settlement accounts for both currencies in parallel, and looks up delivery
 * dates. Property changes keep dates and term codes in step: a new trade date re-queries the upper
 * date limit and both delivery dates from their terms, and a picked delivery date is sent back to
 * derive its term code. Submit validates, builds a confirmation view model with its request, and
 * closes this window with a true result once the confirmation is accepted.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.View;
using Allemex.Common.Cache;
using Allemex.Common.Env;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0551E621;
using Allemex.Communication.VO.P8.A0551EA14;
using Allemex.Communication.VO.P8.A0551EA21;
using Allemex.Communication.VO.P8.A0551PW02;
using Allemex.Communication.VO.P8.A0551PW03;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// 点期交易申请窗口
    /// </summary>
    public class SwapTradingApplicationWindowViewModel : SwapTradingBaseViewModel
    {
        #region 数据定义

        /// <summary>
        /// Name of the rule set registered in SetValidtionRule and checked by OnSubmitAction; both
        /// must use the same key or submit validation finds no rules.
        /// </summary>
        private readonly string SubmitRule = "SubmitRule";

        private DateTime txnDt = DateTime.Today;
        /// <summary>
        /// Direction code; the default "01" selects the first branch in QueryA0551EA14, in the
        /// confirmation text and in the submit request.
        /// </summary>
        private string fnMkTnDrcCd = "01";

        private string nrEndTxnDdlnCd;
        private string dstlTxnDdlnCd;

        private DateTime? nrEndDlvDt;
        private DateTime? dstlDlvDt;

        private CCYPAIRVo ccyPair;
        private decimal? frCltFxTnCcy1Amt;
        private decimal? frCltFxTnCcy2Amt;
        private bool frCltFxTnCcy1AmtEnable;
        private bool frCltFxTnCcy2AmtEnable;

        private string frCltFxTnCcy1AccNo;
        private string frCltFxTnCcy2AccNo;
        private string frCltFxTnDslCcy1AccNo;
        private string frCltFxTnDslCcy2AccNo;

        /// <summary>
        /// Only MaxTxnDt is recalculated, from the QueryA0551PW02 All lookup, and the submit rules
        /// use it as the far date's upper limit.
        /// </summary>
        private DateTime minTxnDt = DateTime.Today;
        private DateTime maxTxnDt = DateTime.Today;

        private ObservableCollection<CCYPAIRVo> ccyPairsDataSource =
            new ObservableCollection<CCYPAIRVo>();

        private ObservableCollection<SetlAccNewModel> accountCcy1DataSource =
            new ObservableCollection<SetlAccNewModel>();

        private ObservableCollection<SetlAccNewModel> accountCcy2DataSource =
            new ObservableCollection<SetlAccNewModel>();

        private ICommand ccyPairCommand;
        private ICommand nrEndTxnDdlnCommand;
        private ICommand dstlTxnDdlnCommand;
        private ICommand cancelCommand;
        private ICommand submitCommand;

        #endregion

        #region 页面属性

        public DateTime TxnDt
        {
            get { return txnDt; }
            set { Set("TxnDt", ref txnDt, value); }
        }

        public string NrEndTxnDdlnCd
        {
            get { return nrEndTxnDdlnCd; }
            set { Set("NrEndTxnDdlnCd", ref nrEndTxnDdlnCd, value); }
        }

        public string DstlTxnDdlnCd
        {
            get { return dstlTxnDdlnCd; }
            set { Set("DstlTxnDdlnCd", ref dstlTxnDdlnCd, value); }
        }

        public DateTime? NrEndDlvDt
        {
            get { return nrEndDlvDt; }
            set { Set("NrEndDlvDt", ref nrEndDlvDt, value); }
        }

        public DateTime? DstlDlvDt
        {
            get { return dstlDlvDt; }
            set { Set("DstlDlvDt", ref dstlDlvDt, value); }
        }

        public CCYPAIRVo CcyPair
        {
            get { return ccyPair; }
            set { Set("CcyPair", ref ccyPair, value); }
        }

        public string FnMkTnDrcCd
        {
            get { return fnMkTnDrcCd; }
            set { Set("FnMkTnDrcCd", ref fnMkTnDrcCd, value); }
        }

        public decimal? FrCltFxTnCcy1Amt
        {
            get { return frCltFxTnCcy1Amt; }
            set { Set("FrCltFxTnCcy1Amt", ref frCltFxTnCcy1Amt, value); }
        }

        public decimal? FrCltFxTnCcy2Amt
        {
            get { return frCltFxTnCcy2Amt; }
            set { Set("FrCltFxTnCcy2Amt", ref frCltFxTnCcy2Amt, value); }
        }

        public bool FrCltFxTnCcy1AmtEnable
        {
            get { return frCltFxTnCcy1AmtEnable; }
            set { Set("FrCltFxTnCcy1AmtEnable", ref frCltFxTnCcy1AmtEnable, value); }
        }

        public bool FrCltFxTnCcy2AmtEnable
        {
            get { return frCltFxTnCcy2AmtEnable; }
            set { Set("FrCltFxTnCcy2AmtEnable", ref frCltFxTnCcy2AmtEnable, value); }
        }

        public string FrCltFxTnCcy1AccNo
        {
            get { return frCltFxTnCcy1AccNo; }
            set { Set("FrCltFxTnCcy1AccNo", ref frCltFxTnCcy1AccNo, value); }
        }

        public string FrCltFxTnCcy2AccNo
        {
            get { return frCltFxTnCcy2AccNo; }
            set { Set("FrCltFxTnCcy2AccNo", ref frCltFxTnCcy2AccNo, value); }
        }

        public string FrCltFxTnDslCcy1AccNo
        {
            get { return frCltFxTnDslCcy1AccNo; }
            set { Set("FrCltFxTnDslCcy1AccNo", ref frCltFxTnDslCcy1AccNo, value); }
        }

        public string FrCltFxTnDslCcy2AccNo
        {
            get { return frCltFxTnDslCcy2AccNo; }
            set { Set("FrCltFxTnDslCcy2AccNo", ref frCltFxTnDslCcy2AccNo, value); }
        }

        public DateTime MinTxnDt
        {
            get { return minTxnDt; }
            set { Set("MinTxnDt", ref minTxnDt, value); }
        }

        public DateTime MaxTxnDt
        {
            get { return maxTxnDt; }
            set { Set("MaxTxnDt", ref maxTxnDt, value); }
        }

        public ObservableCollection<CCYPAIRVo> CcyPairsDataSource
        {
            get { return ccyPairsDataSource; }
            set { Set("CcyPairsDataSource", ref ccyPairsDataSource, value); }
        }

        public ObservableCollection<SetlAccNewModel> AccountCcy1DataSource
        {
            get { return accountCcy1DataSource; }
            set { Set("AccountCcy1DataSource", ref accountCcy1DataSource, value); }
        }

        public ObservableCollection<SetlAccNewModel> AccountCcy2DataSource
        {
            get { return accountCcy2DataSource; }
            set { Set("AccountCcy2DataSource", ref accountCcy2DataSource, value); }
        }

        public ICommand CcyPairCommand
        {
            // Commands are created lazily on first read and cached, so the view always binds to
            // the same instance.
            get { return ccyPairCommand ?? (ccyPairCommand = new RelayCommand(OnCcyPairAction)); }
        }

        public ICommand NrEndTxnDdlnCommand
        {
            get
            {
                return nrEndTxnDdlnCommand ??
                       (nrEndTxnDdlnCommand = new RelayCommand(OnNrEndTxnDdlnAction));
            }
        }

        public ICommand DstlTxnDdlnCommand
        {
            get
            {
                return dstlTxnDdlnCommand ??
                       (dstlTxnDdlnCommand = new RelayCommand(OnDstlTxnDdlnAction));
            }
        }

        public ICommand CancelCommand
        {
            get { return cancelCommand ?? (cancelCommand = new RelayCommand(OnCancelAction)); }
        }

        public ICommand SubmitCommand
        {
            get { return submitCommand ?? (submitCommand = new RelayCommand(OnSubmitAction)); }
        }

        #endregion

        #region 加载

        public override void ViewLoaded()
        {
            // The base view model is loaded first, before this class fills TxnDdlnDataSource.
            base.ViewLoaded();

            // 期限
            var termParams = ForeignHelper.ForeignHelper.Instance.GetTODTo1YTermParams();
            // Term options used both by the term pickers and by OnSubmitAction, which maps each
            // chosen ParVal code back to its display name ParmNm.
            TxnDdlnDataSource = new ObservableCollection<Param>(termParams);

            // 交易货币对
            if ((CcyPairsDataSource == null) || (CcyPairsDataSource.Count == 0))
            {
                // Runs off the UI thread; the result reaches the view only through the
                // CcyPairsDataSource setter, which replaces the collection rather than adding to
                // it.
                Task.Run(() =>
                {
                    var list = PairCache.Instance.GetListCCYPAIR("", "", "");

                    // Keeps only pairs whose type code is one of the two codes that QueryA0551EA14
                    // and OnSubmitAction branch on, and whose price mode code is "01" or "06".
                    var converstList =
                        list?.Where(x =>
                                ((x.FnMkTnTpCd == "00001003") || (x.FnMkTnTpCd == "00001004")) &&
                                ((x.FXPrcDetrModCd == "01") || (x.FXPrcDetrModCd == "06")))
                            .ToList();

                    if (converstList != null)
                    {
                        // Grouping by short name drops duplicates, keeping the first entry the
                        // cache returned for each name; for example, two "X" entries with modes
                        // "01" and "06" become one. The result is sorted by name.
                        CcyPairsDataSource =
                            new ObservableCollection<CCYPAIRVo>(
                                converstList
                                    .GroupBy(x => x.CcyPairEngShtNm)
                                    .Select(x => x.FirstOrDefault())
                                    .OrderBy(x => x.CcyPairEngShtNm));
                    }
                });
            }
        }

        #endregion

        #region 属性设置侦测

        /// <summary>
        /// Reacts to changes by property name. Only these five names do any work; every other name
        /// returns at once, so setting a term code or a pair alone starts no query here.
        /// </summary>
        protected override void PropertyChangedEx(string propertyName)
        {
            switch (propertyName)
            {
                case "TxnDt":
                {
                    // A new trade date first refreshes the upper date limit, using the fixed term
                    // "18", and then each leg's delivery date from its chosen term.
                    QueryA0551PW02(TxnEnum.All);
                    QueryA0551PW02(TxnEnum.NrEndTxn);
                    QueryA0551PW02(TxnEnum.DstlTxn);
                }
                    break;
                case "NrEndDlvDt":
                {
                    // A user-picked near delivery date is sent back to derive its term code.
                    // QueryA0551PW02 also writes this date, and that write lands here too.
                    QueryA0551PW03(TxnEnum.NrEndTxn);
                }
                    break;
                case "DstlDlvDt":
                {
                    QueryA0551PW03(TxnEnum.DstlTxn);
                }
                    break;
                case "FrCltFxTnCcy1AccNo":
                {
                    // The far-leg account follows the near-leg account, so choosing a near account
                    // also overwrites any separate far-leg choice.
                    FrCltFxTnDslCcy1AccNo = FrCltFxTnCcy1AccNo;
                }
                    break;
                case "FrCltFxTnCcy2AccNo":
                {
                    FrCltFxTnDslCcy2AccNo = FrCltFxTnCcy2AccNo;
                }
                    break;
                default:
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Builds one account-query template and runs it twice, once for the pair's commodity
        /// currency and once for its value currency. Both queries run in parallel on pool threads.
        /// </summary>
        private void QueryA0551EA14()
        {
            try
            {
                var request = new RequestA0551EA14()
                {
                    CstID = Environments.Instance.CurCompany.CompanyId,
                    FnMkTnTpCd = CcyPair.FnMkTnTpCd
                };

                // The enquiry flag and business type depend on the pair's type code and, for
                // "00001003", on direction. With any other direction, FnMktBsnTpCd stays unset.
                if (CcyPair.FnMkTnTpCd == "00001003")
                {
                    request.EnqrInd = "0";
                    if (FnMkTnDrcCd == "01")
                    {
                        request.FnMktBsnTpCd = "05";
                    }
                    else if (FnMkTnDrcCd == "02")
                    {
                        request.FnMktBsnTpCd = "04";
                    }
                }
                else if (CcyPair.FnMkTnTpCd == "00001004")
                {
                    request.EnqrInd = "1";
                    request.FnMktBsnTpCd = "06";
                }

                request.FXPrcDetrModCd = "01";

                // Each task first clears its own list, so accounts left from the previous pair are
                // not shown while the query runs.
                Task.Run(() =>
                {
                    AccountCcy1DataSource = new ObservableCollection<SetlAccNewModel>();
                    TaskA0551EA14(request, CcyPair.CmdtyCcyCd);
                });

                Task.Run(() =>
                {
                    AccountCcy2DataSource = new ObservableCollection<SetlAccNewModel>();
                    TaskA0551EA14(request, CcyPair.ValCcyCd);
                });
            }
            catch (Exception exception)
            {
                ExManager.ProcessException(exception, "币种账号查询失败",
                    new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// Runs on a pool thread. It queries accounts for one currency, turns them into display
        /// models, and puts them in the list for whichever side of CcyPair that currency matches,
        /// preselecting the first account.
        /// </summary>
        private void TaskA0551EA14(RequestA0551EA14 request, string ccycd)
        {
            try
            {
                // The shared template is copied before CcyCd is set, so the two parallel calls
                // never overwrite each other's currency.
                var reqInfo = new RequestA0551EA14()
                {
                    CstID = request.CstID,
                    EnqrInd = request.EnqrInd,
                    FnMkTnTpCd = request.FnMkTnTpCd,
                    FnMktBsnTpCd = request.FnMktBsnTpCd,
                    FrCltFxTnFndsCharCd = request.FrCltFxTnFndsCharCd,
                    FXPrcDetrModCd = request.FXPrcDetrModCd,
                    CcyCd = ccycd
                };

                // A failed call leaves response null; the error is shown on the UI thread, and the
                // code below then changes nothing.
                ResponseA0551EA14 response = null;
                try
                {
                    response = foreignExChangeBllService.LoadA0551EA14(reqInfo);
                }
                catch (Exception exception)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        ExManager.ProcessException(exception, "币种账号查询失败",
                            new ExceptonMessageWindow());
                    });
                }

                if ((response != null) && (response.AccGroup != null) &&
                    (response.AccGroup.Count > 0))
                {
                    var list = new List<SetlAccNewModel>();

                    foreach (var acc in response.AccGroup)
                    {
                        list.Add(new SetlAccNewModel()
                        {
                            ACCID = acc.ACCID,
                            AccNm = acc.AccNm,
                            CcyCd = acc.CcyCd,
                            ACCIDDesc =
                                $"{acc.ACCID} {PairCache.Instance.GetCcycdInfo(acc.CcyCd)?.CcyEnDesc}"
                        });
                    }

                    // The commodity currency is checked first. If both currencies of the pair were
                    // equal, both lists would be filled into the first list.
                    if (ccycd == CcyPair.CmdtyCcyCd)
                    {
                        AccountCcy1DataSource = new ObservableCollection<SetlAccNewModel>(list);
                        // Taking index 0 is possible because the count was checked above. This
                        // also sets the far-leg account through PropertyChangedEx; the next line
                        // sets it directly as well.
                        FrCltFxTnCcy1AccNo = AccountCcy1DataSource[0].ACCID;
                        FrCltFxTnDslCcy1AccNo = AccountCcy1DataSource[0].ACCID;
                    }
                    else if (ccycd == CcyPair.ValCcyCd)
                    {
                        AccountCcy2DataSource = new ObservableCollection<SetlAccNewModel>(list);
                        FrCltFxTnCcy2AccNo = AccountCcy2DataSource[0].ACCID;
                        FrCltFxTnDslCcy2AccNo = AccountCcy2DataSource[0].ACCID;
                    }
                }
            }
            catch (Exception exception)
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    ExManager.ProcessException(exception, "币种账号查询失败",
                        new ExceptonMessageWindow());
                });
            }
        }

        /// <summary>
        /// Looks up a delivery date from the trade date, the pair and a term code. All uses the
        /// fixed term "18" to set MaxTxnDt; NrEndTxn and DstlTxn use the leg's term to set that
        /// leg's delivery date. It is async void, so callers neither wait for it nor see its
        /// errors; those are caught and shown here.
        /// </summary>
        private async void QueryA0551PW02(TxnEnum type)
        {
            try
            {
                this.SafeLoadOperation(() =>
                {
                    switch (type)
                    {
                        // For All, a leg whose term code is "99" gets its delivery date cleared,
                        // so a date picked against the old trade date does not remain.
                        case TxnEnum.All:
                        {
                            if (NrEndTxnDdlnCd == "99")
                            {
                                NrEndDlvDt = null;
                            }

                            if (DstlTxnDdlnCd == "99")
                            {
                                DstlDlvDt = null;
                            }
                        }
                            break;
                    }
                });

                // A leg query stops when its term is empty or "99", because no date is derived
                // from that term; the All query checks only the pair. The trade date check never
                // stops anything, since TxnDt is not nullable.
                if (((type == TxnEnum.NrEndTxn) &&
                     (string.IsNullOrEmpty(NrEndTxnDdlnCd) || (NrEndTxnDdlnCd == "99"))) ||
                    ((type == TxnEnum.DstlTxn) &&
                     (string.IsNullOrEmpty(DstlTxnDdlnCd) || (DstlTxnDdlnCd == "99"))) ||
                    TxnDt == null || (CcyPair == null) ||
                    string.IsNullOrWhiteSpace(CcyPair.CcyPairEngShtNm))
                {
                    return;
                }

                // The codes are copied before the date is cleared below. Clearing NrEndDlvDt or
                // DstlDlvDt reaches QueryA0551PW03 through PropertyChangedEx, and that method
                // nulls the leg's term code, so reading the property afterwards would send null.
                var nrEndCd = NrEndTxnDdlnCd;
                var dstlCd = DstlTxnDdlnCd;

                this.SafeLoadOperation(() =>
                {
                    switch (type)
                    {
                        case TxnEnum.NrEndTxn:
                        {
                            NrEndDlvDt = null;
                        }
                            break;
                        case TxnEnum.DstlTxn:
                        {
                            DstlDlvDt = null;
                        }
                            break;
                    }
                });

                var request = new RequestA0551PW02();
                // Dates are sent as yyyyMMdd strings, the same format used for the returned SDDt.
                request.TxnDt = TxnDt.ToString("yyyyMMdd");
                request.CcyPairEngShtNm = CcyPair.CcyPairEngShtNm;
                switch (type)
                {
                    case TxnEnum.All:
                        request.FxSwapStdDdlnCd = "18";
                        break;
                    case TxnEnum.NrEndTxn:
                        request.FxSwapStdDdlnCd = nrEndCd;
                        break;
                    case TxnEnum.DstlTxn:
                        request.FxSwapStdDdlnCd = dstlCd;
                        break;
                }

                ResponseA0551PW02 response = null;
                // The service call runs off the UI thread. Its errors are shown on the UI thread
                // and leave response null.
                await Task.Run(() =>
                {
                    try
                    {
                        response = quickLockPriceBllService.QuerySettlementDay(request);
                    }
                    catch (Exception exception)
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            ExManager.ProcessException(exception, "交割日查询失败",
                                new ExceptonMessageWindow());
                        });
                    }
                });


                if ((response != null) && !string.IsNullOrEmpty(response.SDDt))
                {
                    var date = response.SDDt.ParseDateNullValue();

                    this.SafeLoadOperation(() =>
                    {
                        switch (type)
                        {
                            case TxnEnum.All:
                            {
                                // An SDDt that does not parse as a date gives null, which becomes
                                // DateTime.MaxValue, so the far date then has no upper limit.
                                MaxTxnDt = date ?? DateTime.MaxValue;
                            }
                                break;
                            case TxnEnum.NrEndTxn:
                            {
                                // Writing the derived date calls QueryA0551PW03 again, which
                                // clears this term code and then restores it from the date. The
                                // restored code is not one of the names PropertyChangedEx handles,
                                // so the cycle stops there.
                                NrEndDlvDt = date;
                            }
                                break;
                            case TxnEnum.DstlTxn:
                            {
                                DstlDlvDt = date;
                            }
                                break;
                        }
                    });
                }
            }
            catch (Exception exception)
            {
                ExManager.ProcessException(exception, "交割日查询失败",
                    new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// Sends a leg's chosen delivery date to get its standard term code. It rejects the date
        /// when the response flag RefOfrInd is "N", and otherwise stores the returned code as the
        /// leg's term.
        /// </summary>
        private async void QueryA0551PW03(TxnEnum type)
        {
            try
            {
                // The term is cleared first, so a failed or rejected lookup leaves the leg with no
                // term, and the submit rule for that term blocks submission.
                this.SafeLoadOperation(() =>
                {
                    switch (type)
                    {
                        case TxnEnum.NrEndTxn:
                        {
                            NrEndTxnDdlnCd = null;
                        }
                            break;
                        case TxnEnum.DstlTxn:
                        {
                            DstlTxnDdlnCd = null;
                        }
                            break;
                    }
                });

                // A cleared date stops here. After a rejected date is nulled below, the extra call
                // made through PropertyChangedEx only clears the term and returns.
                if (((type == TxnEnum.NrEndTxn) && NrEndDlvDt == null) ||
                    ((type == TxnEnum.DstlTxn) && DstlDlvDt == null) ||
                    (TxnDt == null) || (CcyPair == null) ||
                    string.IsNullOrWhiteSpace(CcyPair.CcyPairEngShtNm))
                {
                    return;
                }

                var request = new RequestA0551PW03();
                request.TxnDt = TxnDt.ToString("yyyyMMdd");
                request.CcyPairEngShtNm = CcyPair.CcyPairEngShtNm;
                // The date's Value is read only after the guard above has confirmed that this
                // leg's date is set.
                switch (type)
                {
                    case TxnEnum.NrEndTxn:
                        request.SDDt = NrEndDlvDt.Value.ToString("yyyyMMdd");
                        break;
                    case TxnEnum.DstlTxn:
                        request.SDDt = DstlDlvDt.Value.ToString("yyyyMMdd");
                        break;
                }

                // Adds the handling institution ID from SignCache to the request.
                request.TELTEVANInsID = SignCache.Instance.GetHdlInsID();

                ResponseA0551PW03 response = null;
                await Task.Run(() =>
                {
                    try
                    {
                        response = quickLockPriceBllService.QueryTradingDeadline(request);
                    }
                    catch (Exception exception)
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            ExManager.ProcessException(exception, "期限查询失败",
                                new ExceptonMessageWindow());
                        });
                    }
                });


                // A response without a term code changes nothing, so the term stays cleared.
                if ((response != null) && !string.IsNullOrEmpty(response.FxSwapStdDdlnCd))
                {
                    this.SafeLoadOperation(() =>
                    {
                        if (response.RefOfrInd == "N")
                        {
                            // A rejected date shows a message and is nulled. That change runs this
                            // method again, which clears the term and returns at the null-date
                            // guard.
                            ConfirmMessageBox.Show("提示", "选择的日期不是交割日期。请重新选择。");

                            switch (type)
                            {
                                case TxnEnum.NrEndTxn:
                                {
                                    NrEndDlvDt = null;
                                }
                                    break;
                                case TxnEnum.DstlTxn:
                                {
                                    DstlDlvDt = null;
                                }
                                    break;
                            }
                        }
                        else
                        {
                            switch (type)
                            {
                                case TxnEnum.NrEndTxn:
                                {
                                    NrEndTxnDdlnCd = response.FxSwapStdDdlnCd;
                                }
                                    break;
                                case TxnEnum.DstlTxn:
                                {
                                    DstlTxnDdlnCd = response.FxSwapStdDdlnCd;
                                }
                                    break;
                            }
                        }
                    });
                }
            }
            catch (Exception exception)
            {
                ExManager.ProcessException(exception, "期限查询失败",
                    new ExceptonMessageWindow());
            }
        }

        #endregion

        #region 命令方法

        /// <summary>
        /// Resets everything that depends on the pair: accounts, amounts, edit flags and account
        /// lists. Then, if a named pair is selected, it sets the edit flags, starts the account
        /// queries and re-queries the date limit and both delivery dates.
        /// </summary>
        private void OnCcyPairAction()
        {
            // 清空币种1 2账户及金额
            FrCltFxTnCcy1AccNo = null;
            FrCltFxTnCcy2AccNo = null;
            FrCltFxTnDslCcy1AccNo = null;
            FrCltFxTnDslCcy2AccNo = null;
            FrCltFxTnCcy1Amt = null;
            FrCltFxTnCcy2Amt = null;
            FrCltFxTnCcy1AmtEnable = false;
            FrCltFxTnCcy2AmtEnable = false;
            AccountCcy1DataSource = new ObservableCollection<SetlAccNewModel>();
            AccountCcy2DataSource = new ObservableCollection<SetlAccNewModel>();

            // A null or unnamed pair leaves the form cleared and both amounts disabled, and no
            // query runs.
            if ((CcyPair != null) && !string.IsNullOrWhiteSpace(CcyPair.CcyPairEngShtNm))
            {
                CheckCcyPair();

                QueryA0551EA14();

                // 查询交易日期及期限
                QueryA0551PW02(TxnEnum.All);
                QueryA0551PW02(TxnEnum.NrEndTxn);
                QueryA0551PW02(TxnEnum.DstlTxn);
            }
        }

        /// <summary>
        /// Enables exactly one of the two amount fields, with the first matching test winning. For
        /// example, a pair with OfrCcyEngCd "USD" and OfrdCcyEngCd "CNY" enables amount 2, because
        /// the CNY test on OfrdCcyEngCd comes first. A pair with neither CNY nor USD enables amount
        /// 1.
        /// </summary>
        private void CheckCcyPair()
        {
            if (CcyPair.OfrdCcyEngCd == "CNY")
            {
                FrCltFxTnCcy2AmtEnable = true;
            }
            else if (CcyPair.OfrCcyEngCd == "CNY")
            {
                FrCltFxTnCcy1AmtEnable = true;
            }
            else if (CcyPair.OfrdCcyEngCd == "USD")
            {
                FrCltFxTnCcy2AmtEnable = true;
            }
            else if (CcyPair.OfrCcyEngCd == "USD")
            {
                FrCltFxTnCcy1AmtEnable = true;
            }
            else
            {
                FrCltFxTnCcy1AmtEnable = true;
            }
        }

        /// <summary>
        /// Re-queries the near delivery date after the near term is picked; with "99" or an empty
        /// term the query returns without changing anything.
        /// </summary>
        private void OnNrEndTxnDdlnAction()
        {
            QueryA0551PW02(TxnEnum.NrEndTxn);
        }

        private void OnDstlTxnDdlnAction()
        {
            QueryA0551PW02(TxnEnum.DstlTxn);
        }

        private void OnCancelAction()
        {
            Window.Close();
        }

        /// <summary>
        /// Runs the SubmitRule checks, then copies the form into a confirmation view model for
        /// display and into a RequestA0551E621 for sending. This window gets a true DialogResult
        /// only when the confirmation dialog returns true; otherwise it stays open.
        /// </summary>
        private void OnSubmitAction()
        {
            try
            {
                if (!Validate(SubmitRule))
                {
                    return;
                }

                var window = new SwapTradingApplicationConfirmWindow();
                var viewModel = new SwapTradingApplicationConfirmWindowViewModel();
                viewModel.CcyPairEngShtNm = CcyPair.CcyPairEngShtNm;
                viewModel.TxnDt = TxnDt;
                if (fnMkTnDrcCd == "01")
                {
                    viewModel.FnMkTnDrc = "买入";
                }
                else if (fnMkTnDrcCd == "02")
                {
                    viewModel.FnMkTnDrc = "卖出";
                }
                viewModel.FrCltFxTnCcy1Amt = FrCltFxTnCcy1Amt;
                viewModel.FrCltFxTnCcy2Amt = FrCltFxTnCcy2Amt;
                // Term codes are turned back into display names through TxnDdlnDataSource; a code
                // missing from the list shows as null.
                viewModel.NrEndTxnDdln = TxnDdlnDataSource.ToList()
                    .Find(x => x.ParVal == NrEndTxnDdlnCd)?.ParmNm;
                viewModel.DstlTxnDdln = TxnDdlnDataSource.ToList()
                    .Find(x => x.ParVal == DstlTxnDdlnCd)?.ParmNm;
                viewModel.NrEndDlvDt = NrEndDlvDt;
                viewModel.DstlDlvDt = DstlDlvDt;
                viewModel.FrCltFxTnCcy1AccNo = FrCltFxTnCcy1AccNo;
                viewModel.FrCltFxTnCcy2AccNo = FrCltFxTnCcy2AccNo;
                viewModel.FrCltFxTnDslCcy1AccNo = FrCltFxTnDslCcy1AccNo;
                viewModel.FrCltFxTnDslCcy2AccNo = FrCltFxTnDslCcy2AccNo;

                var request = new RequestA0551E621();
                request.PdID = CcyPair.FnMkTnTpCd;
                // Business type follows the same type-code and direction mapping as the account
                // query, so the submitted request matches the accounts that were listed.
                if (ccyPair.FnMkTnTpCd == "00001003")
                {
                    if (FnMkTnDrcCd == "01")
                    {
                        request.FnMktBsnTpCd = "05";
                    }
                    else if (FnMkTnDrcCd == "02")
                    {
                        request.FnMktBsnTpCd = "04";
                    }
                }
                else if (ccyPair.FnMkTnTpCd == "00001004")
                {
                    request.FnMktBsnTpCd = "06";
                }
                request.CcyPairEngShtNm = CcyPair.CcyPairEngShtNm;
                request.FnMkTnDrcCd = FnMkTnDrcCd;
                request.CmdtyCcyCd = CcyPair.CmdtyCcyCd;
                request.ValCcyCd = CcyPair.ValCcyCd;
                // Each side gets "1" when its currency code is "156" and "2" otherwise, with the
                // sides swapped by direction. For example, direction "01" with ValCcyCd "156" and
                // CmdtyCcyCd "840" gives DrwCshExStCd "1" and DepCshExStCd "2". With any other
                // direction, both stay unset.
                if (FnMkTnDrcCd == "01")
                {
                    request.DrwCshExStCd = CcyPair.ValCcyCd == "156" ? "1" : "2";
                    request.DepCshExStCd = CcyPair.CmdtyCcyCd == "156" ? "1" : "2";
                }
                else if (FnMkTnDrcCd == "02")
                {
                    request.DrwCshExStCd = CcyPair.CmdtyCcyCd == "156" ? "1" : "2";
                    request.DepCshExStCd = CcyPair.ValCcyCd == "156" ? "1" : "2";
                }
                request.TxnDt = TxnDt.ToString("yyyyMMdd");
                request.FxPrcDetrModCd = "01";
                request.FwdList = new List<FwdListVO>()
                {
                    new FwdListVO()
                    {
                        FrCltFxTnCcy1Amt = FrCltFxTnCcy1Amt,
                        FrCltFxTnCcy2Amt = FrCltFxTnCcy2Amt,
                        NrEndTxnDdlnCd = NrEndTxnDdlnCd,
                        DstlTxnDdlnCd = DstlTxnDdlnCd,
                        NrEndDlvDt = NrEndDlvDt.Value.ToString("yyyyMMdd"),
                        DstlDlvDt = DstlDlvDt.Value.ToString("yyyyMMdd"),
                        GrcPrdInd = "0",
                        AutoSDInd = "0"
                    }
                };
                request.FrCltFxTnCcy1AccNo = FrCltFxTnCcy1AccNo;
                request.FrCltFxTnCcy2AccNo = FrCltFxTnCcy2AccNo;
                request.FrCltFxTnDslCcy1AccNo = FrCltFxTnDslCcy1AccNo;
                request.FrCltFxTnDslCcy2AccNo = FrCltFxTnDslCcy2AccNo;
                // Customer and user identity come from the current Environments session rather
                // than from the form.
                request.CstID = Environments.Instance.CurCompany.CompanyId;
                request.IpNm = Environments.Instance.CurCompany.CompanyNm;
                request.EbnkSvArID = Environments.Instance.CurUser.EmpeIdLandNm;
                viewModel.Request = request;

                window.DataContext = viewModel;
                if (window.ShowDialog() == true)
                {
                    Window.DialogResult = true;
                }
            }
            catch (Exception exception)
            {
                ExManager.ProcessException(exception, "提交失败",
                    new ExceptonMessageWindow());
            }
        }

        #endregion

        #region 验证

        protected override void SetValidtionRule()
        {
            base.SetValidtionRule();

            // All rules here are checked only when Validate(SubmitRule) runs at submit; editing
            // the form does not check them. Each When condition describes the failing case.
            RuleSet(SubmitRule, () =>
            {
                RuleFor(() => CcyPair)
                    .When(() => (CcyPair == null) || string.IsNullOrWhiteSpace(CcyPair.CcyPairEngShtNm))
                    .WithMessge("货币对不能为空");
                // TxnDt is not nullable, so this rule never fails; the trade date always has a
                // value.
                RuleFor(() => TxnDt).When(() => (TxnDt == null)).WithMessge("交易日期不能为空");
                RuleFor(() => NrEndTxnDdlnCd).When(() => string.IsNullOrEmpty(NrEndTxnDdlnCd))
                    .WithMessge("近端期限不能为空");
                RuleFor(() => DstlTxnDdlnCd).When(() => string.IsNullOrEmpty(DstlTxnDdlnCd))
                    .WithMessge("远端期限不能为空");
                RuleFor(() => NrEndDlvDt).When(() => NrEndDlvDt == null)
                    .WithMessge("近端到期日不能为空");
                RuleFor(() => DstlDlvDt).When(() => DstlDlvDt == null)
                    .WithMessge("远端到期日不能为空");
                RuleFor(() => FrCltFxTnCcy1AccNo)
                    .When(() => string.IsNullOrEmpty(FrCltFxTnCcy1AccNo))
                    .WithMessge("近端币种1账号不能为空");
                RuleFor(() => FrCltFxTnCcy2AccNo)
                    .When(() => string.IsNullOrEmpty(FrCltFxTnCcy2AccNo))
                    .WithMessge("近端币种2账号不能为空");
                RuleFor(() => FrCltFxTnDslCcy1AccNo)
                    .When(() => string.IsNullOrEmpty(FrCltFxTnDslCcy1AccNo))
                    .WithMessge("远端币种1账号不能为空");
                RuleFor(() => FrCltFxTnDslCcy2AccNo)
                    .When(() => string.IsNullOrEmpty(FrCltFxTnDslCcy2AccNo))
                    .WithMessge("远端币种2账号不能为空");
                // Dates are compared by day only, so times of day do not matter. Together these
                // rules need trade date <= near date < far date <= MaxTxnDt.
                RuleFor(() => NrEndDlvDt).When(() => ((TxnDt != null) && (NrEndDlvDt != null) &&
                                                      (TxnDt.Date >
                                                       NrEndDlvDt.Value.Date)))
                    .WithMessge("近端到期日不能小于交易日期");
                RuleFor(() => DstlDlvDt).When(() => ((NrEndDlvDt != null) && (DstlDlvDt != null) &&
                                                     (NrEndDlvDt.Value.Date >
                                                      DstlDlvDt.Value.Date)))
                    .WithMessge("远端到期日不能小于近端到期日");
                RuleFor(() => DstlDlvDt).When(() => ((NrEndDlvDt != null) && (DstlDlvDt != null) &&
                                                     (NrEndDlvDt.Value.Date ==
                                                      DstlDlvDt.Value.Date)))
                    .WithMessge("远端到期日不能等于近端到期日");
                RuleFor(() => DstlDlvDt).When(() => ((DstlDlvDt != null) && (MaxTxnDt != null) &&
                                                     (DstlDlvDt.Value.Date >
                                                      MaxTxnDt.Date)))
                    .WithMessge("远端到期日不能大于交易日期+1Y标准期限");
                // An amount is required only on the side CheckCcyPair enabled. A null amount
                // counts as 0, so both empty and zero fail.
                RuleFor(() => FrCltFxTnCcy1Amt)
                    .When(() => FrCltFxTnCcy1AmtEnable && ((FrCltFxTnCcy1Amt ?? 0) <= 0))
                    .WithMessge("币种1金额必须大于0");
                RuleFor(() => FrCltFxTnCcy2Amt)
                    .When(() => FrCltFxTnCcy2AmtEnable && ((FrCltFxTnCcy2Amt ?? 0) <= 0))
                    .WithMessge("币种2金额必须大于0");
            });
        }

        #endregion

        /// <summary>
        /// 币种账号定义
        /// </summary>
        public class SetlAccNewModel : SetlAccGroup
        {
            public string ACCIDDesc { set; get; }
        }
    }
}
