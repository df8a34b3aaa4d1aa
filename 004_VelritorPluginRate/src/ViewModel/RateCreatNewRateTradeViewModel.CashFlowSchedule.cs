/*
 * Rebuilds the payment-frequency choices and the cash-flow schedule for a new rate trade whenever
 * the reset frequency or other inputs change. OnResetFrqChangeAction refills the two
 * payment-frequency option lists from the selected reset frequency, preselects on each side the
 * entry whose English name matches it, and then calls OnReLoadCashFlowLstAction. That method, also
 * bound through ReLoadCashFlowLstCommand, runs only when automatic generation is on. It copies the
 * form fields into a RateTradeInfoModel, mapping the left and right choices onto the drawing or
 * paying side by trade direction. CashFlowTableBiz then computes the rows that refill CashFlowLst,
 * and any failure is reported through the exception manager rather than rethrown.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Velritor.Plugin.Rate.Model;
using Velritor.Plugin.Rate.Enums;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Core.Extension;
using GalaSoft.MvvmLight.Command;
using Allemex.Core.Utils;
using Velritor.Plugin.Rate.Bll.Business;

namespace Velritor.Plugin.Rate.ViewModel
{
    /// <summary>
    /// 新增利率交易
    /// </summary>
    public partial class RateCreatNewRateTradeViewModel : BasePanelItemViewModel
    {
        /// <summary>
        /// 利率重订频率代码选择改变
        /// </summary>
        private void OnResetFrqChangeAction()
        {
            // Both lists are cleared before the null check, so a null reset frequency leaves them
            // empty. The early return then also skips the one-time entry, the preselection and the
            // schedule reload.
            PyFrqCdRightLst.Clear();
            PyFrqCdLst.Clear();
            if (RsetFrqCd == null)
                return;

            // Each case adds the same entries, in the same order, to both lists. A code matched by
            // no case, such as "03", adds nothing here, so both lists end up holding only the
            // one-time entry appended after the switch. ParVal is the enum's integer formatted
            // with two digits, so an integer 5 would be written as "05".
            switch (RsetFrqCd.ParVal)
            {
                //半年 年
                case "01":
                    // SeqNo is a literal written per entry rather than computed from the enum or
                    // the list position, so sequence values can skip numbers (1, 2, 3, 5, 7, 10).
                    PyFrqCdRightLst.Add(new Param { SeqNo = "1", ParVal = ((int)DrwSdIntPyFrqCdEnum.HalfYear).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.HalfYear.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.HalfYear.ToString() });
                    PyFrqCdRightLst.Add(new Param { SeqNo = "2", ParVal = ((int)DrwSdIntPyFrqCdEnum.Year).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.Year.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.Year.ToString() });

                    PyFrqCdLst.Add(new Param { SeqNo = "1", ParVal = ((int)DrwSdIntPyFrqCdEnum.HalfYear).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.HalfYear.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.HalfYear.ToString() });
                    PyFrqCdLst.Add(new Param { SeqNo = "2", ParVal = ((int)DrwSdIntPyFrqCdEnum.Year).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.Year.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.Year.ToString() });




                    break;
                //年
                case "02":
                    // A yearly reset offers only the yearly payment frequency, plus the one-time
                    // entry added after the switch.
                    PyFrqCdRightLst.Add(new Param { SeqNo = "1", ParVal = ((int)DrwSdIntPyFrqCdEnum.Year).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.Year.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.Year.ToString() });

                    PyFrqCdLst.Add(new Param { SeqNo = "1", ParVal = ((int)DrwSdIntPyFrqCdEnum.Year).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.Year.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.Year.ToString() });

                    break;
                //季度
                case "04":
                    // A quarterly reset offers half-year, year, month and season, in that order.
                    PyFrqCdRightLst.Add(new Param { SeqNo = "1", ParVal = ((int)DrwSdIntPyFrqCdEnum.HalfYear).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.HalfYear.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.HalfYear.ToString() });
                    PyFrqCdRightLst.Add(new Param { SeqNo = "2", ParVal = ((int)DrwSdIntPyFrqCdEnum.Year).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.Year.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.Year.ToString() });
                    PyFrqCdRightLst.Add(new Param { SeqNo = "3", ParVal = ((int)DrwSdIntPyFrqCdEnum.Month).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.Month.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.Month.ToString() });
                    PyFrqCdRightLst.Add(new Param { SeqNo = "5", ParVal = ((int)DrwSdIntPyFrqCdEnum.Season).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.Season.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.Season.ToString() });

                    
                    PyFrqCdLst.Add(new Param { SeqNo = "1", ParVal = ((int)DrwSdIntPyFrqCdEnum.HalfYear).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.HalfYear.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.HalfYear.ToString() });
                    PyFrqCdLst.Add(new Param { SeqNo = "2", ParVal = ((int)DrwSdIntPyFrqCdEnum.Year).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.Year.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.Year.ToString() });
                    PyFrqCdLst.Add(new Param { SeqNo = "3", ParVal = ((int)DrwSdIntPyFrqCdEnum.Month).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.Month.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.Month.ToString() });
                    PyFrqCdLst.Add(new Param { SeqNo = "5", ParVal = ((int)DrwSdIntPyFrqCdEnum.Season).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.Season.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.Season.ToString() });


                    break;
                //月
                case "05":
                    // A monthly reset offers half-year, year and season; month itself is not among
                    // the entries added here.
                    PyFrqCdRightLst.Add(new Param { SeqNo = "1", ParVal = ((int)DrwSdIntPyFrqCdEnum.HalfYear).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.HalfYear.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.HalfYear.ToString() });
                    PyFrqCdRightLst.Add(new Param { SeqNo = "2", ParVal = ((int)DrwSdIntPyFrqCdEnum.Year).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.Year.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.Year.ToString() });
                    PyFrqCdRightLst.Add(new Param { SeqNo = "3", ParVal = ((int)DrwSdIntPyFrqCdEnum.Season).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.Season.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.Season.ToString() });

                    
                    PyFrqCdLst.Add(new Param { SeqNo = "1", ParVal = ((int)DrwSdIntPyFrqCdEnum.HalfYear).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.HalfYear.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.HalfYear.ToString() });
                    PyFrqCdLst.Add(new Param { SeqNo = "2", ParVal = ((int)DrwSdIntPyFrqCdEnum.Year).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.Year.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.Year.ToString() });
                    PyFrqCdLst.Add(new Param { SeqNo = "3", ParVal = ((int)DrwSdIntPyFrqCdEnum.Season).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.Season.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.Season.ToString() });


                    break;
                //双月
                case "06":
                    PyFrqCdRightLst.Add(new Param { SeqNo = "1", ParVal = ((int)DrwSdIntPyFrqCdEnum.HalfYear).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.HalfYear.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.HalfYear.ToString() });
                    PyFrqCdRightLst.Add(new Param { SeqNo = "2", ParVal = ((int)DrwSdIntPyFrqCdEnum.Year).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.Year.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.Year.ToString() });
                    PyFrqCdRightLst.Add(new Param { SeqNo = "3", ParVal = ((int)DrwSdIntPyFrqCdEnum.Month).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.Month.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.Month.ToString() });
                    PyFrqCdRightLst.Add(new Param { SeqNo = "5", ParVal = ((int)DrwSdIntPyFrqCdEnum.Season).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.Season.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.Season.ToString() });
                    
                    PyFrqCdLst.Add(new Param { SeqNo = "1", ParVal = ((int)DrwSdIntPyFrqCdEnum.HalfYear).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.HalfYear.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.HalfYear.ToString() });
                    PyFrqCdLst.Add(new Param { SeqNo = "2", ParVal = ((int)DrwSdIntPyFrqCdEnum.Year).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.Year.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.Year.ToString() });
                    PyFrqCdLst.Add(new Param { SeqNo = "3", ParVal = ((int)DrwSdIntPyFrqCdEnum.Month).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.Month.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.Month.ToString() });
                    PyFrqCdLst.Add(new Param { SeqNo = "5", ParVal = ((int)DrwSdIntPyFrqCdEnum.Season).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.Season.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.Season.ToString() });


                    break;
                    //周
                case "07":
                    // Weekly and daily resets are the only cases that also add the week entry,
                    // giving five entries before the one-time entry.
                    PyFrqCdRightLst.Add(new Param { SeqNo = "1", ParVal = ((int)DrwSdIntPyFrqCdEnum.HalfYear).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.HalfYear.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.HalfYear.ToString() });
                    PyFrqCdRightLst.Add(new Param { SeqNo = "2", ParVal = ((int)DrwSdIntPyFrqCdEnum.Year).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.Year.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.Year.ToString() });
                    PyFrqCdRightLst.Add(new Param { SeqNo = "3", ParVal = ((int)DrwSdIntPyFrqCdEnum.Month).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.Month.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.Month.ToString() });
                    PyFrqCdRightLst.Add(new Param { SeqNo = "5", ParVal = ((int)DrwSdIntPyFrqCdEnum.Season).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.Season.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.Season.ToString() });
                    PyFrqCdRightLst.Add(new Param { SeqNo = "7", ParVal = ((int)DrwSdIntPyFrqCdEnum.Week).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.Week.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.Week.ToString() });

                    PyFrqCdLst.Add(new Param { SeqNo = "1", ParVal = ((int)DrwSdIntPyFrqCdEnum.HalfYear).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.HalfYear.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.HalfYear.ToString() });
                    PyFrqCdLst.Add(new Param { SeqNo = "2", ParVal = ((int)DrwSdIntPyFrqCdEnum.Year).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.Year.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.Year.ToString() });
                    PyFrqCdLst.Add(new Param { SeqNo = "3", ParVal = ((int)DrwSdIntPyFrqCdEnum.Month).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.Month.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.Month.ToString() });
                    PyFrqCdLst.Add(new Param { SeqNo = "5", ParVal = ((int)DrwSdIntPyFrqCdEnum.Season).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.Season.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.Season.ToString() });
                    PyFrqCdLst.Add(new Param { SeqNo = "7", ParVal = ((int)DrwSdIntPyFrqCdEnum.Week).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.Week.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.Week.ToString() });


                    break;
                //天
                case "08":
                    PyFrqCdRightLst.Add(new Param { SeqNo = "1", ParVal = ((int)DrwSdIntPyFrqCdEnum.HalfYear).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.HalfYear.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.HalfYear.ToString() });
                    PyFrqCdRightLst.Add(new Param { SeqNo = "2", ParVal = ((int)DrwSdIntPyFrqCdEnum.Year).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.Year.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.Year.ToString() });
                    PyFrqCdRightLst.Add(new Param { SeqNo = "3", ParVal = ((int)DrwSdIntPyFrqCdEnum.Month).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.Month.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.Month.ToString() });
                    PyFrqCdRightLst.Add(new Param { SeqNo = "5", ParVal = ((int)DrwSdIntPyFrqCdEnum.Season).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.Season.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.Season.ToString() });
                    PyFrqCdRightLst.Add(new Param { SeqNo = "7", ParVal = ((int)DrwSdIntPyFrqCdEnum.Week).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.Week.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.Week.ToString() });

                    PyFrqCdLst.Add(new Param { SeqNo = "1", ParVal = ((int)DrwSdIntPyFrqCdEnum.HalfYear).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.HalfYear.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.HalfYear.ToString() });
                    PyFrqCdLst.Add(new Param { SeqNo = "2", ParVal = ((int)DrwSdIntPyFrqCdEnum.Year).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.Year.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.Year.ToString() });
                    PyFrqCdLst.Add(new Param { SeqNo = "3", ParVal = ((int)DrwSdIntPyFrqCdEnum.Month).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.Month.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.Month.ToString() });
                    PyFrqCdLst.Add(new Param { SeqNo = "5", ParVal = ((int)DrwSdIntPyFrqCdEnum.Season).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.Season.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.Season.ToString() });
                    PyFrqCdLst.Add(new Param { SeqNo = "7", ParVal = ((int)DrwSdIntPyFrqCdEnum.Week).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.Week.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.Week.ToString() });

                    break;
                // Code "13" offers the same half-year and year pair as code "01".
                case "13":
                    PyFrqCdRightLst.Add(new Param { SeqNo = "1", ParVal = ((int)DrwSdIntPyFrqCdEnum.HalfYear).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.HalfYear.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.HalfYear.ToString() });
                    PyFrqCdRightLst.Add(new Param { SeqNo = "2", ParVal = ((int)DrwSdIntPyFrqCdEnum.Year).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.Year.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.Year.ToString() });

                    PyFrqCdLst.Add(new Param { SeqNo = "1", ParVal = ((int)DrwSdIntPyFrqCdEnum.HalfYear).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.HalfYear.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.HalfYear.ToString() });
                    PyFrqCdLst.Add(new Param { SeqNo = "2", ParVal = ((int)DrwSdIntPyFrqCdEnum.Year).ToString("00"), ParmNm = DrwSdIntPyFrqCdEnum.Year.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.Year.ToString() });

                    break;
            }
            //加上一次性天，每种都有
            PyFrqCdRightLst.Add(new Param { SeqNo = "10", ParVal = "11", ParmNm = DrwSdIntPyFrqCdEnum.OneTimesExDate.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.OneTimesExDate.ToString() });
            // The right-side default is the entry whose English enum name equals the reset
            // frequency's English name. FirstOrDefault yields null when no entry shares that name,
            // and the reload below reads ParVal from this selection.
            PyFrqCdRight = PyFrqCdRightLst.FirstOrDefault(n=>n.ParmEngNm == RsetFrqCd.ParmEngNm);

            // The one-time entry uses fixed literals ("10" and "11") rather than values derived
            // from the enum. Because it is appended after the switch, it is always the last entry
            // in both lists whenever the reset frequency is non-null.
            PyFrqCdLst.Add(new Param { SeqNo = "10", ParVal = "11", ParmNm = DrwSdIntPyFrqCdEnum.OneTimesExDate.GetDescription(), ParmEngNm = DrwSdIntPyFrqCdEnum.OneTimesExDate.ToString() });
            PyFrqCdLeft = PyFrqCdLst.FirstOrDefault(n => n.ParmEngNm == RsetFrqCd.ParmEngNm);

            // The reload runs last, so the schedule is computed from the freshly chosen left and
            // right frequencies. It has no effect while automatic generation is off.
            OnReLoadCashFlowLstAction();
        }
        /// <summary>
        /// 计息频率前端计算计划域
        /// </summary>  
        public ICommand ReLoadCashFlowLstCommand
        {
            get
            {
                // The command is created on the first get and cached in its backing field, so
                // every binding receives the same instance.
                return reLoadCashFlowLstCommand ?? (reLoadCashFlowLstCommand = new RelayCommand(OnReLoadCashFlowLstAction));
            }
        }
        /// <summary>
        ///计息频率前端计算计划域
        /// </summary>
        private void OnReLoadCashFlowLstAction()
        {
            // With automatic generation off, the existing CashFlowLst is left exactly as it is,
            // including any rows entered by hand.
            if (IsAutoCFGenMtd)
            {
                try
                {


                    // The list is cleared before any computation. A failure later in the block
                    // therefore leaves it empty, or holding only the rows added before the
                    // exception.
                    CashFlowLst.ObservableCollectionSafeClear();
                    IsAutoCFGenMtd = true;
                    RateTradeInfoModel rateTradeInfoModel = new RateTradeInfoModel();

                    // Principal, value date and exchange date are copied unconditionally. The
                    // principal goes through DataConvert.Object2Decimal before it reaches the
                    // model.
                    rateTradeInfoModel.BOPNmlPnAmt = DataConvert.Object2Decimal(BOPNmlPnAmt);
                    rateTradeInfoModel.ValDt = ValDt;
                    rateTradeInfoModel.CptlTxnExDat = ExDat;
                    // When the left direction is "DrwSd", the reset frequency and reset delay go
                    // to the paying side, the left frequency goes to the drawing side and the
                    // right frequency goes to the paying side. For example, with left "02" and
                    // right "11", DrwSdIntPyFrqCd becomes "02" and PySdIntPyFrqCd becomes "11".
                    if (TradeDirectLeft.ParVal == "DrwSd")
                    {
                        rateTradeInfoModel.PySdRsetFrqCd = RsetFrqCd.ParVal;
                        rateTradeInfoModel.PySdRsetDlayDys = RsetDlayDys;
                        rateTradeInfoModel.DrwSdIntPyFrqCd = PyFrqCdLeft.ParVal;
                        rateTradeInfoModel.PySdIntPyFrqCd = PyFrqCdRight.ParVal;
                    }
                    else
                    {
                        // For any other direction, the sides swap. Reset data goes to the drawing
                        // side, the right frequency becomes DrwSdIntPyFrqCd and the left frequency
                        // becomes PySdIntPyFrqCd.
                        rateTradeInfoModel.DrwSdRsetFrqCd = RsetFrqCd.ParVal;
                        rateTradeInfoModel.DrwSdRsetDlayDys = RsetDlayDys;
                        rateTradeInfoModel.DrwSdIntPyFrqCd = PyFrqCdRight.ParVal;
                        rateTradeInfoModel.PySdIntPyFrqCd = PyFrqCdLeft.ParVal;

                    }
                    // StubLoCd and AmrzInd are dereferenced without a null check, so both
                    // selections must be set before the reload runs. Otherwise the catch block
                    // below reports the resulting exception.
                    rateTradeInfoModel.StubLoCd = StubLoCd.ParVal;
                    rateTradeInfoModel.AmrzInd = AmrzInd.ParVal;
                    // The amortization type, amount and percentage are copied only when the
                    // indicator is "1". For any other value, those model fields keep their
                    // defaults and the form's amortization inputs are ignored.
                    if (AmrzInd.ParVal == "1")
                    {
                        rateTradeInfoModel.AmrzTpCd = AmrzTpCd.ParVal;
                        rateTradeInfoModel.AmrzPnAmt = DataConvert.Object2Decimal(AmrzPnAmt);
                        rateTradeInfoModel.AmrzPnpPctg = DataConvert.Object2Decimal(AmrzPnpPctg);
                    }

                    // The floating index name goes to the same side that received the reset data,
                    // chosen by the same direction test. It sends the display name ParmNm, not
                    // ParVal.
                    if (TradeDirectLeft.ParVal == "DrwSd")
                    {
                        rateTradeInfoModel.PySdFtIRNm = FtIRNm.ParmNm;
                    }
                    else
                    {
                        rateTradeInfoModel.DrwSdFtIRNm = FtIRNm.ParmNm;
                    }


                    // The defaults of 2 and "01" are passed when no currency is selected.
                    // Otherwise the currency's RsrvSnBit, converted to int, and its CrBtModCd
                    // replace them. For example, a currency whose RsrvSnBit is "4" passes fmpt =
                    // 4.
                    int fmpt = 2;
                    string crbt = "01";
                    if (CurCurrencyInfo != null)
                    {
                        fmpt = DataConvert.Object2Int(CurCurrencyInfo.RsrvSnBit);
                        crbt = CurCurrencyInfo.CrBtModCd;
                    }
                    // A new CashFlowTableBiz is created on each reload. Its rows are added one at
                    // a time into the existing observable collection, so bound views keep the same
                    // collection instance and see each addition.
                    CashFlowTableBiz tableBiz = new CashFlowTableBiz();
                    foreach (var item in tableBiz.GetCashFlowLst(rateTradeInfoModel, fmpt, crbt))
                    {
                        CashFlowLst.Add(item);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from building the model or computing rows is passed to
                    // ExManager with a fixed caption and a message window, and is not rethrown.
                    // Callers such as OnResetFrqChangeAction therefore continue normally after a
                    // failed reload.
                    Allemex.Core.Ex.ExManager.ProcessException(ex, "生成现金流失败", new Velritor.Frame.CommonControl.ExceptonMessageWindow());
                }
            }

        }

        /// <summary>
        /// 信用风险加点设置
        /// </summary>  
        public ICommand FixedRateSettingCommand
        {
            get
            {
                // Created on the first get and cached in its backing field, the same way
                // ReLoadCashFlowLstCommand is, so repeated gets return one instance.
                return fixedRateSettingCommand ?? (fixedRateSettingCommand = new RelayCommand(OnFixedRateSettingAction));
            }
        }
    }
}
