/*
 * Runs a price trial for an interest rate trade being entered: it reads the form's leg,
 * amortization, calendar, fee and cash-flow fields, maps them into one RequestA0541MR22, calls
 * ExposureCalculateBiz and turns the reply into display text. RiskExposureCommand starts the
 * trial, and OnRiskExposurection does the whole mapping. GetToCstPntDifDtl supplies the customer
 * price spread by tenor, and SetFreqMthd prepares the new-benchmark setting models and the float
 * calendar selection that the request later reads. ViewUnLoaded asks the messenger to close a
 * related panel when this view leaves, depending on the flow it was opened from.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using Velritor.Plugin.Rate.Model;
using Velritor.Plugin.Rate.Enums;
using Allemex.Common.UIFrame.TabPanel;
using GalaSoft.MvvmLight.Command;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Core.Extension;
using System.Windows.Input;
using Velritor.Frame.CommonControl;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame;
using Allemex.Common.Cache;
using Allemex.Core.Ex;
using Allemex.Core.Global;
using Allemex.Common.Utils;
using System.Windows.Controls;
using System.Windows;
using Allemex.Common.Service;
using Allemex.Communication.VO;
using Allemex.Communication.VO.P8.A0541MR22;
using Allemex.Communication.VO.P8.A0551R427;
using Allemex.Communication.VO.P8.A0541ET04;
using System.Xml.Serialization;
using Velritor.Plugin.Rate.View;
using Microsoft.Win32;

namespace Velritor.Plugin.Rate.ViewModel
{
    /// <summary>
    /// 利率交易创建交易
    /// </summary>
    public partial class RateCreatNewRateTradeViewModel : BasePanelItemViewModel
    {


        #region 属性

        /// <summary>
        /// Raised by the first trial click and never lowered in this code, so it records that a
        /// trial has been attempted at least once.
        /// </summary>
        public bool IsRiskBtnClicked
        {
            get { return isRiskBtnClicked; }
            set { Set(() => IsRiskBtnClicked, ref isRiskBtnClicked, value); }
        }
        /// <summary>
        /// Shows the trial result, and its meaning depends on the reply code: a fee amount for
        /// "01", a fixed rate in percent for "02" or a spread in basis points for "03". It is
        /// cleared when no quote is available.
        /// </summary>
        public string CalculateFixIR
        {
            get { return calculateFixIR; }
            set { Set(() => CalculateFixIR, ref calculateFixIR, value); }
        }
        public string CalculateFtIRNm
        {
            get { return calculateFtIRNm; }
            set { Set(() => CalculateFtIRNm, ref calculateFtIRNm, value); }
        }
        public string CalculateAcMns
        {
            get { return calculateAcMns; }
            set { Set(() => CalculateAcMns, ref calculateAcMns, value); }
        }
        /// <summary>
        /// Stamped with the local clock each time a reply is handled, even when the reply is null.
        /// </summary>
        public string CalculateDateTime
        {
            get { return calculateDateTime; }
            set { Set(() => CalculateDateTime, ref calculateDateTime, value); }
        }

        /// <summary>
        /// Set only for reply code "01", where it shows whether the fee amount in CalculateFixIR is
        /// paid or received by this side.
        /// </summary>
        public string FeeShowTip
        {
            get { return feeShowTip; }
            set { Set(() => FeeShowTip, ref feeShowTip, value); }
        }

        #endregion 属性

        #region 命令

        /// <summary>
        /// 试算命令
        /// </summary>
        public ICommand RiskExposureCommand
        {
            get
            {
                // Created lazily on first access and cached, so bindings that read the property
                // repeatedly share one RelayCommand instance.
                return this.riskExposureCommand ?? (this.riskExposureCommand = new RelayCommand(this.OnRiskExposurection));
            }
        }

        #endregion 命令

        #region 方法

        /// <summary>
        /// Returns true only when the collection is null or empty, and false as soon as any item is
        /// selected.
        /// </summary>
        private bool ValidateSelectedDrvtWkCldIDLst(ObservableCollection<object> SelectedDrvtWkCldIDLst)
        {
            if (SelectedDrvtWkCldIDLst != null && SelectedDrvtWkCldIDLst.Count > 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 验证支付日假日处理规则
        /// </summary>
        /// <param name="PyHolRlCd"></param>
        /// <returns></returns>
        private bool ValidatePyHolRlCd(Param PyHolRlCd)
        {
            // Returns true only when no holiday rule is chosen.
            if (PyHolRlCd != null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 验证费用账号
        /// </summary>
        /// <param name="AccInfInsn"></param>
        /// <returns></returns>
        private bool ValidateAccInfInsn(CurrencyAccountModel AccInfInsn)
        {
            // Returns false whenever the trade is being saved or IsSmBsn is set, whatever the
            // account is. It returns true only when neither flag is set and no account is given.
            if (IsSaveTrade)
            {
                return false;
            }
            if (IsSmBsn)
            {
                return false;
            }
            if (AccInfInsn != null)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Builds and sends the trial request, then shows the result. Nothing is sent if the
        /// ValidationRateRiskExposureRule set fails.
        /// </summary>
        private void OnRiskExposurection()
        {
            // The flag is raised before Validate runs, so it is already true while the rule set is
            // checked and it stays true if validation fails.
            if (!this.IsRiskBtnClicked)
                this.IsRiskBtnClicked = true;
            if (!Validate(this.ValidationRateRiskExposureRule))
            {
                return;
            }

            // Both dates go to the request as eight-digit year-month-day strings.
            string ValDt = this.ValDt.ToString("yyyyMMdd"),
                CptlTxnExDat = this.ExDat.ToString("yyyyMMdd");

            RequestA0541MR22 request = new RequestA0541MR22
            {
                QtnIttDt = this.CurBusinessDate.ToString("yyyyMMdd"),
                IntRtCPrcCntntCd = this.FnMkTnEnqyMtdCd.ParVal,
            };

            // The stub rule, payment frequencies and reset frequency below are sent only when cash
            // flows are generated automatically; otherwise they go out blank.
            request.StubLoCd = this.IsAutoCFGenMtd ? this.StubLoCd.ParVal : "";
            request.ValDt = ValDt;
            request.CptlTxnExDat = CptlTxnExDat;
            request.NmlPnpCcyCd = this.NmlPnpCcyCd.ParVal;
            // Notional text that cannot be read as a number becomes 0, so the request carries "0"
            // rather than failing.
            request.BOPNmlPnAmt = DataConvert.Convert2String(DataConvert.Object2Decimal(BOPNmlPnAmt, 0), "");
            request.AmrzInd = this.AmrzInd.ParVal;

            // Indicator "0" forces type "01" and blanks both amount and percentage. For any type
            // other than "02" or "03", those two fields are left unassigned.
            if (this.AmrzInd.ParVal == "0")
            {
                request.AmrzTpCd = "01";
                request.AmrzPnAmt = "";
                request.AmrzPnpPctg = "";
            }
            else
            {
                request.AmrzTpCd = this.AmrzTpCd.ParVal;
                if ("02" == this.AmrzTpCd.ParVal)
                {
                    request.AmrzPnAmt = "";
                    //摊还比例，前端算出来是10，减去计息方式1，新的框架传值由原来的10改为0.1
                    request.AmrzPnpPctg = DataConvert.Convert2String(DataConvert.Object2Decimal(this.AmrzPnpPctg, 0) / 100, "");
                }
                else if ("03" == this.AmrzTpCd.ParVal)
                {
                    // The amortized principal amount is sent only with automatic cash-flow
                    // generation and is blank for a manual schedule.
                    if (IsAutoCFGenMtd)
                        request.AmrzPnAmt = DataConvert.Convert2String(DataConvert.Object2Decimal(this.AmrzPnAmt, 0), "");
                    else
                        request.AmrzPnAmt = "";
                    request.AmrzPnpPctg = "";
                }
            }
            // When this side pays ("PySd"), the pay leg is floating and the draw leg is fixed. The
            // left-hand form fields go to the draw side and the right-hand fields go to the pay
            // side.
            if (this.TradeDirectLeft.ParVal == "PySd")//如果我是付
            {
                request.DrwSdIntRtTpCd = ((int)RateTypeEnums.Fixed).ToString("00");
                request.PySdIntRtTpCd = ((int)RateTypeEnums.Float).ToString("00");
                request.PySdFtIRFctrCeft = "1";
                request.PySdFtIRNm = this.FtIRNm.ParmNm;
                // The margin is entered in basis points and sent as a fraction, so 25 becomes
                // 0.0025.
                request.PySdAcMns = DataConvert.Convert2String(DataConvert.Object2Decimal(this.AcMns, 0) / 10000, "");
                request.DrwSdIntArRlCd = this.IntArRlCdLeft.ParVal;
                request.DrwSdIntArDyExDyAdjIn = this.IntArDyExDyAdjInLeft.ParVal;
                request.DrwSdIntClMtdCd = this.IntClMtdCdLeft.ParVal;
                request.DrwSdIntPyFrqCd = this.IsAutoCFGenMtd ? this.PyFrqCdLeft.ParVal : "";
                request.PySdIntArRlCd = this.IntArRlCdRight.ParVal;
                request.PySdIntArDyExDyAdjIn = this.IntArDyExDyAdjInRight.ParVal;
                request.PySdIntClMtdCd = this.IntClMtdCdRight.ParVal;
                request.PySdRsetFrqCd = this.IsAutoCFGenMtd ? this.RsetFrqCd.ParVal : "";
                request.DrwSdRsetFrqCd = "";
                request.PySdRsetDrcCd = "1";
                request.DrwSdRsetDrcCd = "";
                request.PySdRsetDlayDys = this.RsetDlayDys;
                request.DrwSdRsetDlayDys = "";
                request.PySdIntPyFrqCd = this.IsAutoCFGenMtd ? this.PyFrqCdRight.ParVal : "";
                //人行询价关联定盘价试算传空
                if (this.FnMkTnEnqyMtdCd.ParVal == "01")
                    request.DrwSdFixIR = "";
                else
                {//试算屏幕修改，FixIR除以100
                    request.DrwSdFixIR = DataConvert.Convert2String(DataConvert.Object2Decimal(this.FixIR, 0) / 100, "");
                }
                request.PySdFixIR = "";
            }
            else//如果我是收
            {
                // Any direction other than "PySd" builds the mirror image: the draw leg floats,
                // the pay leg is fixed, and the right-hand fields go to the draw side while the
                // left-hand fields go to the pay side.
                request.DrwSdIntRtTpCd = ((int)RateTypeEnums.Float).ToString("00");
                request.PySdIntRtTpCd = ((int)RateTypeEnums.Fixed).ToString("00");
                request.PySdFixIR = DataConvert.Convert2String(DataConvert.Object2Decimal(this.FixIR, 0) / 100, "");
                request.DrwSdFtIRFctrCeft = "1";
                request.DrwSdFtIRNm = this.FtIRNm.ParmNm;
                request.DrwSdAcMns = DataConvert.Convert2String(DataConvert.Object2Decimal(this.AcMns, 0) / 10000, "");
                request.DrwSdIntArRlCd = this.IntArRlCdRight.ParVal;
                request.DrwSdIntArDyExDyAdjIn = this.IntArDyExDyAdjInRight.ParVal;
                request.DrwSdIntClMtdCd = this.IntClMtdCdRight.ParVal;
                request.DrwSdRsetFrqCd = this.IsAutoCFGenMtd ? this.RsetFrqCd.ParVal : "";
                request.PySdRsetFrqCd = "";
                request.DrwSdRsetDrcCd = "1";
                request.PySdRsetDrcCd = "";
                request.DrwSdRsetDlayDys = this.RsetDlayDys;
                request.PySdRsetDlayDys = "";
                request.DrwSdIntPyFrqCd = this.IsAutoCFGenMtd ? this.PyFrqCdRight.ParVal : "";
                request.PySdIntArRlCd = this.IntArRlCdLeft.ParVal;
                request.PySdIntArDyExDyAdjIn = this.IntArDyExDyAdjInLeft.ParVal;
                request.PySdIntClMtdCd = this.IntClMtdCdLeft.ParVal;
                request.PySdIntPyFrqCd = this.IsAutoCFGenMtd ? this.PyFrqCdLeft.ParVal : "";
                //人行询价关联定盘价试算传空
                if (this.FnMkTnEnqyMtdCd.ParVal == "01")
                    request.PySdFixIR = "";
                else
                {//试算屏幕修改，FixIR除以100
                    request.PySdFixIR = DataConvert.Convert2String(DataConvert.Object2Decimal(this.FixIR, 0) / 100, "");
                }
                request.DrwSdFixIR = "";

            }

            // The same holiday rule is applied to both legs.
            request.DrwSdPyHolRlCd = this.PyHolRlCd.ParVal;
            request.PySdPyHolRlCd = this.PyHolRlCd.ParVal;
            List<FrCltIntRtWkCldInsnGRP> wkCldGroups = new List<FrCltIntRtWkCldInsnGRP>();
            // Each floating-rate calendar becomes one row with use type "01". Its side indicator
            // is "0" when the right-hand direction is "DrwSd" and "1" otherwise.
            foreach (var item in SelFtIRDrvtWkCldIDLst)
            {
                Param p = item as Param;
                FrCltIntRtWkCldInsnGRP ftIRWkCld = new FrCltIntRtWkCldInsnGRP
                {
                    PySdDrwSdInd = this.TradeDirectRight.ParVal == "DrwSd" ? "0" : "1",
                    DrvtWkCldID = p.ParVal,
                    DrvtWkCldUseTpCd = "01"
                };
                wkCldGroups.Add(ftIRWkCld);
            }
            // Each payment calendar becomes two rows with use type "02", one for each side with
            // opposite indicators. When the left-hand direction is "DrwSd", the rows are "1" then
            // "0"; otherwise they are "0" then "1".
            foreach (var item in SelectedDrvtWkCldIDLst)
            {
                Param p = item as Param;
                FrCltIntRtWkCldInsnGRP row1 = new FrCltIntRtWkCldInsnGRP
                {
                    PySdDrwSdInd = this.TradeDirectLeft.ParVal == "DrwSd" ? "1" : "0",
                    DrvtWkCldID = p.ParVal,
                    DrvtWkCldUseTpCd = "02"
                };
                wkCldGroups.Add(row1);
                FrCltIntRtWkCldInsnGRP row2 = new FrCltIntRtWkCldInsnGRP
                {
                    PySdDrwSdInd = this.TradeDirectLeft.ParVal == "DrwSd" ? "0" : "1",
                    DrvtWkCldID = p.ParVal,
                    DrvtWkCldUseTpCd = "02"
                };
                wkCldGroups.Add(row2);
            }

            request.FrCltIntRtWkCldInsnGRP = wkCldGroups;
            List<FrCltIntRtEpsInsnGRP> epsGroups = new List<FrCltIntRtEpsInsnGRP>();
            // A single fee row of type "24" is always sent, dated on the current business date and
            // in the notional currency. A fee that cannot be read becomes "0".
            var epsins = new FrCltIntRtEpsInsnGRP
            {
                CostDrcCd = this.CostDrcCd.ParVal,
                PymDt = this.CurBusinessDate.ToString("yyyyMMdd"),
                CostCcyCd = NmlPnpCcyCd.ParVal,
                EpnsAmt = DataConvert.Convert2String(DataConvert.Object2Decimal(this.EpnsAmt, 0), ""),
                CostTpCd = "24"
            };
            epsGroups.Add(epsins);
            request.FrCltIntRtEpsInsnGRP = epsGroups;

            // For IsSmBsn the counterparty is taken from the first cached group entry, and the
            // price spreads are left unassigned. Otherwise the counterparty is blank and spreads
            // come from the tenor table.
            if (IsSmBsn)
            {
                if (SignCache.Instance.GetRtGrpInfo() != null && SignCache.Instance.GetRtGrpInfo().Count > 0)
                    request.CntprID = SignCache.Instance.GetRtGrpInfo().FirstOrDefault().CntPrID;
            }
            else
            {
                // GetToCstPntDifDtl indexes up to position 3, so spreads are looked up only when
                // the table holds exactly four tiers. With any other count they are sent blank.
                if (CstPntDifLst == null || CstPntDifLst.Count != 4)
                {
                    request.BuyPrcPntDif = "";
                    request.SellPrcPntDif = "";
                }
                else
                {
                    ToCstPntDifDtl dtl = this.GetToCstPntDifDtl();
                    request.BuyPrcPntDif = dtl.BuyPntDif;
                    request.SellPrcPntDif = dtl.SellPntDif;
                }

                request.CntprID = "";
            }

            // A manual schedule sends two rows per CashFlowLst item. The floating row is paid on
            // PyDate and carries the index, factor, margin and reset date. The fixed row is paid
            // on DwDate and carries only the fixed rate.
            if (!IsAutoCFGenMtd)
            {
                List<CashFlowGroup> cashFlowGroups = new List<CashFlowGroup>();
                foreach (var item in CashFlowLst)
                {
                    CashFlowGroup floatRow = new CashFlowGroup
                    {
                        CFAmtTpCd = "0001",
                        PrdNum = item.PrdNum.ToString(),
                        IntArStDt =
                        item.ValDate.ToString("yyyyMMdd"),
                        IntArEdDt = item.ExDate.ToString("yyyyMMdd"),
                        PymDt = item.PyDate.ToString("yyyyMMdd"),
                        NmlPnAmt = DataConvert.Convert2String(DataConvert.Object2Decimal(this.BOPNmlPnAmt, 0), ""),
                        IntArPnpAmt = DataConvert.Convert2String(DataConvert.Object2Decimal(item.AmountStr, 0), ""),
                        CFCcyCd = this.NmlPnpCcyCd.ParVal,
                        FtIRFctrFctr = "1",
                        FtIRNm = this.FtIRNm.ParmNm,
                        FtIRInMrg = DataConvert.Convert2String((DataConvert.Object2Decimal(this.AcMns, 0) / 10000), ""),
                        InRtRstDt = item.IntDate.ToStringEx("yyyyMMdd"),
                        FixIR = ""
                    };
                    // If the draw side's rate type code is "01", the floating row is tagged "04"
                    // and the fixed row "03"; any other code swaps the two tags.
                    floatRow.ZonGrdTpCd = request.DrwSdIntRtTpCd == "01" ? "04" : "03";
                    cashFlowGroups.Add(floatRow);
                    CashFlowGroup fixedRow = new CashFlowGroup
                    {
                        CFAmtTpCd = "0001",
                        PrdNum = item.PrdNum.ToString(),
                        IntArStDt = item.ValDate.ToString("yyyyMMdd"),
                        IntArEdDt = item.ExDate.ToString("yyyyMMdd"),
                        PymDt = item.DwDate.ToString("yyyyMMdd"),
                        NmlPnAmt = DataConvert.Convert2String(DataConvert.Object2Decimal(this.BOPNmlPnAmt, 0), ""),
                        IntArPnpAmt =
                        DataConvert.Convert2String(DataConvert.Object2Decimal(item.AmountStr, 0), ""),
                        CFCcyCd = this.NmlPnpCcyCd.ParVal,
                        FtIRFctrFctr = "",
                        FtIRNm = "",
                        FtIRInMrg = "",
                        InRtRstDt = "",
                        FixIR = DataConvert.Convert2String(DataConvert.Object2Decimal(this.FixIR, 0) / 100, "")
                    };
                    fixedRow.ZonGrdTpCd = request.DrwSdIntRtTpCd == "01" ? "03" : "04";
                    cashFlowGroups.Add(fixedRow);
                }

                request.CashFlowGroup = cashFlowGroups;
            }

            // For the new benchmark rates, the float settings entry is sent first and a fixed
            // entry holding only payment delay days second. That delay is empty when
            // FixedRateSettingMdl is null.
            if (Velritor.Plugin.Rate.Model.Constants.NewIndexRateList.Contains(FtIRNm.ParmNm))
            {
                request.IntRtClcCfgGroup = new List<IntRtClcCfgVO>();

                if (this.FloatRateSettingMdl != null)
                {
                    IntRtClcCfgVO floatRateSettings = new IntRtClcCfgVO()
                    {
                        WthrCmpdIntCmnt = this.FloatRateSettingMdl.IntIntArMtdCd,   //是否计复利
                        IntRtClcFrqCd = this.FloatRateSettingMdl.CmpdIntFrqCd,  //复利频率
                        IntRtClMtdCd = this.FloatRateSettingMdl.CmpdIntClMtdCd,//复利计算方法
                        IntArRlCd = this.FloatRateSettingMdl.IntArRlCd,   //日期计数基准
                        IntRtClcAcuryNval = this.FloatRateSettingMdl.IntDPNBt, //计算精度(小数点保留位)
                        RsetLoCmnt = this.FloatRateSettingMdl.NewBsIRtRsetDrcCd, //利率重置方向
                        RclClMtdCmnt = this.FloatRateSettingMdl.FnMktDlayMchsmCd,//利率参考日调整顺序
                        LastXDyObsvDayNval = this.FloatRateSettingMdl.IntRtLockDys, //利率锁定日(工作日)
                        RclYDayPrcNval = this.FloatRateSettingMdl.IdxSpclPcsgRefDys,//指数发布特殊处理参考日数(Y)
                        IntRtDys = this.FloatRateSettingMdl.ObsvDlayDys,  //运动平均观察期滞后天数
                        FltEdPyDlayNval = this.FloatRateSettingMdl.PyDayDlayDys//支付日顺延天数
                    };

                    request.IntRtClcCfgGroup.Add(floatRateSettings);

                    IntRtClcCfgVO fixedRateSettings = new IntRtClcCfgVO()
                    {
                        FltEdPyDlayNval = this.FixedRateSettingMdl?.PyDayDlayDys ?? string.Empty
                    };
                    request.IntRtClcCfgGroup.Add(fixedRateSettings);
                }
                else
                {
                    // With no float settings the user is told, but the request is still sent with
                    // an empty settings group.
                    ConfirmMessageBox.ShowAttach("价格试算提示", $"未发现新基准利率 {this.FtIRNm.ParmNm} 的相关设置", null, null, MessageBoxButton.OK);
                }
            }

            try
            {
                // The service is called synchronously. Its reply is applied inside
                // SafeLoadOperation, and a thrown exception skips all of the display updates.
                ResponseA0541MR22 response = ExposureCalculateBiz.GetA0541MR22(request);
                this.SafeLoadOperation(() =>
                {
                    this.CalculateDateTime = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
                    if (response != null)
                    {
                        // An empty content code means no system quote, so the user is told to
                        // price offline and the result is cleared.
                        if (string.IsNullOrEmpty(response.IntRtCPrcCntntCd))
                        {
                            ConfirmMessageBox.ShowConfirm("价格试算失败", "暂无系统报价，请线下询价。");
                            this.CalculateFixIR = "";
                        }
                        else if (response.IntRtCPrcCntntCd == "01")
                        {
                            // Convert.ToDecimal turns a null fee into 0. A positive fee is
                            // labelled as paid by this side, and zero or a negative fee is
                            // labelled as received. The shown amount drops the sign, so -1200
                            // displays as 1200 with the received tip.
                            decimal fee = Convert.ToDecimal(response.EpnsAmt);
                            if (fee > 0) {
                                FeeShowTip = "(本方支付)   ";  //正数，本方支付
                            }
                            else {
                                FeeShowTip = "(本方收取)   ";  //负数，本方收取
                            }
                            this.CalculateFixIR = Math.Abs(fee).ToString();
                        }
                        else if (response.IntRtCPrcCntntCd == "02")
                        {
                            //平台侧未返回真实数据，所以不需要再次除以100
                            decimal fixedRate = Convert.ToDecimal(response.FnMktFixIR) * 100;
                            // The returned fraction is shown in percent with trailing zeros
                            // trimmed, so 0.0250 becomes 2.5000 and then "2.5".
                            this.CalculateFixIR = fixedRate.ToString().TrimEnd('0');
                        }
                        else if (response.IntRtCPrcCntntCd == "03" && !string.IsNullOrEmpty(response.AcMns))
                        {
                            // The returned spread fraction is shown in basis points, so 0.0025
                            // becomes 25. If the spread is empty, or the code is anything else,
                            // CalculateFixIR keeps its previous value.
                            double spread = Convert.ToDouble(response.AcMns) * 10000;
                            this.CalculateFixIR = spread.ToString();
                        }
                    }
                    //任意浮动时界面传过来的是20160912，报文需要传“”
                    if (FnMkTnEnqyMtdCd.ParVal == "03")
                    {
                        DlayDys = "";
                    }
                });
            }
            catch (Exception ex)
            {
                // A service error whose detail mentions "YCEA0541C01" is treated like an empty
                // quote. All other failures go to ExManager under code "A0551E492".
                AbstractCommonException commonEx = ex as AbstractCommonException;
                if (commonEx != null && commonEx.DtlMsg != null && commonEx.DtlMsg.Contains("YCEA0541C01"))
                {
                    ConfirmMessageBox.ShowConfirm("价格试算失败", "暂无系统报价，请线下询价。");
                    this.CalculateFixIR = "";
                }
                else
                {
                    ExManager.ProcessException(ex, "A0551E492", new ExceptonMessageWindow());
                }
            }
        }

        /// <summary>
        /// Picks one of four spread tiers by tenor from ValDt to ExDat, comparing year, then month,
        /// then day components. Tier 0 covers up to one year, tier 1 up to three years, tier 2 up
        /// to five years and tier 3 beyond that. An exact anniversary falls into the lower tier.
        /// CstPntDifLst must hold four entries.
        /// </summary>
        private ToCstPntDifDtl GetToCstPntDifDtl()
        {
            ToCstPntDifDtl inf = this.CstPntDifLst[0];
            // These are raw component differences, not a date span. A trade valued on the 15th of
            // a month and expiring on the 10th of the same month one year later gives year 1,
            // month 0 and day -5, which selects tier 0.
            int day = (this.ExDat.Day - this.ValDt.Day);
            int month = (this.ExDat.Month - this.ValDt.Month);
            int year = (this.ExDat.Year - this.ValDt.Year);
            // A negative year difference, where expiry comes before value date, also lands in tier
            // 0.
            if (year < 1)
            {
                inf = this.CstPntDifLst[0];
            }
            else if (year == 1)
            {
                if (month > 0)
                {
                    inf = this.CstPntDifLst[1];
                }
                else if (month < 0)
                {
                    inf = this.CstPntDifLst[0];
                }
                else if (month == 0)
                {
                    if (day <= 0)
                    {
                        inf = this.CstPntDifLst[0];
                    }
                    else
                    {
                        inf = this.CstPntDifLst[1];
                    }
                }
            }
            else if (year < 3)
            {
                inf = this.CstPntDifLst[1];
            }
            else if (year == 3)
            {
                if (month > 0)
                {
                    inf = this.CstPntDifLst[2];
                }
                else if (month < 0)
                {
                    inf = this.CstPntDifLst[1];
                }
                else if (month == 0)
                {
                    if (day <= 0)
                    {
                        inf = this.CstPntDifLst[1];
                    }
                    else
                    {
                        inf = this.CstPntDifLst[2];
                    }
                }
            }
            else if (year < 5)
            {
                inf = this.CstPntDifLst[2];
            }
            else if (year == 5)
            {
                if (month > 0)
                {
                    inf = this.CstPntDifLst[3];
                }
                else if (month < 0)
                {
                    inf = this.CstPntDifLst[2];
                }
                else if (month == 0)
                {
                    if (day <= 0)
                    {
                        inf = this.CstPntDifLst[2];
                    }
                    else
                    {
                        inf = this.CstPntDifLst[3];
                    }
                }
            }
            else if (year > 5)
            {
                inf = this.CstPntDifLst[3];
            }
            return inf;
        }

        /// <summary>
        /// 重写返回行情方法
        /// </summary>
        public override void ViewUnLoaded()
        {
            // The base unload logic runs first. A close message is sent only when the panel came
            // from neither the CFETS create flow nor the new-trade flow.
            base.ViewUnLoaded();
            if (this.OrignFlowType != FlowType.RATE_CFETS_CREATE && this.OrignFlowType != FlowType.RateNewTrade)
            {
                List<FlowType> FlowTypeList = new List<FlowType>() { FlowType.RATE_FUTURES_CREATE };
                // Removing the origin leaves the list empty when the panel came from the futures
                // create flow, so no close message is sent in that case.
                FlowTypeList.Remove(this.OrignFlowType);
                if (FlowTypeList.Count > 0)
                {
                    // The message names RateNewTrade as its origin and the futures create flow as
                    // the panel to close, on the application's close-panel token.
                    ClosePanelMsgDefinition msg = new ClosePanelMsgDefinition();
                    msg.OrignFlowType = FlowType.RateNewTrade;
                    msg.FlowTypeList = FlowTypeList;
                    this.MessengerInstance.Send<ClosePanelMsgDefinition>(msg, ApplicationContext.Instance.ClosePanelMsgToken);
                }
            }
        }
        #endregion

        /// <summary>
        /// Rebuilds the benchmark settings whenever this runs. Both setting models are cleared
        /// first, so a non-benchmark index leaves them null. OnRiskExposurection then shows its
        /// missing-settings message for such an index only if the index is in NewIndexRateList.
        /// </summary>
        private void SetFreqMthd()
        {
            #region 定盘价 ，需要设置滞后天数和假日处理  数据来源：新基准利率设置管理界面
            FixedRateSettingMdl = null;
            FloatRateSettingMdl = null;
            if (Velritor.Plugin.Rate.Model.Constants.NewIndexRateList.Contains(FtIRNm.ParmNm))
            {
                // For a benchmark index the reset delay is cleared, and SetDefalut fills both
                // setting models through their references.
                RsetDlayDys = null;

                SetDefalut(ref FloatRateSettingMdl, ref FixedRateSettingMdl);

                // The calendar matching the float settings' reset holiday becomes the only float
                // calendar selection, and the trial sends it as a use type "01" row. If no
                // calendar matches, the existing selection is left as it was.
                Param param = DrvtWkCldIDLst.Find(p => p.ParVal == FloatRateSettingMdl.ResetHoliday);
                if (param != null)
                {
                    if (SelFtIRDrvtWkCldIDLst == null)
                    {
                        SelFtIRDrvtWkCldIDLst = new ObservableCollection<object>();
                    }
                    SelFtIRDrvtWkCldIDLst.Clear();
                    SelFtIRDrvtWkCldIDLst.Add(param);
                }
            }
            #endregion
        }

    }

}
