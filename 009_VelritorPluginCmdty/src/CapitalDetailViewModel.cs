/*
 * Loads one customer's capital detail, splits the response by currency code and turns each amount
 * into display-ready text for the panel to bind to. ViewLoaded and the refresh command clear every
 * bound value, set IsBusy and request with flag "0". Refresh requests with flag "1", which instead
 * clears inside the binding step and reports failures only to the log. BindingCapitalDetailList
 * fills the single-value fields from the CNY group, appends USD text to some of them, trims
 * trailing separators, picks the delivery-status row, then fills the per-day tables through
 * SetFtrsClsposGRP and BindingAddDetailData. Export and print send the same customer-id query,
 * wrapped in a download request, and write the result to a Word file.
 */
using Velritor.Frame.CommonControl;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Common.Utils;
using Allemex.Communication.VO.P8.A0551C445;
using Allemex.Communication.VO.P8.A0551C482;
using Allemex.Core.Extension;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// Panel view model whose public properties are mostly preformatted strings, so the view shows
    /// them as they are. Amount properties hold null when there is no data, and status and per-day
    /// properties hold the "- -" placeholder.
    /// </summary>
    public class CapitalDetailViewModel : BasePanelItemViewModel
    {
        /// <summary>
        /// Query service supplied by the constructor. Only RequesCapitalDetailData calls it, from
        /// inside the query task's action.
        /// </summary>
        private ICapitalDetailBllService mService;

        /// <summary>
        /// Placeholder text for empty statuses and empty per-day cells. ClearUIData writes it
        /// before each load, and the per-day formatters return it when the source text is null or
        /// empty.
        /// </summary>
        private const string defaultStr = "- -";
        /// <summary>
        /// Unit suffix for amounts taken from the currency group with code 156. FormatData and the
        /// per-day formatters append it directly after the number.
        /// </summary>
        private const string ccyNameCny = "元";
        /// <summary>
        /// Unit suffix for amounts taken from the currency group with code 840. In the combined
        /// fields it follows the CNY part, so a field reads CNY part, separator, USD part.
        /// </summary>
        private const string ccyNameUsd = "美元";
        /// <summary>
        /// FormatData appends this after every amount so that a CNY part and a USD part can be
        /// concatenated. The final one is stripped by the TrimEnd block after binding.
        /// </summary>
        private const string semiStr = ";";

        /// <summary>
        /// Copied as-is from the USD group, without FormatData. Whether it is empty decides which
        /// of the two risk-area visibilities is shown.
        /// </summary>
        private string rvalSpotExRt;

        /// <summary>
        /// This and rskWgtValIsVisible are always set as an opposite pair. This one is Visible
        /// after ClearUIData or when the USD group has a RvalSpotExRt value, and Collapsed when the
        /// USD group has none.
        /// </summary>
        private Visibility rvalSpotExRtAndRskWgtValIsVisible;

        /// <summary>
        /// 风险度是否可见
        /// </summary>
        private Visibility rskWgtValIsVisible = Visibility.Collapsed;

        /// <summary>
        /// 人民币持仓状态
        /// <summary>
        private string lCSCd;

        /// <summary>
        /// 人民币交割状态
        /// <summary>
        private string curPcsgStCd;

        /// <summary>
        /// 美元交割状态
        /// <summary>
        private string curPcsgStCdUsd;

        /// <summary>
        /// 人民币与美元交割状态是否同时可见
        /// <summary>
        private Visibility curPcsgStCdAllIsVisible = Visibility.Collapsed;

        /// <summary>
        /// 美元交割状态(区分是否是美元交割区域)
        /// <summary>
        private Visibility curPcsgStCdUsdIsVisible = Visibility.Collapsed;

        /// <summary>
        /// 人民币交割状态(区分是否是人民币交割区域)
        /// <summary>
        private Visibility curPcsgStCdCNYsVisible;

        /// <summary>
        /// 人民币持仓状态(显示)
        /// <summary>
        private string lCSCdDisplay;

        /// <summary>
        /// 人民币交割状态(显示)
        /// <summary>
        private string curPcsgStCdDisplay;

        /// <summary>
        /// 美元交割状态(显示)
        /// <summary>
        private string curPcsgStCdDisplayUsd;

        /// <summary>
        /// 持仓保证金
        /// <summary>
        private string ndAdlMrgnAmt;

        /// <summary>
        /// 权益
        /// <summary>
        private string highAmtWrntAmt;

        /// <summary>
        /// 人民币权益
        /// <summary>
        private string highAmtWrntAmtCny;

        /// <summary>
        /// 美元权益
        /// <summary>
        private string highAmtWrntAmtUsd;

        /// <summary>
        /// 可用资金合计
        /// <summary>
        private string toAccDifAmt;

        /// <summary>
        /// 交割资金
        /// <summary>
        private string actDlAm;

        /// <summary>
        /// 人民币交割资金
        /// <summary>
        private string actDlAmCny;

        /// <summary>
        /// 美元交割资金
        /// <summary>
        private string actDlAmUsd;

        /// <summary>
        /// 风险度
        /// <summary>
        private string rskWgtVal;

        /// <summary>
        /// Exposed through SpotExRt. ClearUIData resets it to null together with the amount fields.
        /// </summary>
        private string spotExRt;

        /// <summary>
        /// 期权市值
        /// <summary>
        private string retWrntAmt;

        /// <summary>
        /// Filled only from the CNY group through FormatData, so it carries the 元 suffix and has no
        /// USD part.
        /// </summary>
        private string drtTxnLmt;

        /// <summary>
        /// 未执行金额
        /// <summary>
        private string othrRghtImtAmt;

        /// <summary>
        /// 质押资金
        /// <summary>
        private string mrgnBal;

        /// <summary>
        /// 平当日仓日盈亏
        /// <summary>
        private string clsposPftLossAmt;

        /// <summary>
        /// 平仓盈亏
        /// <summary>
        private string clsposPftAndLossAmt;

        /// <summary>
        /// 权利金
        /// <summary>
        private string wrntAmt;

        /// <summary>
        /// 可用保证金合计
        /// <summary>
        private string avlLmt;

        /// <summary>
        /// 可用权利金
        /// <summary>
        private string rghtNum;

        /// <summary>
        /// 可用金额
        /// <summary>
        private string avlFnds;

        /// <summary>
        /// 浮动盈亏
        /// <summary>
        private string fltPLAmt;

        /// <summary>
        /// 以估代保
        /// <summary>
        private string ocpAccAvlAmt;

        /// <summary>
        /// 可取金额
        /// <summary>
        private string canDwMAmt;

        /// <summary>
        /// 日内盈亏
        /// <summary>
        private string intdayPftLoss;

        /// <summary>
        /// 待转入账户金额
        /// <summary>
        private string idAcTfrInAmt;

        /// <summary>
        /// 待转出账户金额
        /// <summary>
        private string idAcTfOAmt;

        /// <summary>
        /// 事后权利金
        /// <summary>
        private string thsSetWrntAmt;

        /// <summary>
        /// 占用保证金合计
        /// <summary>
        private string ocpLmt;

        /// <summary>
        /// 冻结权利金
        /// <summary>
        private string frzRghtAmt;

        /// <summary>
        /// 限制开仓保证金
        /// <summary>
        private string flrPosOcpMrgn;

        /// <summary>
        /// 非担保占用保证金
        /// <summary>
        private string ndOcpAmt;

        /// <summary>
        /// 期权交易浮动盈亏
        /// <summary>
        private string ftrsTxnFltPLAmt;

        /// <summary>
        /// 资金数据字段
        /// </summary>
        private string dlAm;

        /// <summary>
        /// 实时结算
        /// </summary>
        private string actSetAmt;

        /// <summary>
        /// 非市值保证金
        /// </summary>
        private string fnmktOcpLmt;

        /// <summary>
        /// 占用保证金
        /// </summary>
        private string ocpMrgnAmt;

        /// <summary>
        /// 冻结资金
        /// </summary>
        private string frzLmt;

        /// <summary>
        /// 清算冻结金额
        /// </summary>
        private string ocpAmt;

        /// <summary>
        /// 盈亏返还
        /// </summary>
        private string ctOfSetAmt;

        /// <summary>
        /// 预估占用合计
        /// </summary>
        private string frcstOcpLmt;

        /// <summary>
        /// 未执行返还
        /// </summary>
        private string othRghtAndIntChgAmt;

        /// <summary>
        /// 交割待追加资金
        /// </summary>
        private string expCptlPyAmt;

        /// <summary>
        /// 交割=》增加金额
        /// </summary>
        private CapitalDetailModel clsposFudsInfo = new CapitalDetailModel();
        /// <summary>
        /// 人民币交割=》平仓盈亏
        /// </summary>
        private CapitalDetailModel clsposPftAndLossCapitalDetailModelCny = new CapitalDetailModel();

        /// <summary>
        /// 人民币交割=》平仓盈亏
        /// </summary>
        public CapitalDetailModel ClsposPftAndLossCapitalDetailModelCny
        {
            // Returns the instance that ClearUIData titles and SetFtrsClsposGRP updates in place.
            // Bindings keep the same object between loads; only its Des properties change.
            get { return clsposPftAndLossCapitalDetailModelCny; }
            set { Set(() => ClsposPftAndLossCapitalDetailModelCny, ref clsposPftAndLossCapitalDetailModelCny, value); }
        }

        /// <summary>
        /// 美元交割=》平仓盈亏
        /// </summary>
        private CapitalDetailModel clsposPftAndLossCapitalDetailModelUsd = new CapitalDetailModel();

        /// <summary>
        /// 美元交割=》平仓盈亏
        /// </summary>
        public CapitalDetailModel ClsposPftAndLossCapitalDetailModelUsd
        {
            // USD counterpart of the CNY close-position table. It is filled when SetFtrsClsposGRP
            // runs with index 1 on FtrsClsposUsdGrp.
            get { return clsposPftAndLossCapitalDetailModelUsd; }
            set { Set(() => ClsposPftAndLossCapitalDetailModelUsd, ref clsposPftAndLossCapitalDetailModelUsd, value); }
        }

        /// <summary>
        /// DataGrid是否可见控制
        /// </summary>
        private Visibility isVisible = Visibility.Collapsed;

        /// <summary>
        /// DataGrid是否可见控制
        /// </summary>
        public Visibility IsVisible
        {
            // Collapsed unless the response holds a USD group. BindingCapitalDetailList first
            // collapses it and only the USD branch makes it Visible.
            get { return isVisible; }
            set
            {
                // Set stores the value and raises the change notification for the named property
                // only when the value differs. Every property setter in this class follows this
                // pattern.
                Set(() => IsVisible, ref isVisible, value);
            }
        }
        /// <summary>
        /// 交割=》增加金额
        /// </summary>
        public CapitalDetailModel ClsposFudsInfo
        {
            // Only Tplus0 to Tplus3 of this model are written in this class: placeholders by
            // ClearUIData, and absolute CNY amounts by BindingAddDetailData.
            get { return clsposFudsInfo; }
            set
            {
                Set(() => ClsposFudsInfo, ref clsposFudsInfo, value);
            }
        }

        /// <summary>
        /// 人民币交割=》待追加平仓盈亏余额
        /// </summary>
        private CapitalDetailModel pdWtFeeNotSDBaCapitalDetailModelCny = new CapitalDetailModel();

        /// <summary>
        /// 人民币交割=》待追加平仓盈亏余额
        /// </summary>
        public CapitalDetailModel PdWtFeeNotSDBaCapitalDetailModelCny
        {
            // Receives, in place, the absolute per-day balances from the CNY settlement list
            // (index 0 in SetFtrsClsposGRP), each suffixed with 元 or replaced by the placeholder.
            get { return pdWtFeeNotSDBaCapitalDetailModelCny; }
            set { Set(() => PdWtFeeNotSDBaCapitalDetailModelCny, ref pdWtFeeNotSDBaCapitalDetailModelCny, value); }
        }

        /// <summary>
        /// 美元交割=》待追加平仓盈亏余额
        /// </summary>
        private CapitalDetailModel pdWtFeeNotSDBaCapitalDetailModelUsd = new CapitalDetailModel();

        /// <summary>
        /// 美元交割=》待追加平仓盈亏余额
        /// </summary>
        public CapitalDetailModel PdWtFeeNotSDBaCapitalDetailModelUsd
        {
            // Receives the absolute per-day balances from FtrsClsposUsdGrp, suffixed with 美元. An
            // empty USD list leaves the placeholders set by ClearUIData.
            get { return pdWtFeeNotSDBaCapitalDetailModelUsd; }
            set { Set(() => PdWtFeeNotSDBaCapitalDetailModelUsd, ref pdWtFeeNotSDBaCapitalDetailModelUsd, value); }
        }

        /// <summary>
        /// 交易日期
        /// </summary>
        private string txnDt;

        /// <summary>
        /// 交易日期
        /// </summary>
        public string TxnDt
        {
            get
            {
                // Holds either yyyy/MM/dd text converted from an eight-character CNY value, or the
                // raw CNY value when it is not exactly eight characters. ClearUIData sets it to an
                // empty string, not to the placeholder.
                return txnDt;
            }
            set
            {
                Set(() => TxnDt, ref txnDt, value);
            }
        }

        /// <summary>
        /// 最初交易日期
        /// </summary>
        private string initTxnDt;

        /// <summary>
        /// 最初交易日期
        /// </summary>
        public string InitTxnDt
        {
            get
            {
                // Converted the same way as TxnDt. An eight-character yyyyMMdd value becomes
                // yyyy/MM/dd; any other non-blank length passes through unchanged.
                return initTxnDt;
            }
            set
            {

                Set(() => InitTxnDt, ref initTxnDt, value);
            }
        }

        /// <summary>
        /// 预期交易日期
        /// </summary>
        private string frcstTxnDt;

        /// <summary>
        /// 预期交易日期
        /// </summary>
        public string FrcstTxnDt
        {
            get
            {
                // Like the other three date properties, this is assigned only in the CNY branch.
                // It stays empty when the response has no CNY group.
                return frcstTxnDt;
            }
            set
            {
                Set(() => FrcstTxnDt, ref frcstTxnDt, value);
            }
        }

        /// <summary>
        /// 银行交易日期
        /// </summary>
        private string bnkTxnDt;

        /// <summary>
        /// 银行交易日期
        /// </summary>
        public string BnkTxnDt
        {
            get
            {
                // A blank source value fails the IsNullOrWhiteSpace test, so the raw value, which
                // may be null, is assigned unchanged.
                return bnkTxnDt;
            }
            set
            {
                Set(() => BnkTxnDt, ref bnkTxnDt, value);
            }
        }

        public string RvalSpotExRt
        {
            get
            {
                // The view can show this and RskWgtVal together through
                // RvalSpotExRtAndRskWgtValIsVisible, or RskWgtVal alone through
                // RskWgtValIsVisible.
                return rvalSpotExRt;
            }
            set
            {
                Set(() => RvalSpotExRt, ref rvalSpotExRt, value);
            }
        }
        public Visibility RvalSpotExRtAndRskWgtValIsVisible
        {
            get
            {
                // Made Visible by ClearUIData, so before any USD group is bound the combined area
                // shows and the RskWgtVal-only area is hidden.
                return rvalSpotExRtAndRskWgtValIsVisible;
            }
            set
            {
                Set(() => RvalSpotExRtAndRskWgtValIsVisible, ref rvalSpotExRtAndRskWgtValIsVisible, value);
            }
        }

        public Visibility RskWgtValIsVisible
        {
            get
            {
                // Visible only when a USD group arrives without a RvalSpotExRt value.
                return rskWgtValIsVisible;
            }
            set
            {
                Set(() => RskWgtValIsVisible, ref rskWgtValIsVisible, value);
            }
        }

        public string LCSCd
        {
            // Holds "持仓" followed by the CNY LCSCd code, or the placeholder when that code is
            // blank. LCSCdDisplay holds the bare code.
            get { return lCSCd; }
            set
            {
                Set(() => LCSCd, ref lCSCd, value);
            }
        }

        public string CurPcsgStCd
        {
            // Built in the status region at the end of BindingCapitalDetailList as "人民币交割" plus
            // the CNY code. When the CNY code is blank it keeps the placeholder.
            get { return curPcsgStCd; }
            set
            {
                Set(() => CurPcsgStCd, ref curPcsgStCd, value);
            }
        }

        public string CurPcsgStCdUsd
        {
            // Gets "美元交割" plus the USD code only when the USD status is non-blank. Otherwise it
            // holds the placeholder.
            get { return curPcsgStCdUsd; }
            set
            {
                Set(() => CurPcsgStCdUsd, ref curPcsgStCdUsd, value);
            }
        }

        public Visibility CurPcsgStCdAllIsVisible
        {
            // Visible only when both the CNY and the USD delivery statuses are non-blank.
            get { return curPcsgStCdAllIsVisible; }
            set { Set(() => CurPcsgStCdAllIsVisible, ref curPcsgStCdAllIsVisible, value); }
        }

        public Visibility CurPcsgStCdUsdIsVisible
        {
            // Visible only when the USD status is non-blank and the CNY status is blank.
            get { return curPcsgStCdUsdIsVisible; }
            set { Set(() => CurPcsgStCdUsdIsVisible, ref curPcsgStCdUsdIsVisible, value); }
        }

        public Visibility CurPcsgStCdCNYIsVisible
        {
            // Visible for a CNY-only status, and also when neither status is present, so the
            // placeholder row still shows. Exactly one of the three status visibilities is Visible
            // at any time.
            get { return curPcsgStCdCNYsVisible; }
            set { Set(() => CurPcsgStCdCNYIsVisible, ref curPcsgStCdCNYsVisible, value); }
        }

        public string LCSCdDisplay
        {
            // Bare CNY LCSCd code. It is written only when that code is non-blank, so otherwise it
            // keeps whatever was there before.
            get { return lCSCdDisplay; }
            set
            {
                Set(() => LCSCdDisplay, ref lCSCdDisplay, value);
            }
        }

        public string CurPcsgStCdDisplay
        {
            // Bare CNY delivery status code, written only when it is non-blank. Otherwise it keeps
            // the placeholder from ClearUIData.
            get { return curPcsgStCdDisplay; }
            set
            {
                Set(() => CurPcsgStCdDisplay, ref curPcsgStCdDisplay, value);
            }
        }

        public string CurPcsgStCdDisplayUsd
        {
            // Bare USD delivery status code, written under the same rule as the CNY one.
            get { return curPcsgStCdDisplayUsd; }
            set
            {
                Set(() => CurPcsgStCdDisplayUsd, ref curPcsgStCdDisplayUsd, value);
            }
        }



        public string NdAdlMrgnAmt
        {
            // Absolute value of the CNY amount followed by 元. No USD part is ever appended.
            get { return ndAdlMrgnAmt; }
            set
            {
                Set(() => NdAdlMrgnAmt, ref ndAdlMrgnAmt, value);
            }
        }

        public string HighAmtWrntAmt
        {
            // Combined field: the absolute CNY part, then the absolute USD part appended when
            // present, each formatted with N2 and then passed through FormatData.
            get { return highAmtWrntAmt; }
            set
            {
                Set(() => HighAmtWrntAmt, ref highAmtWrntAmt, value);
            }
        }
        public string HighAmtWrntAmtCny
        {
            // Holds only the CNY part of HighAmtWrntAmt, so the view can show each currency on its
            // own row.
            get { return highAmtWrntAmtCny; }
            set
            {
                Set(() => HighAmtWrntAmtCny, ref highAmtWrntAmtCny, value);
            }
        }
        public string HighAmtWrntAmtUsd
        {
            // Holds only the USD part. It stays null when the USD group has no HighAmtWrntAmt.
            get { return highAmtWrntAmtUsd; }
            set
            {
                Set(() => HighAmtWrntAmtUsd, ref highAmtWrntAmtUsd, value);
            }
        }

        public string ToAccDifAmt
        {
            // Absolute CNY amount only. A negative source value is shown without its sign.
            get { return toAccDifAmt; }
            set
            {
                Set(() => ToAccDifAmt, ref toAccDifAmt, value);
            }
        }

        public string ActDlAm
        {
            // Combined CNY and USD absolute amounts. For example, CNY "-1500" and USD "200"
            // produce the CNY text with 元 and ";", then the USD text with 美元 and ";"; the trim
            // then leaves "…元;…美元".
            get { return actDlAm; }
            set
            {
                Set(() => ActDlAm, ref actDlAm, value);
            }
        }

        public string ActDlAmCny
        {
            // CNY-only part of ActDlAm, kept apart for the per-currency delivery display.
            get { return actDlAmCny; }
            set
            {
                Set(() => ActDlAmCny, ref actDlAmCny, value);
            }
        }

        public string ActDlAmUsd
        {
            // USD-only part of ActDlAm. It is null when there is no USD group or the USD group has
            // no ActDlAm.
            get { return actDlAmUsd; }
            set
            {
                Set(() => ActDlAmUsd, ref actDlAmUsd, value);
            }
        }

        public string RskWgtVal
        {
            // Percentage text: the CNY value formatted with N2 plus "%". It does not go through
            // FormatData, so it has no currency suffix and no separator.
            get { return rskWgtVal; }
            set
            {
                Set(() => RskWgtVal, ref rskWgtVal, value);
            }
        }

        public string SpotExRt
        {
            get { return spotExRt; }
            set
            {
                Set(() => SpotExRt, ref spotExRt, value);
            }
        }

        public string RetWrntAmt
        {
            // Like the other CNY-only amounts, this keeps its sign. FormatData formats the raw
            // text without taking an absolute value.
            get { return retWrntAmt; }
            set
            {
                Set(() => RetWrntAmt, ref retWrntAmt, value);
            }
        }

        public string DrtTxnLmt
        {
            get { return drtTxnLmt; }
            set
            {
                Set(() => DrtTxnLmt, ref drtTxnLmt, value);
            }
        }

        public string OthrRghtImtAmt
        {
            get { return othrRghtImtAmt; }
            set
            {
                Set(() => OthrRghtImtAmt, ref othrRghtImtAmt, value);
            }
        }

        /// <summary>
        /// One of the fields where the USD amount is appended after the CNY amount. If the CNY part
        /// is null, string concatenation treats it as empty, so the USD text stands alone.
        /// </summary>
        public string MrgnBal
        {
            get { return mrgnBal; }
            set
            {
                Set(() => MrgnBal, ref mrgnBal, value);
            }
        }

        /// <summary>
        /// CNY only. Unlike ClsposPftAndLossAmt, no USD part is appended.
        /// </summary>
        public string ClsposPftLossAmt
        {
            get { return clsposPftLossAmt; }
            set
            {
                Set(() => ClsposPftLossAmt, ref clsposPftLossAmt, value);
            }
        }

        /// <summary>
        /// Combined CNY and USD value, signed, separated by ";" once trimmed.
        /// </summary>
        public string ClsposPftAndLossAmt
        {
            get { return clsposPftAndLossAmt; }
            set
            {
                Set(() => ClsposPftAndLossAmt, ref clsposPftAndLossAmt, value);
            }
        }

        public string WrntAmt
        {
            get { return wrntAmt; }
            set
            {
                Set(() => WrntAmt, ref wrntAmt, value);
            }
        }


        /// <summary>
        /// CNY-only amount, formatted by FormatData; it is null when the source value is null or
        /// empty.
        /// </summary>
        public string AvlLmt
        {
            get { return avlLmt; }
            set
            {
                Set(() => AvlLmt, ref avlLmt, value);
            }
        }

        public string RghtNum
        {
            get { return rghtNum; }
            set
            {
                Set(() => RghtNum, ref rghtNum, value);
            }
        }

        public string AvlFnds
        {
            get { return avlFnds; }
            set
            {
                Set(() => AvlFnds, ref avlFnds, value);
            }
        }

        /// <summary>
        /// CNY-only signed amount. The USD group's value is not used.
        /// </summary>
        public string FltPLAmt
        {
            get { return fltPLAmt; }
            set
            {
                Set(() => FltPLAmt, ref fltPLAmt, value);
            }
        }

        public string OcpAccAvlAmt
        {
            get { return ocpAccAvlAmt; }
            set
            {
                Set(() => OcpAccAvlAmt, ref ocpAccAvlAmt, value);
            }
        }

        /// <summary>
        /// Combined CNY and USD value.
        /// </summary>
        public string CanDwMAmt
        {
            get { return canDwMAmt; }
            set
            {
                Set(() => CanDwMAmt, ref canDwMAmt, value);
            }
        }

        /// <summary>
        /// Combined CNY and USD value.
        /// </summary>
        public string IntdayPftLoss
        {
            get { return intdayPftLoss; }
            set
            {
                Set(() => IntdayPftLoss, ref intdayPftLoss, value);
            }
        }

        /// <summary>
        /// Combined CNY and USD value.
        /// </summary>
        public string IdAcTfrInAmt
        {
            get { return idAcTfrInAmt; }
            set
            {
                Set(() => IdAcTfrInAmt, ref idAcTfrInAmt, value);
            }
        }

        /// <summary>
        /// Combined CNY and USD value.
        /// </summary>
        public string IdAcTfOAmt
        {
            get { return idAcTfOAmt; }
            set
            {
                Set(() => IdAcTfOAmt, ref idAcTfOAmt, value);
            }
        }

        public string ThsSetWrntAmt
        {
            get { return thsSetWrntAmt; }
            set
            {
                Set(() => ThsSetWrntAmt, ref thsSetWrntAmt, value);
            }
        }

        public string OcpLmt
        {
            get { return ocpLmt; }
            set
            {
                Set(() => OcpLmt, ref ocpLmt, value);
            }
        }

        public string FrzRghtAmt
        {
            get { return frzRghtAmt; }
            set
            {
                Set(() => FrzRghtAmt, ref frzRghtAmt, value);
            }
        }

        public string FlrPosOcpMrgn
        {
            get { return flrPosOcpMrgn; }
            set
            {
                Set(() => FlrPosOcpMrgn, ref flrPosOcpMrgn, value);
            }
        }

        public string NdOcpAmt
        {
            get { return ndOcpAmt; }
            set
            {
                Set(() => NdOcpAmt, ref ndOcpAmt, value);
            }
        }

        public string FtrsTxnFltPLAmt
        {
            get { return ftrsTxnFltPLAmt; }
            set
            {
                Set(() => FtrsTxnFltPLAmt, ref ftrsTxnFltPLAmt, value);
            }
        }

        /// <summary>
        /// 资金数据字段
        /// </summary>
        public string DlAm
        {
            // CNY-only amount, reset to null by ClearUIData and trimmed of its separator after
            // binding.
            get
            {
                return dlAm;
            }
            set
            {
                Set(() => DlAm, ref dlAm, value);
            }
        }
        /// <summary>
        /// 实时结算
        /// </summary>
        public string ActSetAmt
        {
            get
            {
                return actSetAmt;
            }
            set
            {
                Set(() => ActSetAmt, ref actSetAmt, value);
            }
        }
        /// <summary>
        /// 非市值保证金
        /// </summary>
        public string FnmktOcpLmt
        {
            get
            {
                return fnmktOcpLmt;
            }
            set
            {
                Set(() => FnmktOcpLmt, ref fnmktOcpLmt, value);
            }
        }

        /// <summary>
        /// 占用保证金
        /// </summary>
        public string OcpMrgnAmt
        {
            // CNY-only amount, reset to null by ClearUIData and trimmed of its separator after
            // binding.
            get { return ocpMrgnAmt; }
            set
            {
                Set(() => OcpMrgnAmt, ref ocpMrgnAmt, value);
            }
        }
        /// <summary>
        /// 冻结资金
        /// </summary>
        public string FrzLmt
        {
            get
            {
                return frzLmt;
            }
            set
            {
                Set(() => FrzLmt, ref frzLmt, value);
            }
        }
        /// <summary>
        /// 清算冻结金额
        /// </summary>
        public string OcpAmt
        {
            get { return ocpAmt; }
            set
            {
                Set(() => OcpAmt, ref ocpAmt, value);
            }
        }

        /// <summary>
        /// 盈亏返还
        /// </summary>
        public string CtOfSetAmt
        {
            get
            {
                return ctOfSetAmt;
            }
            set
            {
                Set(() => CtOfSetAmt, ref ctOfSetAmt, value);
            }
        }



        /// <summary>
        /// 预估占用合计
        /// </summary>
        public string FrcstOcpLmt
        {
            get
            {
                return frcstOcpLmt;
            }
            set
            {
                Set(() => FrcstOcpLmt, ref frcstOcpLmt, value);
            }
        }

        /// <summary>
        /// 未执行返还
        /// </summary>
        public string OthRghtAndIntChgAmt
        {
            get { return othRghtAndIntChgAmt; }
            set
            {
                Set(() => OthRghtAndIntChgAmt, ref othRghtAndIntChgAmt, value);
            }
        }

        /// <summary>
        /// 交割待追加资金
        /// </summary>
        public string ExpCptlPyAmt
        {
            // Combined CNY and USD value; it is one of the seven general fields that get a USD
            // part.
            get { return expCptlPyAmt; }
            set
            {
                Set(() => ExpCptlPyAmt, ref expCptlPyAmt, value);
            }
        }

        private ParamHandler handler = ParamHandler.Instance;

        private ICommand exportCommand;

        public ICommand ExportCommand
        {
            get
            {
                // Created on first read and cached, so every binding gets the same RelayCommand.
                // It is built without a CanExecute predicate, so it is always enabled.
                return exportCommand ?? (exportCommand = new RelayCommand(OnExportCommand));
            }
        }

        private ICommand printingCommand;

        public ICommand PrintingCommand
        {
            get
            {
                // Cached the same way. Printing runs synchronously on the thread that executes the
                // command.
                return printingCommand ?? (printingCommand = new RelayCommand(OnPrintingCommand));
            }
        }

        private ICommand refreshCommand;

        public ICommand RefreshCommand
        {
            get
            {
                // Cached the same way. It runs OnRefreshgCommand, which behaves like the initial
                // load rather than like Refresh.
                return refreshCommand ?? (refreshCommand = new RelayCommand(OnRefreshgCommand));
            }
        }

        public CapitalDetailViewModel(ICapitalDetailBllService service)
        {
            // Stores the service that RequesCapitalDetailData calls on every load and refresh.
            mService = service;
        }

        /// <summary>
        /// 视图加载完成事件
        /// </summary>
        public override void ViewLoaded()
        {
            // Runs the base class's load handling before the panel resets and requests its own
            // data.
            base.ViewLoaded();
            // The reset and the request run inside the base class's SafeLoadOperation wrapper.
            SafeLoadOperation(() =>
            {
                // Forces the inherited page size back to 1 before loading.
                if (this.CurrentPageSize != 1)
                {
                    this.CurrentPageSize = 1;
                }
                // The clear must happen here because flag "0" makes the binding step skip its own
                // clear.
                this.ClearUIData();

                // Set before the request. It is cleared either in the UI callback after binding or
                // in the error-dialog callback.
                this.IsBusy = true;
                RequesCapitalDetailData("0");
            });
        }

        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh()
        {
            // Uses flag "1": IsBusy is not set, a failure is only logged, and the old values stay
            // on screen until the new response is bound, when ClearUIData runs first.
            this.RequesCapitalDetailData("1");
        }
        /// <summary>
        /// 请求数据
        /// </summary>
        /// <param name="flag">flag = 0 时查询失败弹出提示;flag = 1 时绑定前先清空数据</param>
        private void RequesCapitalDetailData(string flag)
        {
            // The query runs in the action handed to this task. UI updates inside it are
            // marshalled back through DispatcherHelper.
            var task = TaskQueryFactory.Instance.CreateTask();
            task.QueryAction(() =>
            {
                try
                {
                    // The only filter sent is the current company's id, read from the environment
                    // at request time.
                    RequestA0551C482 request = new RequestA0551C482()
                    {
                        CstID = Allemex.Common.Env.Environments.Instance.CurCompany.CompanyId
                    };
                    // A null response is allowed; BindingCapitalDetailList then leaves all fields
                    // unchanged.
                    var todydealGRPList = this.mService.GetCapitalDetailList(request);

                    // CheckBeginInvokeOnUI runs the delegate directly when already on the UI
                    // thread, and otherwise queues it on the dispatcher. The bound properties are
                    // therefore set on the UI thread.
                    DispatcherHelper.CheckBeginInvokeOnUI
                        (
                            () =>
                            {
                                // Binding runs inside the posted delegate, so an exception thrown
                                // while binding is outside this try block.
                                this.BindingCapitalDetailList(todydealGRPList, flag);
                                this.IsBusy = false;
                            }
                        );
                }
                catch (Exception ex)
                {
                    // Only flag "0" shows the error window and clears IsBusy. With flag "1" the
                    // failure is logged and IsBusy is left as it was.
                    if (flag == "0")
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            Allemex.Core.Ex.ExManager.ProcessException(ex,
                           "资金详情查询失败",
                           new ExceptonMessageWindow());
                            this.IsBusy = false;
                        });
                    }
                    // Logged for both flags, after the dialog has been queued.
                    Allemex.Core.Logger.LogHelper.Error("[资金详情查询失败]" + ex.ToString());
                }
            });

        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <param name="financialPosList"></param>
        private void BindingCapitalDetailList(ResponseA0551C482 financialPosList, string flag)
        {
            // Flag "1" clears here, just before new values are written, so a refresh never shows a
            // mix of old and new values.
            if (flag == "1")
            {
                this.ClearUIData();
            }
            // A null response changes nothing, not even the per-day tables.
            if (financialPosList != null)
            {
                // When CcyGRP is null or empty, the single-value fields and the status region are
                // skipped, but the per-day tables below are still processed.
                if (financialPosList.CcyGRP != null && financialPosList.CcyGRP.Count() > 0)
                {
                    // 156 and 840 are the ISO 4217 numeric codes for CNY and USD. FirstOrDefault
                    // takes the first match, so a later duplicate code is ignored, and either
                    // result may be null.
                    var cnySource = financialPosList.CcyGRP.FirstOrDefault(item => item.CcyCd == "156");
                    var usdSource = financialPosList.CcyGRP.FirstOrDefault(item => item.CcyCd == "840");
                    // Collapsed here first so that only a USD group present in this response makes
                    // the table visible.
                    IsVisible = Visibility.Collapsed;
                    if (cnySource != null)
                    {
                        // A blank code sets the placeholder on LCSCd only. LCSCdDisplay keeps its
                        // previous value.
                        if (!string.IsNullOrWhiteSpace(cnySource.LCSCd))
                        {
                            LCSCd = "持仓" + cnySource.LCSCd;
                            LCSCdDisplay = cnySource.LCSCd;
                        }
                        else { LCSCd = defaultStr; }
                        // Only the bare display text is set here. The prefixed CurPcsgStCd text is
                        // built in the status region below, once both currencies are known.
                        if (!string.IsNullOrWhiteSpace(cnySource.CurPcsgStCd))
                        {
                            CurPcsgStCdDisplay = cnySource.CurPcsgStCd;
                        }
                        else { CurPcsgStCd = defaultStr; }
                        // The absolute value drops any sign. N2 gives two decimals with culture
                        // grouping, for example 1234.5 becomes "1,234.50" under comma grouping.
                        // The same text seeds both the combined field and the CNY-only field.
                        if (!string.IsNullOrEmpty(cnySource.ActDlAm))
                        {
                            var cnyActDlAm = Math.Abs(cnySource.ActDlAm.Object2Decimal());
                            ActDlAm = FormatData(cnyActDlAm.ToString("N2"), ccyNameCny);
                            ActDlAmCny = FormatData(cnyActDlAm.ToString("N2"), ccyNameCny);
                        }
                        if (!string.IsNullOrEmpty(cnySource.HighAmtWrntAmt))
                        {
                            var cnyHighAmtWrntAmt = Math.Abs(cnySource.HighAmtWrntAmt.Object2Decimal());
                            HighAmtWrntAmt = FormatData(cnyHighAmtWrntAmt.ToString("N2"), ccyNameCny);
                            HighAmtWrntAmtCny = FormatData(cnyHighAmtWrntAmt.ToString("N2"), ccyNameCny);
                        }
                        if (!string.IsNullOrEmpty(cnySource.ToAccDifAmt))
                        {
                            var cnyToAccDifAmt = Math.Abs(cnySource.ToAccDifAmt.Object2Decimal());
                            ToAccDifAmt = FormatData(cnyToAccDifAmt.ToString("N2"), ccyNameCny);
                        }
                        if (!string.IsNullOrEmpty(cnySource.NdAdlMrgnAmt))
                        {
                            var cnyNdAdlMrgnAmt = Math.Abs(cnySource.NdAdlMrgnAmt.Object2Decimal());
                            NdAdlMrgnAmt = FormatData(cnyNdAdlMrgnAmt.ToString("N2"), ccyNameCny);
                        }
                        // An empty value leaves RskWgtVal untouched, which is null after a clear.
                        if (!string.IsNullOrEmpty(cnySource.RskWgtVal))
                        {
                            RskWgtVal = cnySource.RskWgtVal.ToNumberStrFormat("N2", "0.00") + "%";
                        }
                        #region 通用字段赋值
                        // FormatData returns null for null or empty input. Every general field is
                        // therefore overwritten on each bind, and a missing value blanks it even
                        // under flag "0".
                        MrgnBal = FormatData(cnySource.MrgnBal, ccyNameCny);
                        ClsposPftLossAmt = FormatData(cnySource.ClsposPftLossAmt, ccyNameCny);
                        ClsposPftAndLossAmt = FormatData(cnySource.ClsposPftAndLossAmt, ccyNameCny);
                        DrtTxnLmt = FormatData(cnySource.DrtTxnLmt, ccyNameCny);
                        OthrRghtImtAmt = FormatData(cnySource.OthrRghtImtAmt, ccyNameCny);
                        RetWrntAmt = FormatData(cnySource.RetWrntAmt, ccyNameCny);
                        WrntAmt = FormatData(cnySource.WrntAmt, ccyNameCny);
                        AvlLmt = FormatData(cnySource.AvlLmt, ccyNameCny);
                        RghtNum = FormatData(cnySource.RghtNum, ccyNameCny);
                        AvlFnds = FormatData(cnySource.AvlFnds, ccyNameCny);
                        FltPLAmt = FormatData(cnySource.FltPLAmt, ccyNameCny);
                        OcpAccAvlAmt = FormatData(cnySource.OcpAccAvlAmt, ccyNameCny);
                        CanDwMAmt = FormatData(cnySource.CanDwMAmt, ccyNameCny);
                        IntdayPftLoss = FormatData(cnySource.IntdayPftLoss, ccyNameCny);
                        IdAcTfrInAmt = FormatData(cnySource.IdAcTfrInAmt, ccyNameCny);
                        IdAcTfOAmt = FormatData(cnySource.IdAcTfOAmt, ccyNameCny);
                        ThsSetWrntAmt = FormatData(cnySource.ThsSetWrntAmt, ccyNameCny);
                        OcpLmt = FormatData(cnySource.OcpLmt, ccyNameCny);
                        FrzRghtAmt = FormatData(cnySource.FrzRghtAmt, ccyNameCny);
                        FlrPosOcpMrgn = FormatData(cnySource.FlrPosOcpMrgn, ccyNameCny);
                        FtrsTxnFltPLAmt = FormatData(cnySource.FtrsTxnFltPLAmt, ccyNameCny);
                        NdOcpAmt = FormatData(cnySource.NdOcpAmt, ccyNameCny);

                        DlAm = FormatData(cnySource.DlAm, ccyNameCny);
                        ActSetAmt = FormatData(cnySource.ActSetAmt, ccyNameCny);
                        FnmktOcpLmt = FormatData(cnySource.FnmktOcpLmt, ccyNameCny);
                        OcpMrgnAmt = FormatData(cnySource.OcpMrgnAmt, ccyNameCny);
                        FrzLmt = FormatData(cnySource.FrzLmt, ccyNameCny);
                        OcpAmt = FormatData(cnySource.OcpAmt, ccyNameCny);
                        CtOfSetAmt = FormatData(cnySource.CtOfSetAmt, ccyNameCny);
                        FrcstOcpLmt = FormatData(cnySource.FrcstOcpLmt, ccyNameCny);

                        OthRghtAndIntChgAmt = FormatData(cnySource.OthRghtAndIntChgAmt, ccyNameCny);
                        ExpCptlPyAmt = FormatData(cnySource.ExpCptlPyAmt, ccyNameCny);
                        // Only exactly eight characters are parsed as yyyyMMdd and re-emitted as
                        // yyyy/MM/dd. A blank value or any other length is assigned unchanged.
                        TxnDt = !string.IsNullOrWhiteSpace(cnySource.TxnDt) && cnySource.TxnDt.Length == 8 ? cnySource.TxnDt.ParseExactValueToStr("yyyyMMdd", "yyyy/MM/dd") : cnySource.TxnDt;
                        InitTxnDt = !string.IsNullOrWhiteSpace(cnySource.InitTxnDt) && cnySource.InitTxnDt.Length == 8 ? cnySource.InitTxnDt.ParseExactValueToStr("yyyyMMdd", "yyyy/MM/dd") : cnySource.InitTxnDt;
                        FrcstTxnDt = !string.IsNullOrWhiteSpace(cnySource.FrcstTxnDt) && cnySource.FrcstTxnDt.Length == 8 ? cnySource.FrcstTxnDt.ParseExactValueToStr("yyyyMMdd", "yyyy/MM/dd") : cnySource.FrcstTxnDt;
                        BnkTxnDt = !string.IsNullOrWhiteSpace(cnySource.BnkTxnDt) && cnySource.BnkTxnDt.Length == 8 ? cnySource.BnkTxnDt.ParseExactValueToStr("yyyyMMdd", "yyyy/MM/dd") : cnySource.BnkTxnDt;
                        #endregion
                    }
                    if (usdSource != null)
                    {
                        // A USD group, even one with no values, is enough to show the table.
                        IsVisible = Visibility.Visible;
                        // The blank case writes the placeholder to CurPcsgStCdUsd. The status
                        // region below may overwrite it when the USD status is non-blank.
                        if (!string.IsNullOrWhiteSpace(usdSource.CurPcsgStCd))
                        {
                            CurPcsgStCdDisplayUsd = usdSource.CurPcsgStCd;
                        }
                        else { CurPcsgStCdUsd = defaultStr; }
                        // Copied raw, so a whitespace-only rate counts as non-empty in the
                        // IsNullOrEmpty test that follows.
                        RvalSpotExRt = usdSource.RvalSpotExRt;
                        // Chooses between the combined rate-and-risk area and the risk-only area;
                        // exactly one of the two becomes Visible.
                        if (!string.IsNullOrEmpty(RvalSpotExRt))
                        {
                            RvalSpotExRtAndRskWgtValIsVisible = Visibility.Visible;
                            RskWgtValIsVisible = Visibility.Collapsed;
                        }
                        else
                        {
                            RvalSpotExRtAndRskWgtValIsVisible = Visibility.Collapsed;
                            RskWgtValIsVisible = Visibility.Visible;
                        }
                        if (!string.IsNullOrEmpty(usdSource.ActDlAm))
                        {
                            var usdActDlAm = Math.Abs(usdSource.ActDlAm.Object2Decimal());
                            // Appended after the CNY text, which already ends with ";", so the two
                            // parts stay separated. If the CNY part was null, only the USD text
                            // remains.
                            ActDlAm += FormatData(usdActDlAm.ToString("N2"), ccyNameUsd);
                            ActDlAmUsd = FormatData(usdActDlAm.ToString("N2"), ccyNameUsd);
                        }
                        if (!string.IsNullOrEmpty(usdSource.HighAmtWrntAmt))
                        {
                            var usdHighAmtWrntAmt = Math.Abs(usdSource.HighAmtWrntAmt.Object2Decimal());
                            HighAmtWrntAmt += FormatData(usdHighAmtWrntAmt.ToString("N2"), ccyNameUsd);
                            HighAmtWrntAmtUsd = FormatData(usdHighAmtWrntAmt.ToString("N2"), ccyNameUsd);
                        }
                        #region 通用字段
                        // Only these seven general fields get a USD part. All other general fields
                        // show CNY amounts only.
                        MrgnBal += FormatData(usdSource.MrgnBal, ccyNameUsd);
                        ClsposPftAndLossAmt += FormatData(usdSource.ClsposPftAndLossAmt, ccyNameUsd);
                        CanDwMAmt += FormatData(usdSource.CanDwMAmt, ccyNameUsd);
                        IntdayPftLoss += FormatData(usdSource.IntdayPftLoss, ccyNameUsd);
                        IdAcTfrInAmt += FormatData(usdSource.IdAcTfrInAmt, ccyNameUsd);
                        IdAcTfOAmt += FormatData(usdSource.IdAcTfOAmt, ccyNameUsd);
                        ExpCptlPyAmt += FormatData(usdSource.ExpCptlPyAmt, ccyNameUsd);
                        #endregion
                    }
                    #region 去掉多余的分号
                    //人民币交割=》用于页面显示
                    ActDlAm = ActDlAm?.TrimEnd(semiStr.ToCharArray());
                    // Every FormatData result ends with ";", so these calls remove the trailing
                    // separators and keep the one between the CNY and USD parts. The
                    // null-conditional operator keeps unset fields null.
                    ActDlAmCny = ActDlAmCny?.TrimEnd(semiStr.ToCharArray());
                    ActDlAmUsd = ActDlAmUsd?.TrimEnd(semiStr.ToCharArray());
                    HighAmtWrntAmt = HighAmtWrntAmt?.TrimEnd(semiStr.ToCharArray());
                    HighAmtWrntAmtCny = HighAmtWrntAmtCny?.TrimEnd(semiStr.ToCharArray());
                    HighAmtWrntAmtUsd = HighAmtWrntAmtUsd?.TrimEnd(semiStr.ToCharArray());
                    ToAccDifAmt = ToAccDifAmt?.TrimEnd(semiStr.ToCharArray());
                    NdAdlMrgnAmt = NdAdlMrgnAmt?.TrimEnd(semiStr.ToCharArray());
                    RskWgtVal = RskWgtVal?.TrimEnd(semiStr.ToCharArray());
                    //通用字段
                    MrgnBal = MrgnBal?.TrimEnd(semiStr.ToCharArray());
                    // The general fields are trimmed the same way. TrimEnd removes every trailing
                    // ";", not just the last one.
                    ClsposPftLossAmt = ClsposPftLossAmt?.TrimEnd(semiStr.ToCharArray());
                    ClsposPftAndLossAmt = ClsposPftAndLossAmt?.TrimEnd(semiStr.ToCharArray());
                    DrtTxnLmt = DrtTxnLmt?.TrimEnd(semiStr.ToCharArray());
                    OthrRghtImtAmt = OthrRghtImtAmt?.TrimEnd(semiStr.ToCharArray());
                    RetWrntAmt = RetWrntAmt?.TrimEnd(semiStr.ToCharArray());
                    WrntAmt = WrntAmt?.TrimEnd(semiStr.ToCharArray());
                    AvlLmt = AvlLmt?.TrimEnd(semiStr.ToCharArray());
                    RghtNum = RghtNum?.TrimEnd(semiStr.ToCharArray());
                    AvlFnds = AvlFnds?.TrimEnd(semiStr.ToCharArray());
                    FltPLAmt = FltPLAmt?.TrimEnd(semiStr.ToCharArray());
                    OcpAccAvlAmt = OcpAccAvlAmt?.TrimEnd(semiStr.ToCharArray());
                    CanDwMAmt = CanDwMAmt?.TrimEnd(semiStr.ToCharArray());
                    IntdayPftLoss = IntdayPftLoss?.TrimEnd(semiStr.ToCharArray());
                    IdAcTfrInAmt = IdAcTfrInAmt?.TrimEnd(semiStr.ToCharArray());
                    IdAcTfOAmt = IdAcTfOAmt?.TrimEnd(semiStr.ToCharArray());
                    ThsSetWrntAmt = ThsSetWrntAmt?.TrimEnd(semiStr.ToCharArray());
                    OcpLmt = OcpLmt?.TrimEnd(semiStr.ToCharArray());
                    FrzRghtAmt = FrzRghtAmt?.TrimEnd(semiStr.ToCharArray());
                    FlrPosOcpMrgn = FlrPosOcpMrgn?.TrimEnd(semiStr.ToCharArray());
                    NdOcpAmt = NdOcpAmt?.TrimEnd(semiStr.ToCharArray());
                    ActSetAmt = ActSetAmt?.TrimEnd(semiStr.ToCharArray());
                    FtrsTxnFltPLAmt = FtrsTxnFltPLAmt?.TrimEnd(semiStr.ToCharArray());
                    DlAm = DlAm?.TrimEnd(semiStr.ToCharArray());
                    FnmktOcpLmt = FnmktOcpLmt?.TrimEnd(semiStr.ToCharArray());
                    OcpMrgnAmt = OcpMrgnAmt?.TrimEnd(semiStr.ToCharArray());
                    FrzLmt = FrzLmt?.TrimEnd(semiStr.ToCharArray());
                    OcpAmt = OcpAmt?.TrimEnd(semiStr.ToCharArray());
                    CtOfSetAmt = CtOfSetAmt?.TrimEnd(semiStr.ToCharArray());
                    FrcstOcpLmt = FrcstOcpLmt?.TrimEnd(semiStr.ToCharArray());
                    OthRghtAndIntChgAmt = OthRghtAndIntChgAmt?.TrimEnd(semiStr.ToCharArray());
                    ExpCptlPyAmt = ExpCptlPyAmt?.TrimEnd(semiStr.ToCharArray());
                    #endregion

                    #region 持仓状态处理,交割状态以人民币为主
                    // All three are collapsed first, so each branch below leaves exactly one
                    // status row Visible.
                    CurPcsgStCdAllIsVisible = Visibility.Collapsed;
                    CurPcsgStCdUsdIsVisible = Visibility.Collapsed;
                    CurPcsgStCdCNYIsVisible = Visibility.Collapsed;
                    // Four cases: both statuses present shows both prefixed texts; CNY only shows
                    // the CNY text; USD only shows the USD text; neither shows the CNY row with
                    // its placeholder.
                    if (!string.IsNullOrWhiteSpace(cnySource?.CurPcsgStCd))
                    {
                        if (!string.IsNullOrWhiteSpace(usdSource?.CurPcsgStCd))
                        {
                            CurPcsgStCdAllIsVisible = Visibility.Visible;
                            CurPcsgStCd = "人民币交割" + cnySource?.CurPcsgStCd;
                            CurPcsgStCdUsd = "美元交割" + usdSource?.CurPcsgStCd;
                        }
                        else
                        {
                            CurPcsgStCdCNYIsVisible = Visibility.Visible;
                            CurPcsgStCd = "人民币交割" + cnySource?.CurPcsgStCd;
                        }
                    }
                    else
                    {
                        // Only the USD text is prefixed. CurPcsgStCd keeps the placeholder set in
                        // the CNY branch.
                        if (!string.IsNullOrWhiteSpace(usdSource?.CurPcsgStCd))
                        {
                            CurPcsgStCdUsd = "美元交割" + usdSource?.CurPcsgStCd;
                            CurPcsgStCdUsdIsVisible = Visibility.Visible;
                        }
                        else
                        {
                            // With neither status present, the CNY row shows so that the
                            // placeholder text is still visible.
                            CurPcsgStCdCNYIsVisible = Visibility.Visible;
                        }
                    }
                    #endregion
                }

                // Index 0 routes the CNY list into the two CNY tables and index 1 routes the USD
                // list into the USD tables. Both calls run whether or not CcyGRP had entries.
                this.SetFtrsClsposGRP(financialPosList.FtrsClsposGrp, ccyNameCny, 0);
                this.SetFtrsClsposGRP(financialPosList.FtrsClsposUsdGrp, ccyNameUsd, 1);
                // The added-amount table is filled from its own list and always uses the CNY
                // suffix.
                this.BindingAddDetailData(financialPosList.ClsposFudsGrp);
            }
        }
        /// <summary>
        /// Returns every bound value to its empty state: amounts to null, statuses and per-day
        /// cells to the placeholder, and dates to empty strings. It must run before a fresh bind
        /// because the binding step writes only the values present in the response.
        /// </summary>
        private void ClearUIData()
        {
            // Null rather than the placeholder, so an amount missing from the response shows as
            // blank text.
            ActDlAm = null;
            ActDlAmCny = null;
            ActDlAmUsd = null;
            HighAmtWrntAmt = null;
            HighAmtWrntAmtCny = null;
            HighAmtWrntAmtUsd = null;
            ToAccDifAmt = null;
            NdAdlMrgnAmt = null;
            RskWgtVal = null;
            RvalSpotExRt = null;
            SpotExRt = null;
            MrgnBal = null;
            ClsposPftLossAmt = null;
            ClsposPftAndLossAmt = null;
            DrtTxnLmt = null;
            OthrRghtImtAmt = null;
            RetWrntAmt = null;
            WrntAmt = null;
            AvlLmt = null;
            RghtNum = null;
            AvlFnds = null;
            FltPLAmt = null;
            OcpAccAvlAmt = null;
            CanDwMAmt = null;
            IntdayPftLoss = null;
            IdAcTfrInAmt = null;
            IdAcTfOAmt = null;
            ThsSetWrntAmt = null;
            OcpLmt = null;
            FrzRghtAmt = null;
            FlrPosOcpMrgn = null;
            NdOcpAmt = null;
            FtrsTxnFltPLAmt = null;
            DlAm = null;
            ActSetAmt = null;
            FnmktOcpLmt = null;
            OcpMrgnAmt = null;
            FrzLmt = null;
            OcpAmt = null;
            CtOfSetAmt = null;
            FrcstOcpLmt = null;
            OthRghtAndIntChgAmt = null;
            ExpCptlPyAmt = null;
            // Resets the risk area to its default: the combined area Visible and the risk-only
            // area Collapsed.
            RvalSpotExRtAndRskWgtValIsVisible = Visibility.Visible;
            RskWgtValIsVisible = Visibility.Collapsed;
            // Status fields go to the placeholder, and the visibility defaults below show the CNY
            // status row alone.
            LCSCd = defaultStr;
            LCSCdDisplay = defaultStr;
            CurPcsgStCdDisplay = defaultStr;
            CurPcsgStCd = defaultStr;
            CurPcsgStCdUsd = defaultStr;
            CurPcsgStCdAllIsVisible = Visibility.Collapsed;
            CurPcsgStCdUsdIsVisible = Visibility.Collapsed;
            CurPcsgStCdCNYIsVisible = Visibility.Visible;
            IsVisible = Visibility.Collapsed;
            //clsposPftAndLossCapitalDetailModelCny保存平仓盈亏的数据
            //pdWtFeeNotSDBaCapitalDetailModelCny保存待追加平仓盈亏余额
            //clsposFudsInfo保存增加金额
            ClsposFudsInfo.Tplus0 = defaultStr;
            // The per-day models are updated in place rather than replaced, so the instances the
            // view is bound to remain the same.
            ClsposFudsInfo.Tplus1 = defaultStr;
            ClsposFudsInfo.Tplus2 = defaultStr;
            ClsposFudsInfo.Tplus3 = defaultStr;
            // Titles are rebuilt on every clear from the currency suffixes, for example "交割资金(元)".
            ClsposPftAndLossCapitalDetailModelCny.Title = "交割资金(" + ccyNameCny + ")";
            PdWtFeeNotSDBaCapitalDetailModelCny.Title = "交割待追加金额(" + ccyNameCny + ")";
            ClsposPftAndLossCapitalDetailModelUsd.Title = "交割资金(" + ccyNameUsd + ")";
            PdWtFeeNotSDBaCapitalDetailModelUsd.Title = "交割待追加金额(" + ccyNameUsd + ")";

            // Only the four displayed Des properties (T-1 and T+0 to T+2) are reset. The raw T
            // values on these bound models are left unchanged.
            ClsposPftAndLossCapitalDetailModelCny.Tminus1Des = defaultStr;
            ClsposPftAndLossCapitalDetailModelCny.Tplus0Des = defaultStr;
            ClsposPftAndLossCapitalDetailModelCny.Tplus1Des = defaultStr;
            ClsposPftAndLossCapitalDetailModelCny.Tplus2Des = defaultStr;
            ClsposPftAndLossCapitalDetailModelUsd.Tminus1Des = defaultStr;
            ClsposPftAndLossCapitalDetailModelUsd.Tplus0Des = defaultStr;
            ClsposPftAndLossCapitalDetailModelUsd.Tplus1Des = defaultStr;
            ClsposPftAndLossCapitalDetailModelUsd.Tplus2Des = defaultStr;
            PdWtFeeNotSDBaCapitalDetailModelCny.Tminus1Des = defaultStr;
            PdWtFeeNotSDBaCapitalDetailModelCny.Tplus0Des = defaultStr;
            PdWtFeeNotSDBaCapitalDetailModelCny.Tplus1Des = defaultStr;
            PdWtFeeNotSDBaCapitalDetailModelCny.Tplus2Des = defaultStr;
            PdWtFeeNotSDBaCapitalDetailModelUsd.Tminus1Des = defaultStr;
            PdWtFeeNotSDBaCapitalDetailModelUsd.Tplus0Des = defaultStr;
            PdWtFeeNotSDBaCapitalDetailModelUsd.Tplus1Des = defaultStr;
            PdWtFeeNotSDBaCapitalDetailModelUsd.Tplus2Des = defaultStr;
            // Empty strings rather than the placeholder, so the date cells show nothing until a
            // CNY group supplies them.
            TxnDt = string.Empty;
            InitTxnDt = string.Empty;
            FrcstTxnDt = string.Empty;
            BnkTxnDt = string.Empty;
        }
        /// <summary>
        /// Returns null for null or empty input; otherwise the text formatted through
        /// ToNumberStrFormat, then the currency suffix, then ";". The sign is kept, and the
        /// trailing separator is stripped by the caller.
        /// </summary>
        private string FormatData(string data, string ccyName)
        {
            string str = null;
            if (!string.IsNullOrEmpty(data))
            {
                str = data.ToNumberStrFormat("N2", "0.00") + ccyName + semiStr;
            }
            return str;
        }
        /// <summary>
        /// Turns one positional per-day list into the two display tables for one currency. Entry
        /// position, not any field value, decides the day each amount belongs to.
        /// </summary>
        private void SetFtrsClsposGRP(List<FtrsClsposGRP> ftrsClsposGRP, string ccyName, int index)
        {
            // Fresh scratch models per call, so values from the other currency or an earlier load
            // cannot leak in. Only their Des strings reach the bound models.
            CapitalDetailModel tempsource = new CapitalDetailModel();
            CapitalDetailModel tempsourceMath = new CapitalDetailModel();
            // A null or empty list returns before anything is copied, so the bound tables keep the
            // placeholders from ClearUIData.
            if (ftrsClsposGRP == null || ftrsClsposGRP.Count < 1) return;
            //j为T+3至T-3还是T-3至T+3的辅助变量
            int j = 0;
            // Each entry feeds the same position in both scratch models. For example, a two-entry
            // list fills T+0 and T+1 only, so T+2 and T-1 later format to the placeholder.
            foreach (var data in ftrsClsposGRP)
            {
                FindDlAmFields(ref tempsource, j, data.ClsposPftAndLossAmt);
                FindDlAmFields(ref tempsourceMath, j, data.PdWtFeeNotSDBal);
                j++;
            }
            // Close-position values keep their sign, while the pending balances are shown as
            // absolute values.
            this.UpdateCapitalDetailModel(tempsource, ccyName);
            this.UpdatePdWtFeeNotSDBalModel(tempsourceMath, ccyName);
            // Any index other than 0 or 1 formats the values but writes them nowhere.
            if (index == 0)
            {
                this.UadateUICapitalDetailModel(tempsource, ClsposPftAndLossCapitalDetailModelCny);
                this.UadateUICapitalDetailModel(tempsourceMath, PdWtFeeNotSDBaCapitalDetailModelCny);
            }
            else if (index == 1)
            {
                this.UadateUICapitalDetailModel(tempsource, ClsposPftAndLossCapitalDetailModelUsd);
                this.UadateUICapitalDetailModel(tempsourceMath, PdWtFeeNotSDBaCapitalDetailModelUsd);
            }
        }
        /// <summary>
        ///转化展示数据(平仓盈亏的处理方法)
        /// </summary> 
        private void UpdateCapitalDetailModel(CapitalDetailModel currentCapitalDetailModel, string ccyName)
        {
            // Only T-1 and T+0 to T+2 are formatted. Values stored for T-2 to T-4 are never
            // displayed.
            currentCapitalDetailModel.Tminus1Des = this.GetValueFomartString(currentCapitalDetailModel.Tminus1, ccyName);
            currentCapitalDetailModel.Tplus0Des = this.GetValueFomartString(currentCapitalDetailModel.Tplus0, ccyName);
            currentCapitalDetailModel.Tplus1Des = this.GetValueFomartString(currentCapitalDetailModel.Tplus1, ccyName);
            currentCapitalDetailModel.Tplus2Des = this.GetValueFomartString(currentCapitalDetailModel.Tplus2, ccyName);
        }
        /// <summary>
        ///转化展示数据(待追加平仓盈亏余额的处理方法)
        /// </summary> 
        private void UpdatePdWtFeeNotSDBalModel(CapitalDetailModel currentCapitalDetailModel, string ccyName)
        {
            // Same four days, but through GetMathValueFomartString, so the displayed balance drops
            // its sign.
            currentCapitalDetailModel.Tminus1Des = this.GetMathValueFomartString(currentCapitalDetailModel.Tminus1, ccyName);
            currentCapitalDetailModel.Tplus0Des = this.GetMathValueFomartString(currentCapitalDetailModel.Tplus0, ccyName);
            currentCapitalDetailModel.Tplus1Des = this.GetMathValueFomartString(currentCapitalDetailModel.Tplus1, ccyName);
            currentCapitalDetailModel.Tplus2Des = this.GetMathValueFomartString(currentCapitalDetailModel.Tplus2, ccyName);
        }
        /// <summary>
        ///赋值到UI容器变量中(平仓盈亏的处理方法)
        /// </summary> 
        private void UadateUICapitalDetailModel(CapitalDetailModel currentCapitalDetailModel, CapitalDetailModel targetCapitalDetailModel)
        {
            // Copies only the four Des strings onto the bound instance; its Title and raw values
            // stay as they were.
            targetCapitalDetailModel.Tminus1Des = currentCapitalDetailModel.Tminus1Des;
            targetCapitalDetailModel.Tplus0Des = currentCapitalDetailModel.Tplus0Des;
            targetCapitalDetailModel.Tplus1Des = currentCapitalDetailModel.Tplus1Des;
            targetCapitalDetailModel.Tplus2Des = currentCapitalDetailModel.Tplus2Des;
        }
        /// <summary>
        ///添加金额的处理方法
        /// </summary> 
        private string GetMathValueFomartString(string strValue, string ccyName)
        {
            // The conversion runs before the empty check, but the result is used only when
            // strValue is non-empty. For example, "-300" gives "300.00" plus the suffix, and ""
            // gives the placeholder.
            string data = Math.Abs(DataConvert.Object2Decimal(strValue)).ToString("N2");
            if (string.IsNullOrEmpty(strValue))
            {
                return defaultStr;
            }
            return data + ccyName;
        }
        private string GetValueFomartString(string strValue, string ccyName)
        {
            // Keeps the sign: "-300" gives "-300.00" plus the suffix. A null or empty input
            // returns the placeholder.
            string data = DataConvert.Object2Decimal(strValue).ToString("N2");
            if (string.IsNullOrEmpty(strValue))
            {
                return defaultStr;
            }
            return data + ccyName;
        }
        /// <summary>
        ///初始化资金T+3至T-3(平仓盈亏)
        /// </summary> 
        private void FindDlAmFields(ref CapitalDetailModel Model, int number, string strValue)
        {
            // Position map: 0 to T+0, 1 to T+1, 2 to T+2, 3 to T-1, 4 to T-2, 5 to T-3, 6 to T-4.
            // Positions 7 and above match no case and are dropped.
            switch (number)
            {
                case 0:
                    //T+0日
                    Model.Tplus0 = strValue;
                    break;
                case 1:
                    //T+1日
                    Model.Tplus1 = strValue;
                    break;
                case 2:
                    //T+2日
                    Model.Tplus2 = strValue;
                    break;
                case 3:
                    //T-1日
                    Model.Tminus1 = strValue;
                    break;
                case 4:
                    //T-2日
                    Model.Tminus2 = strValue;
                    break;
                case 5:
                    //T-3日
                    Model.Tminus3 = strValue;
                    break;
                case 6:
                    //T-4日
                    Model.Tminus4 = strValue;
                    break;
            }
        }
        /// <summary>
        ///绑定其它资金的数据
        /// </summary> 
        private void BindingAddDetailData(List<ClsposFudsGRP> clsposFudsGRP)
        {
            // A null or empty list leaves ClsposFudsInfo with the placeholders from ClearUIData.
            if (clsposFudsGRP != null && clsposFudsGRP.Count() > 0)
            {
                // A scratch model collects the raw TxnAmt text by position before formatting.
                CapitalDetailModel tempsource = new CapitalDetailModel();
                //i为T+3至T-3还是T-3至T+3的辅助变量
                int i = 0;
                foreach (var data in clsposFudsGRP)
                {
                    this.FindAddFields(ref tempsource, i, data.TxnAmt);
                    i++;
                }
                // Only T+0 to T+3 are shown, each as an absolute amount with the 元 suffix, or the
                // placeholder when the position had no value.
                ClsposFudsInfo.Tplus0 = this.GetMathValueFomartString(tempsource.Tplus0, ccyNameCny);
                ClsposFudsInfo.Tplus1 = this.GetMathValueFomartString(tempsource.Tplus1, ccyNameCny);
                ClsposFudsInfo.Tplus2 = this.GetMathValueFomartString(tempsource.Tplus2, ccyNameCny);
                ClsposFudsInfo.Tplus3 = this.GetMathValueFomartString(tempsource.Tplus3, ccyNameCny);
            }
        }

        private void FindAddFields(ref CapitalDetailModel Model, int number, string strValue)
        {
            // Position map for added amounts: 0 to 3 go to T+0 to T+3 and 4 goes to T-1. Positions
            // 5 and above are dropped, and the T-1 value is not shown.
            switch (number)
            {
                case 0:
                    //T+0日
                    Model.Tplus0 = strValue;
                    break;
                case 1:
                    //T+1日
                    Model.Tplus1 = strValue;
                    break;
                case 2:
                    //T+2日
                    Model.Tplus2 = strValue;
                    break;
                case 3:
                    //T+3日
                    Model.Tplus3 = strValue;
                    break;
                case 4:
                    //T-1日
                    Model.Tminus1 = strValue;
                    break;
            }
        }


        #region
        /// <summary>
        /// 导出事件
        /// </summary> 
        private void OnExportCommand()
        {
            // An empty result from the save dialog means nothing is requested.
            var destFileName = Allemex.Common.Utils.SaveFileHelper.SaveFileDialog("资金详情", "word文档*.docx|*.docx|word文档*.doc|*.doc");
            if (!string.IsNullOrEmpty(destFileName))
            {
                // The export wraps the same customer-id query used for the panel, serialized to
                // JSON, inside a download request that names the A0551C482 service.
                var request = new RequestA0551C445
                {
                    OutbndCallSvcTxnCd = "A0551C482",
                    RqsCndCntnt =
                        JsonConvert.SerializeObject(new RequestA0551C482()
                        {
                            CstID = Allemex.Common.Env.Environments.Instance.CurCompany.CompanyId
                        })
                };
                try
                {
                    // The result is written straight to the chosen path on the calling thread.
                    Allemex.Common.Service.CommonService.Download(request, "A0551C445",
                        destFileName);
                    // Shown only when Download returns without throwing.
                    Velritor.Frame.CommonControl.ConfirmMessageBox.Show("提示", "导出成功");
                }
                catch (Exception ex)
                {
                    // A failed download shows the error window, and the success message is
                    // skipped.
                    Allemex.Core.Ex.ExManager.ProcessException(ex,
                           "资金详情数据下载失败",
                           new ExceptonMessageWindow());
                }
            }
        }

        /// <summary>
        /// 刷新命令
        /// </summary>
        private void OnRefreshgCommand()
        {
            if (this.CurrentPageSize != 1)
            {
                this.CurrentPageSize = 1;
            }
            this.ClearUIData();
            this.IsBusy = true;
            RequesCapitalDetailData("0");
        }

        /// <summary>
        /// 打印命令
        /// </summary>
        private void OnPrintingCommand()
        {
            // Fixed file name under the temp folder of the application base directory, so each
            // print overwrites the previous file.
            string fileName = System.AppDomain.CurrentDomain.BaseDirectory + "\\temp\\资金详情数据.docx";
            try
            {
                var request = new RequestA0551C445
                {
                    OutbndCallSvcTxnCd = "A0551C482",
                    RqsCndCntnt =
                        JsonConvert.SerializeObject(new RequestA0551C482()
                        {
                            CstID = Allemex.Common.Env.Environments.Instance.CurCompany.CompanyId
                        })
                };
                // Uses the same wrapped request as the export, but writes to the fixed temp path.
                Allemex.Common.Service.CommonService.Download(request, "A0551C445",
                    fileName);
            }
            catch (Exception ex)
            {
                Allemex.Core.Ex.ExManager.ProcessException(ex,
                           "资金详情下载失败",
                           new ExceptonMessageWindow());
                // The early return stops printing when the download has failed, so PrintDoc never
                // runs after a failed download.
                return;
            }
            try
            {
                // Prints the freshly downloaded file. Its own failures get a separate print error
                // message.
                Allemex.Common.Utils.PrintHelper.PrintDoc(fileName);
            }
            catch (Exception ex)
            {
                Allemex.Core.Ex.ExManager.ProcessException(ex,
                           "资金详情打印失败",
                           new ExceptonMessageWindow());
            }
        }
        #endregion
    }
}
