/*
 * Loads one rate trade for an approval page and turns it into display strings and panel
 * visibility. The host passes a RateEntrustVO to SetItemParam, which stores its instruction ID and
 * calls SetEnterpriseInfo. SetEnterpriseInfo fetches the trade through RateTradeBiz with request
 * code "A0551R015". It maps coded fields to names through ParamHandler, reformats the initiation
 * date, copies the cash flows and the first premium entry, and calls SetContentControl.
 * SetContentControl uses the trade-purpose code to decide which areas show and which heading
 * appears. Once loading returns, SetItemParam wraps the resulting CurTradeInfo in a
 * RateTradeDetailNewViewModel.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Rate.Bll.Business;
using Velritor.Plugin.Rate.Model;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.VO.P8.A0551R015;
using Allemex.Communication.VO.P8.A0551R402;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace Velritor.Plugin.Rate.ViewModel
{
    public class ApprovalPageViewModel : BasePanelItemViewModel
    {
        #region 私有字段

        /// <summary>
        /// 外部请求ID
        /// </summary>
        private string fnMktInsnID;

        private RateTradeBiz rateTradeBiz;

        #endregion



        #region Model属性

        /// <summary>
        /// Holds the trade loaded by SetEnterpriseInfo. It is an empty RateTradeInfoModel while
        /// loading and stays empty if the load throws. It becomes null if the business call returns
        /// null. SetItemParam hands whichever value is left to DetailVM.
        /// </summary>
        private RateTradeInfoModel curTradeInfo;
        /// <summary>
        /// 当前交易信息
        /// </summary>
        public RateTradeInfoModel CurTradeInfo
        {
            get
            {
                return this.curTradeInfo;
            }
            set
            {
                base.Set(ref curTradeInfo, value);
            }
        }

        private string entrustmentNo;
        /// <summary>
        /// 委托编号
        /// </summary>
        public string EntrustmentNo
        {
            get
            {
                return this.entrustmentNo;
            }
            set
            {
                base.Set(ref entrustmentNo, value);
            }
        }

        private string selectTxnPpsDesc;
        /// <summary>
        /// 交易叙述
        /// </summary>
        public string SelectTxnPpsDesc
        {
            get
            {
                return this.selectTxnPpsDesc;
            }
            set
            {
                base.Set(ref selectTxnPpsDesc, value);
            }
        }

        private string submitter;
        /// <summary>
        /// 提交人
        /// </summary>
        public string Submitter
        {
            get
            {
                return this.submitter;
            }
            set
            {
                base.Set(ref submitter, value);
            }
        }

        private string ittDt;
        /// <summary>
        /// 交易日期
        /// </summary>
        public string IttDt
        {
            get
            {
                return this.ittDt;
            }
            set
            {
                base.Set(ref ittDt, value);
            }
        }

        private string fnMktClntEndTxnModDisplay;
        /// <summary>
        /// 交易模式
        /// </summary>
        public string FnMktClntEndTxnModDisplay
        {
            get
            {
                return this.fnMktClntEndTxnModDisplay;
            }
            set
            {
                base.Set(ref fnMktClntEndTxnModDisplay, value);
            }
        }

        private string fnMktClntEdEBADtMtdDisplay;
        /// <summary>
        /// 到期确定基准日
        /// </summary>
        public string FnMktClntEdEBADtMtdDisplay
        {
            get
            {
                return this.fnMktClntEdEBADtMtdDisplay;
            }
            set
            {
                base.Set(ref fnMktClntEdEBADtMtdDisplay, value);
            }
        }

        /// <summary>
        /// Replaced only when the loaded trade has at least one cash flow. For a trade with none,
        /// the previous collection stays bound, or null on the first load.
        /// </summary>
        private ObservableCollection<CashFlowModel> cashFlowLst;
        /// <summary>
        /// 现金流信息
        /// </summary>
        public ObservableCollection<CashFlowModel> CashFlowLst
        {
            get
            {
                return this.cashFlowLst;
            }
            set
            {
                base.Set(ref cashFlowLst, value);
            }
        }

        private string costCcyDisplay;
        /// <summary>
        /// 期权费币种
        /// </summary>
        public string CostCcyDisplay
        {
            get
            {
                return this.costCcyDisplay;
            }
            set
            {
                base.Set(ref costCcyDisplay, value);
            }
        }

        /// <summary>
        /// Text produced by FormatMoney from the first premium entry, not a number; parse it before
        /// doing any arithmetic with it.
        /// </summary>
        private string epnsAmt;
        /// <summary>
        /// 期权费金额
        /// </summary>
        public string EpnsAmt
        {
            get
            {
                return this.epnsAmt;
            }
            set
            {
                base.Set(ref epnsAmt, value);
            }
        }

        private string dlayDys;
        /// <summary>
        /// 延后参考日
        /// </summary>
        public string DlayDys
        {
            get
            {
                return this.dlayDys;
            }
            set
            {
                base.Set(ref dlayDys, value);
            }
        }

        private string tradeDirectLeftStr;
        /// <summary>
        /// 交易左买左卖或者左买左卖
        /// </summary>
        public string TradeDirectLeftStr
        {
            get
            {
                return this.tradeDirectLeftStr;
            }
            set
            {
                base.Set(ref tradeDirectLeftStr, value);
            }
        }

        private string tradeDirectRightStr;
        /// <summary>
        /// 交易里卖里买或者里卖里买
        /// </summary>
        public string TradeDirectRightStr
        {
            get
            {
                return this.tradeDirectRightStr;
            }
            set
            {
                base.Set(ref tradeDirectRightStr, value);
            }
        }

        /// <summary>
        /// SetContentControl sets this to Collapsed at the start of every call, before its
        /// trade-purpose switch.
        /// </summary>
        private Visibility showEntrustMod;
        /// <summary>
        /// 是否显示委托摸摸
        /// </summary>
        public Visibility ShowEntrustMod
        {
            get
            {
                return this.showEntrustMod;
            }
            set
            {
                base.Set(ref showEntrustMod, value);
            }
        }


        /// <summary>
        /// SetContentControl always sets this and ShowRateControl to opposite values. Codes 29 and
        /// unknown codes show this area and hide the rate detail. Codes 33, 34, 06, 05 and 14 do
        /// the reverse.
        /// </summary>
        private Visibility isNewCreat;
        /// <summary>
        /// 是否显示新创建
        /// </summary>
        public Visibility IsNewCreat
        {
            get
            {
                return this.isNewCreat;
            }
            set
            {
                base.Set(ref isNewCreat, value);
            }
        }

        private Visibility showRateControl;
        /// <summary>
        /// 是否显示利率数明细
        /// </summary>
        public Visibility ShowRateControl
        {
            get
            {
                return this.showRateControl;
            }
            set
            {
                base.Set(ref showRateControl, value);
            }
        }

        /// <summary>
        /// Only codes 33, 34, 06, 05 and 14 assign a heading. For code 29, unknown codes and blank
        /// codes the previous heading is kept.
        /// </summary>
        private string titleDisplay;
        /// <summary>
        /// 展示标题
        /// </summary>
        public string TitleDisplay
        {
            get
            {
                return this.titleDisplay;
            }
            set
            {
                base.Set(ref titleDisplay, value);
            }
        }

        /// <summary>
        /// Rebuilt by SetItemParam after the trade is loaded, so it wraps the CurTradeInfo of the
        /// latest selection.
        /// </summary>
        private RateTradeDetailNewViewModel detailVM;
        /// <summary>
        /// 交易详细信息
        /// </summary>
        public RateTradeDetailNewViewModel DetailVM
        {
            get
            {
                return this.detailVM;
            }
            set
            {
                base.Set(ref detailVM, value);
            }
        }

        #endregion

        private RateEntrustVO selectedRateEntrust;
        public RateEntrustVO SelectedRateEntrust
        {
            get
            {
                return this.selectedRateEntrust;
            }
            set
            {
                base.Set(ref selectedRateEntrust, value);
            }
        }

        /// <summary>
        /// Leaves every display property at its default; nothing is loaded until SetItemParam
        /// receives a RateEntrustVO.
        /// </summary>
        public ApprovalPageViewModel()
        {
            this.rateTradeBiz = new RateTradeBiz();

        }


 

        /// <summary>
        /// 设置交易流水信息
        /// </summary>
        private void SetEnterpriseInfo()
        {
            // Reset first so that a lookup that throws leaves an empty model in CurTradeInfo, and
            // in the DetailVM built afterwards, instead of the previous trade.
            CurTradeInfo = new RateTradeInfoModel();

            try
            {
                RateTradeBiz rateTradeBiz = new RateTradeBiz();

                // Reads fnMktInsnID, which SetItemParam assigns before calling this method.
                SetQueryConditionR015();
                // The instruction ID and the request code select the trade detail to fetch; the
                // third argument is an empty string.
                CurTradeInfo = rateTradeBiz.GetRateDetailInfo(this.fnMktInsnID, "A0551R015", "");

                // Tests the backing field, which the CurTradeInfo setter has just written, so a
                // null result skips every display update below.
                if (curTradeInfo != null)
                {
                    //设置交易条款控件的显示与否以及交易条款赋值
                    SetContentControl(curTradeInfo.TxnPpsCd);

                    // Overwrites the stored ID with the value returned by the service, so later
                    // reads use the trade's own ID.
                    this.fnMktInsnID = CurTradeInfo.FnMktInsnID;
                    this.EntrustmentNo = CurTradeInfo.FnMktInsnID;
                    this.SelectTxnPpsDesc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("Code106647", CurTradeInfo.TxnPpsCd);
                    this.Submitter = curTradeInfo.RspbPsnNm;
                    // Converts a yyyyMMdd string into yyyy-MM-dd form; the two format strings fix
                    // the input and output layouts.
                    this.IttDt = curTradeInfo.AprvIttDt.ParseExactValueToStr("yyyyMMdd", "yyyy-MM-dd");
                    // Each lookup turns a stored code into its display name under the key given as
                    // the first argument; the key differs per field.
                    this.FnMktClntEndTxnModDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("156406", curTradeInfo.FnMktClntEndTxnModCd);
                    this.FnMktClntEdEBADtMtdDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("156407", curTradeInfo.FnMktClntEdEBADtMtdCd);

                    //现金流设置
                    if (curTradeInfo.CashFlowLst != null && curTradeInfo.CashFlowLst.Count > 0)
                    {
                        this.CashFlowLst = new ObservableCollection<CashFlowModel>(curTradeInfo.CashFlowLst);
                    }

                    //期权费设置
                    if (curTradeInfo.EpsInsnGRP != null && curTradeInfo.EpsInsnGRP.Count > 0)
                    {
                        // Only the first premium entry is shown. When the group is null or empty,
                        // these three fields keep their earlier values.
                        this.CostCcyDisplay = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("106784", curTradeInfo.EpsInsnGRP.FirstOrDefault().CostCcyCd);
                        this.EpnsAmt = curTradeInfo.EpsInsnGRP.FirstOrDefault().EpnsAmt.FormatMoney(2, "");
                        this.DlayDys = curTradeInfo.EpsInsnGRP.FirstOrDefault().DlayDys;
                    }

                    //银行左买左卖以及里买里卖
                    this.TradeDirectLeftStr = curTradeInfo.TradeDirectLeft;
                    // Both direction strings are copied as given, without the code-to-name lookup
                    // used for the fields above.
                    this.TradeDirectRightStr = curTradeInfo.TradeDirectRight;

                }

            }
            catch (Exception ex)
            {
                // Reports the failure through ExManager in a message window, and the method then
                // returns normally. Fields assigned before the exception keep their new values.
                ExManager.ProcessException(ex, "客户委托信息获取失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 跟交易条款设置控件的显示以及显示值
        /// </summary>
        /// <param name="txnPpsCd"></param>
        private void SetContentControl(string txnPpsCd)
        {
            this.ShowEntrustMod = Visibility.Collapsed;
            // A null or blank code leaves IsNewCreat, ShowRateControl and TitleDisplay untouched.
            if (!string.IsNullOrWhiteSpace(txnPpsCd))
            {
                //text控件显示与否以及title赋值
                switch (txnPpsCd)
                {
                    // Code 29 shows IsNewCreat and hides the rate detail without setting a
                    // heading, the same as the default branch.
                    case "29":
                        this.IsNewCreat = Visibility.Visible;
                        this.ShowRateControl = Visibility.Collapsed;
                        break;
                    // Codes 33, 34 and 06 share a heading saying the original trade terms follow,
                    // and they show the rate detail.
                    case "33":
                    case "34":
                    case "06":
                        this.TitleDisplay = "原交易条款如下：";
                        this.IsNewCreat = Visibility.Collapsed;
                        this.ShowRateControl = Visibility.Visible;
                        break;
                    // Code 05 heads the detail as the remaining trade terms.
                    case "05":
                        this.TitleDisplay = "剩余交易条款如下：";
                        this.IsNewCreat = Visibility.Collapsed;
                        this.ShowRateControl = Visibility.Visible;
                        break;
                    // Code 14 heads the detail as the modified trade terms.
                    case "14":
                        this.TitleDisplay = "修改后交易条款如下：";
                        this.IsNewCreat = Visibility.Collapsed;
                        this.ShowRateControl = Visibility.Visible;
                        break;
                    // Any other non-blank code is handled like 29.
                    default:
                        this.IsNewCreat = Visibility.Visible;
                        this.ShowRateControl = Visibility.Collapsed;
                        break;
                }
            }

        }

        /// <summary>
        /// 组即期换汇查询交易信息条件
        /// </summary>
        /// <returns></returns>
        private RequestA0551R015 SetQueryConditionR015()
        {
            // Carries only the instruction ID; a null fnMktInsnID is passed through as is.
            return new RequestA0551R015()
            {
                FnMktInsnID = fnMktInsnID
            };
        }

        /// <summary>
        /// 设置委托信息
        /// </summary>
        /// <param name="parameter"></param>
        public override void SetItemParam(object parameter)
        {
            // The base class handles the parameter first. Only a RateEntrustVO then triggers
            // loading; any other type leaves the page unchanged.
            base.SetItemParam(parameter);
            if (parameter != null && parameter is RateEntrustVO)
            {
                RateEntrustVO selRateEntrust = (RateEntrustVO)parameter;
                // Must be stored before SetEnterpriseInfo runs, because that method reads it to
                // build the query.
                fnMktInsnID = selRateEntrust.FnMktInsnID;
                // Runs synchronously. DetailVM is created only after it returns, so DetailVM
                // receives the loaded trade, the empty model or null.
                SetEnterpriseInfo();


                //单笔详情构件设置参数
                this.DetailVM = new RateTradeDetailNewViewModel(CurTradeInfo);
            }
        }
    }
}
