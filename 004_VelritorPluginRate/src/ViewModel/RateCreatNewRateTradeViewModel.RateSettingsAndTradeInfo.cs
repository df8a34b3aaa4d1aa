/*
 * Builds the interest rate swap trade model and manages the rate settings for the fixed and
 * floating legs. Two setting dialogs store their confirmed InSNDRVTINTSET results in
 * FixedRateSettingMdl and FloatRateSettingMdl. The fixed leg's receive/pay code follows
 * TradeDirectLeft and the floating leg's follows TradeDirectRight, both when a dialog is confirmed
 * and whenever the direction changes. CreateNewTradeInfo copies those settings, the panel
 * selections, the cash flows and the responses held by ExposureCalculateBiz into a new
 * RateTradeInfoModel. For submission, those responses need to be filled beforehand, because
 * several of them are read without null checks. CreateNewTradeInfo returns null when the margin
 * currency conversion fails.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Microsoft.Win32;
using Allemex.Common.Cache;
using Velritor.Plugin.Rate.Bll.Business;
using Allemex.Common.Env;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Core.Extension;
using Allemex.Common.UIFrame.TabPanel;
using Velritor.Plugin.Rate.Model;
using Velritor.Frame;
using Allemex.Communication.VO.P8.A0551E492;
using Allemex.Communication.VO.P8.E0181S421;
using GalaSoft.MvvmLight.Command;
using Velritor.Plugin.Rate.View;
using System.Windows.Input;
using Velritor.Frame.CommonControl;
using Allemex.Core.Ex;
using Allemex.Communication.VO.P8.A0621R203;
using Allemex.Communication.VO.P8.A09462003;
using Allemex.Communication.VO.P8.A0551R170;
using Allemex.Communication.VO.P8.A0551R414;
using Velritor.Plugin.Rate.Enums;

namespace Velritor.Plugin.Rate.ViewModel
{

    /// <summary>
    /// 资金面-新建利率互换交易
    /// </summary>
    public partial class RateCreatNewRateTradeViewModel : BasePanelItemViewModel
    {

        #region 月率操作

        /// <summary>
        /// 固定利率-设置
        /// </summary>
        private void OnFixedRateSettingAction()
        {
            RateSettingWindow rSetting = new RateSettingWindow();
            RateSettingViewModel viewModel = new RateSettingViewModel(FixedRateSettingMdl, false);
            rSetting.DataContext = viewModel;
            // ShowDialog returns a nullable bool, and GetValueOrDefault treats a window closed
            // without a result as false. The stored settings are therefore replaced only when the
            // dialog is confirmed.
            if (rSetting.ShowDialog().GetValueOrDefault())
            {
                // The dialog's settings object replaces the stored one, so the receive/pay code is
                // written again just below. That keeps it matching the left direction selector
                // whatever the dialog returned.
                FixedRateSettingMdl = viewModel.InSNDRVTINTSET;//固定方利率设置赋值

                // The display name of the left selector is compared with the receiving label. Any
                // other selection, including an unset name, yields the Pay code.
                FixedRateSettingMdl.ZonGrdTpCd = TradeDirectLeft.ParmNm == "本方收取" ? ZonGrdTpCdEnum.Receive.IntToString("00") : ZonGrdTpCdEnum.Pay.IntToString("00");
            }
        }

        /// <summary>
        /// 浮动利率-设置
        /// </summary>
        public ICommand FloatRateSettingCommand
        {
            get
            {
                // The command is created on first access and cached in floatRateSettingCommand, so
                // bindings always get the same instance.
                return floatRateSettingCommand ?? (floatRateSettingCommand = new RelayCommand(OnFloatRateSettingAction));
            }
        }
        /// <summary>
        /// 浮动利率-设置
        /// </summary>
        private void OnFloatRateSettingAction()
        {
            RateSettingWindow rSetting = new RateSettingWindow();
            // The floating dialog is built with true where the fixed dialog passes false. It also
            // receives the calendar list so the user can choose a reset holiday calendar.
            RateSettingViewModel viewModel = new RateSettingViewModel(FloatRateSettingMdl, true);
            //设置资金面新建起息面板工作历下拉框数据源
            viewModel.ResetHolidayDataSource = DrvtWkCldIDLst;

            rSetting.DataContext = viewModel;
            // The dialog is given the currently selected floating rate name before it is shown, so
            // it displays the rate being configured.
            viewModel.FloatRate = FtIRNm.ParmNm;//赋浮动利率值
            if (rSetting.ShowDialog().GetValueOrDefault())
            {
                FloatRateSettingMdl = viewModel.InSNDRVTINTSET;//浮动方利率设置赋值

                #region 重定价日
                FloatRateSettingMdl.ZonGrdTpCd = TradeDirectRight.ParmNm == "本方收取" ? ZonGrdTpCdEnum.Receive.IntToString("00") : ZonGrdTpCdEnum.Pay.IntToString("00");
                // Looks up the calendar whose ParVal equals the chosen reset holiday. When nothing
                // matches, the earlier floating calendar selection is left as it was.
                Param resetHoliday = DrvtWkCldIDLst.Find(p => p.ParVal == FloatRateSettingMdl.ResetHoliday);
                if (resetHoliday != null)
                {
                    if (SelFtIRDrvtWkCldIDLst == null)
                    {
                        SelFtIRDrvtWkCldIDLst = new ObservableCollection<object>();
                    }
                    // Clear followed by Add leaves exactly one floating-leg calendar.
                    // CreateNewTradeInfo later turns each entry of this list into a WkCldInsnGRP
                    // with use type "01".
                    SelFtIRDrvtWkCldIDLst.Clear();
                    SelFtIRDrvtWkCldIDLst.Add(resetHoliday);
                }
                #endregion

                #region 固定方利率设置的支付日

                // The fixed leg's settings do not exist yet if its dialog was never confirmed. An
                // empty one is created so the shared payment-day delay can be stored on it.
                if (FixedRateSettingMdl == null)
                {
                    FixedRateSettingMdl = new InSNDRVTINTSET();
                }
                FixedRateSettingMdl.ZonGrdTpCd = TradeDirectLeft.ParmNm == "本方收取" ? ZonGrdTpCdEnum.Receive.IntToString("00") : ZonGrdTpCdEnum.Pay.IntToString("00");

                // Copies the floating leg's payment-day delay to the fixed leg, so both legs
                // submit the same delay.
                FixedRateSettingMdl.PyDayDlayDys = FloatRateSettingMdl.PyDayDlayDys;
                #endregion
            }
        }
        #endregion

        #region 交易方向发生变化后事件
        /// <summary>
        /// 交易方向发生变化后事件
        /// </summary>
        private void OnTradeDirectChangedAction()
        {
            // Either settings object can still be null if its dialog has not been confirmed, so
            // each one is updated only when it exists.
            if (FloatRateSettingMdl != null)
            {
                FloatRateSettingMdl.ZonGrdTpCd = TradeDirectRight.ParmNm == "本方收取" ? ZonGrdTpCdEnum.Receive.IntToString("00") : ZonGrdTpCdEnum.Pay.IntToString("00");
            }
            if (FixedRateSettingMdl != null)
            {
                FixedRateSettingMdl.ZonGrdTpCd = TradeDirectLeft.ParmNm == "本方收取" ? ZonGrdTpCdEnum.Receive.IntToString("00") : ZonGrdTpCdEnum.Pay.IntToString("00");
            }
        }
        #endregion

        #region 创建交易BizMdl对象

        /// <summary>
        /// 创建交易BizMdl对象
        /// </summary>
        /// <param name="IsCreateSubmitData">是否是提交</param>
        /// <returns></returns>
        private RateTradeInfoModel CreateNewTradeInfo(bool IsCreateSubmitData = true)
        {
            // Starts from a new model and copies identifiers from CurTradeInfo, fixed codes,
            // company and user data, and values from the panel selectors. When IsCreateSubmitData
            // is true and the business is not the IsSmBsn kind, exposure and collateral data are
            // also added.
            var retModel = new RateTradeInfoModel();
            retModel.FnMktInsnID = CurTradeInfo.FnMktInsnID;
            retModel.OriTxnID = CurTradeInfo.OriTxnID;
            retModel.FnMktClntECEntrstStCd = "02";//场外交易外委申请状态代码
            retModel.FnMktClntEndTxnModCd = FnMktClntEndTxnModCd.ParVal;//成交后交易模式代码
            // The settlement date method code is sent only when its selector is enabled; otherwise
            // it is null.
            retModel.FnMktClntEdEBADtMtdCd = IsEnableFnMktClntEdEBADtMtdCd ? FnMktClntEdEBADtMtdCd.ParVal : null;
            retModel.FnMkTnEnqyMtdCd = FnMkTnEnqyMtdCd.ParVal;//询价方式代码
            retModel.TxnPpsCd = "29";//交易目的代码
            // When the current trade has no hedge method code, "02" is used as the default.
            retModel.HdgMtdCd = string.IsNullOrEmpty(CurTradeInfo.HdgMtdCd) ? "02" : CurTradeInfo.HdgMtdCd;//套保方法代码
            retModel.CtrID = CurTradeInfo.CtrID;//合约协议ID
            retModel.CstNm = Environments.Instance.CurCompany.CompanyNm;//客户名称
            retModel.CstID = Environments.Instance.CurCompany.CompanyId;// 客户ID
            retModel.HdlInsID = SignCache.Instance.GetRtGrpInfo()[0].HdlInsID;// 经办机构ID
            retModel.EntrstStDt = CurBusinessDate.ToString("yyyyMMdd");// 委托状态日期
            retModel.ValDt = ValDt;//起息日
            retModel.CptlTxnExDat = ExDat;//原始期初到期日
            // With manual cash flows the stub code is an empty string, not null. The same pattern
            // is used for the frequency codes further down.
            retModel.StubLoCd = IsAutoCFGenMtd ? StubLoCd.ParVal : "";// 利息起息日至起息日调整规则标记
            retModel.NmlPnpCcyCd = NmlPnpCcyCd.ParVal;// 名义本金币种代码
            retModel.BOPNmlPnAmt = BOPNmlPnAmt.Object2Decimal();// 名义本金额度
            retModel.AmrzInd = AmrzInd.ParVal;// 摊还标记
            // AmrzInd "0" means no amortization. The type code is then forced to "01" and both the
            // amortized amount and the percentage are cleared.
            if (AmrzInd.ParVal == "0") //不摊还
            {
                retModel.AmrzTpCd = "01";//摊还类型代码,默认
                retModel.AmrzPnAmt = null;
                retModel.AmrzPnpPctg = null;
            }
            else	//摊销
            {
                retModel.AmrzTpCd = AmrzTpCd.ParVal;// 摊还类型代码
                if (AmrzTpCd.ParVal == "02")	// 按照摊还本金比例
                {
                    retModel.AmrzPnAmt = null;
                    // The percentage is entered as a whole number and stored as a fraction; for
                    // example, 25 becomes 0.25.
                    retModel.AmrzPnpPctg = AmrzPnpPctg.Object2Decimal() / 100m;	// 摊还本金百分比 (输入-除以100)
                }
                else if (AmrzTpCd.ParVal == "03") // 按照摊还本金额度
                {
                    // The amortized principal amount is sent only when cash flows are generated
                    // automatically. With manual cash flows the amounts come from the cash flow
                    // list, so this field is null.
                    if (IsAutoCFGenMtd)//现金流时手动 不填写
                    {
                        retModel.AmrzPnAmt = AmrzPnAmt.Object2Decimal();// 摊还本金额度
                    }
                    else
                    {
                        retModel.AmrzPnAmt = null;// 摊还本金额度
                    }
                    retModel.AmrzPnpPctg = null;
                }
            }
            retModel.TradeDirectLeft = TradeDirectLeft.ParmNm;//交易方向左面板
            retModel.TradeDirectRight = TradeDirectRight.ParmNm;//交易方向右面板

            // When the left direction is "DrwSd", the receiving side is fixed (type "01") and the
            // paying side is floating (type "02"). Left-panel settings go to the receiving side
            // and right-panel settings to the paying side.
            if (TradeDirectLeft.ParVal == "DrwSd") //收方付固定
            {
                retModel.DrwSdIntRtTpCd = "01";
                retModel.PySdIntRtTpCd = "02";

                // The fixed rate is entered in percent, so an entry of 2.5 is divided to 0.025
                // before it is converted to a string.
                retModel.DrwSdFixIR = DataConvert.Convert2String(FixIR.Object2Decimal() / 100m, "");// 固定利率
                retModel.PySdFtIRFctrCeft = "1";// 付方浮动利率因子系数 fix
                retModel.PySdFtIRNm = FtIRNm.ParmNm;// 浮动方利率
                // The spread is divided by 10000, so an entry of 50 becomes 0.005.
                retModel.PySdAcMns = DataConvert.Convert2String(AcMns.Object2Decimal() / 10000m, "");// 加减点

                retModel.DrwSdIntArRlCd = IntArRlCdLeft.ParVal;//收方-利息起息日调整规则
                retModel.DrwSdIntArDyExDyAdjIn = IntArDyExDyAdjInLeft.ParVal;//收方-利息起息日调整规则是否居于休息日
                retModel.DrwSdIntClMtdCd = IntClMtdCdLeft.ParVal;//收方-利息计算方法
                retModel.DrwSdIntPyFrqCd = IsAutoCFGenMtd ? PyFrqCdLeft.ParVal : "";// 收方付息频率
                retModel.DrwSdPyHolRlCd = PyHolRlCd.ParVal;// 收方支付日休息日处理规则
                retModel.PySdIntArRlCd = IntArRlCdRight.ParVal;//付方-利息起息日调整规则
                retModel.PySdIntArDyExDyAdjIn = IntArDyExDyAdjInRight.ParVal;//付方-利息起息日调整规则是否居于休息日
                retModel.PySdIntClMtdCd = IntClMtdCdRight.ParVal;//付方-利息计算方法
                retModel.PySdRsetFrqCd = IsAutoCFGenMtd ? RsetFrqCd.ParVal : ""; // 付方重置频率
                // The reset direction is "1" only while the rate-setting button is hidden;
                // otherwise it is null.
                retModel.PySdRsetDrcCd = RateSetBtnVisibility == Visibility.Collapsed ? "1" : null;
                retModel.PySdRsetDlayDys = RsetDlayDys;
                retModel.PySdIntPyFrqCd = IsAutoCFGenMtd ? PyFrqCdRight?.ParVal : "";// 付方付息频率
                retModel.PySdPyHolRlCd = PyHolRlCd.ParVal;// 付方支付日休息日处理规则
            }
            else //付方，收固定
            {
                // This is the opposite direction: the paying side is fixed and the receiving side
                // is floating. The floating reset fields move to the receiving side, and the left
                // and right panel settings swap sides.
                retModel.DrwSdIntRtTpCd = "02";
                retModel.PySdIntRtTpCd = "01";

                retModel.PySdFixIR = DataConvert.Convert2String(FixIR.Object2Decimal() / 100m, "");
                retModel.DrwSdFtIRFctrCeft = "1";
                retModel.DrwSdFtIRNm = FtIRNm.ParmNm;// 选择的浮动利率名称   右方交易方向
                retModel.DrwSdAcMns = DataConvert.Convert2String(AcMns.Object2Decimal() / 10000m, "");

                retModel.DrwSdIntArRlCd = IntArRlCdRight.ParVal;
                retModel.DrwSdIntArDyExDyAdjIn = IntArDyExDyAdjInRight.ParVal;
                retModel.DrwSdIntClMtdCd = IntClMtdCdRight.ParVal;
                retModel.DrwSdRsetFrqCd = IsAutoCFGenMtd ? RsetFrqCd.ParVal : "";// 付方重置频率
                retModel.DrwSdRsetDrcCd = RateSetBtnVisibility == Visibility.Collapsed ? "1" : null;
                retModel.DrwSdRsetDlayDys = RsetDlayDys;
                retModel.DrwSdIntPyFrqCd = IsAutoCFGenMtd ? PyFrqCdRight.ParVal : "";// 付方付息频率
                retModel.DrwSdPyHolRlCd = PyHolRlCd.ParVal;
                retModel.PySdIntArRlCd = IntArRlCdLeft.ParVal;
                retModel.PySdIntArDyExDyAdjIn = IntArDyExDyAdjInLeft.ParVal;
                retModel.PySdIntClMtdCd = IntClMtdCdLeft.ParVal;
                retModel.PySdIntPyFrqCd = IsAutoCFGenMtd ? PyFrqCdLeft?.ParVal : "";// 固定方付息频率
                retModel.PySdPyHolRlCd = PyHolRlCd.ParVal;
            }

            retModel.OrgInstRgonCd = SignCache.Instance.GetRtGrpInfo()[0].OrgInstRgonCd;// 录入机构所属地区代码
            retModel.FileRteNm = "";// 交易确认书路径
            // "04" marks automatic cash flow generation and "03" marks manual; the choice matches
            // the IsAutoCFGenMtd checks above.
            retModel.CFGenMtdCd = IsAutoCFGenMtd ? "04" : "03";// 现金流生成方式代码
            retModel.AprvPsnID = Environments.Instance.CurUser.EntpOprId;// 交易审批员ID
            retModel.AprvPsnNm = Environments.Instance.CurUser.EntpOprNm; // 交易审批员名
            retModel.WFEXTRPID = "1001";// 工作流当前状态ID
            retModel.WFEXTRPSTNM = "";// 工作流流水号
            retModel.EpsInsnGRP = new List<EpsInsnGRP>();
            // Exactly one fee entry is added. Its currency is taken from the notional principal
            // currency, not from a separate selector.
            var epsIns = new EpsInsnGRP()
            {
                DlayDys = DlayDys,
                CostDrcCd = CostDrcCd.ParVal,		// 费用方向
                CostCcyCd = NmlPnpCcyCd.ParVal,		// 费用币种
                EpnsAmt = EpnsAmt,			// 费用金额
                CostTpCd = "24"	// 费用类型
            };
            retModel.EpsInsnGRP.Add(epsIns);//添加GRP
            retModel.WkCldInsnGRP = new List<WkCldInsnGRP>();
            // Each floating-leg calendar becomes an entry with use type "01". The side flag is "0"
            // when the right direction is "DrwSd" and "1" otherwise.
            if (SelFtIRDrvtWkCldIDLst != null && SelFtIRDrvtWkCldIDLst.Count > 0)
            {
                foreach (var item in SelFtIRDrvtWkCldIDLst)
                {
                    var wkClx = new WkCldInsnGRP()
                    {
                        PySdDrwSdInd = TradeDirectRight.ParVal == "DrwSd" ? "0" : "1",// 付方/固定方标记
                        DrvtWkCldID = ((Param)item).ParVal,// 原始支付日工作历ID
                        DrvtWkCldUseTpCd = "01"	// 工作日历使用场景代码
                    };
                    retModel.WkCldInsnGRP.Add(wkClx);
                }
            }
            // Each selected payment calendar is added twice with use type "02", once for side "0"
            // and once for side "1". For example, two selected calendars produce four entries.
            if (SelectedDrvtWkCldIDLst != null && SelectedDrvtWkCldIDLst.Count > 0)
            {
                foreach (var item in SelectedDrvtWkCldIDLst)
                {
                    var wkClx = new WkCldInsnGRP()
                    {
                        PySdDrwSdInd = "0",// 付方-左面板
                        DrvtWkCldID = ((Param)item).ParVal,// 原始支付日工作历ID
                        DrvtWkCldUseTpCd = "02"	// 工作日历使用场景代码
                    };
                    retModel.WkCldInsnGRP.Add(wkClx);
                    wkClx = new WkCldInsnGRP()
                    {
                        PySdDrwSdInd = "1",// 收方-右面板
                        DrvtWkCldID = ((Param)item).ParVal,// 原始支付日工作历ID
                        DrvtWkCldUseTpCd = "02"	// 工作日历使用场景代码
                    };
                    retModel.WkCldInsnGRP.Add(wkClx);
                }
            }
            retModel.AprvInfGRP = null;//审批信息
            // ToList copies the cash flows into a new list, so later edits to the collection do
            // not change this model's list.
            retModel.CashFlowLst = CashFlowLst.ToList();//现金流
            // The non-short-circuit & evaluates both flags. The block runs only for submission
            // data of a trade that is not IsSmBsn.
            if (!IsSmBsn & IsCreateSubmitData)
            {
                // The null-conditional reads leave these three fields null when the matching
                // exposure response has not been fetched.
                retModel.FrCltIntRtTnInlRskEsr = ExposureCalculateBiz.responseA09462003?.ShldPrsuQlfdFncPlgAmt;//交易敞口/准入信息/应收取合格金融抵押物金额
                retModel.FnMktCstCLCd = ExposureCalculateBiz.responseA0551R414?.FnMktCstCLCd;
                retModel.PDCLCd = ExposureCalculateBiz.responseA0551R170?.PDCLCd;
                // Hedge method "01" gives "2" (no freeze). Otherwise margin mode gives "0"
                // (freeze) and limit mode gives "1" (limit).
                retModel.SndMsgRpInd = CurTradeInfo.HdgMtdCd == "01" ? "2" : (IsMrgn ? "0" : "1");// 简单报文回报标记 0：冻结；1：额度；2：不冻结

                #region 交易账号信息录入 操作账户信息
                retModel.AccInfInsnGRP = new List<AccInfInsnGRP>();
                if (SelectedAccInfInsn != null)
                {
                    // The selected account's balance is fetched here. An account entry is added
                    // only when that lookup returns a response.
                    ResponseE0181S421 resAccInfo = ExposureCalculateBiz.GetBalanceByAccount(SelectedAccInfInsn.AccID);
                    if (resAccInfo != null)
                    {
                        // The account is recorded as a trading and settlement account.
                        // InrAccTxnUseInd is "1" only when the balance response's ACCTDTLTYPE
                        // equals "FA00001".
                        var _AccInfInsnGRP = new AccInfInsnGRP()
                        {
                            TnAcSN = "",// 交易账号序号
                            SetlAccTpCd = "08",// 结算账户类型代码 8-交易及结算账户
                            CcyCd = SelectedAccInfInsn.CcyCd,// 币种代码
                            AccID = SelectedAccInfInsn.AccID,// 账号
                            DpBkInNo = SelectedAccInfInsn.DpBkInNo,// 开户行号
                            DepAcCharCd = resAccInfo.DepAcCharCd,// 账户性质代码
                            CshExCd = SelectedAccInfInsn.CshExCd,// 钞汇标志
                            CstAccNoNm = SelectedAccInfInsn.AccNm,// 客户账号户名
                            DepArID = resAccInfo.DepArID,// 存放地ID
                            InrAccTxnUseInd = resAccInfo.ACCTDTLTYPE == "FA00001" ? "1" : "0",// 是否一般存款账户的交易使用
                        };
                        retModel.AccInfInsnGRP.Add(_AccInfInsnGRP);
                    }
                }
                #endregion

                // Access and collateral data are built only when the hedge method is not "01".
                if (CurTradeInfo.HdgMtdCd != "01")
                {
                    #region 准入查询

                    ResponseA0551E492 res = null;
                    if (IsMrgn)
                    {
                        //保证金方式
                        if (string.IsNullOrEmpty(AvlBal) || FnMktFrzAmt.Object2Decimal() == 0)
                        {
                            // In margin mode, a missing available balance or a zero frozen amount
                            // means there is no collateral to report, so all three collateral
                            // groups are set to null.
                            retModel.FrCltIntRtInsnMrgnInfGRP = null;
                            retModel.FrCltIntRtLmtInfInsnDtlInfGRP = null;
                            retModel.FrCltInRtInCltDtlInfGRP = null;
                        }
                        else
                        {
                            #region 换汇
                            try
                            {
                                // Converts the frozen amount from the selected account's currency
                                // into the currency in ExposureResult.InlQlfdFncPlgCcyCd. A null
                                // response or an empty OutGroup counts as a failed conversion.
                                res = ExposureCalculateBiz.GetExposureConvertByCcyCd(SelAccountCurrencyInfo.Ccycd, FnMktFrzAmt.Object2Decimal().SafeToString(), ExposureResult.InlQlfdFncPlgCcyCd);
                                //若返回值为null，或返回后的集合为空，则表明计算出问题，需要进行处理而返回
                                if (res == null || res.OutGroup.Count <= 0)
                                {
                                    ConfirmMessageBox.Show("请输入正确的冻结金额！");
                                    // Returning null abandons the whole model after the message is
                                    // shown, so callers must treat null as a cancelled build.
                                    return null;
                                }
                            }
                            catch (Exception ex)
                            {
                                // The exception is reported under the transaction code
                                // "A0551E492", and the build stops with null, the same way a
                                // failed conversion does.
                                ExManager.ProcessException(ex, "A0551E492", new ExceptonMessageWindow());
                                return null;
                            }


                            #endregion
                            #region 保证金方式账户
                            // The margin account details come from the
                            // ExposureCalculateBiz.responseE0181S421 response, and the frozen
                            // amount comes from this panel. The limit group is cleared because
                            // margin and limit are exclusive.
                            var _FrCltIntRtInsnMrgnInfGRP = new FrCltIntRtInsnMrgnInf()
                            {
                                CltPlgSN = "1",// 抵押物信息序号 
                                CstAccNoNm = ExposureCalculateBiz.responseE0181S421.CstAccNoNm,    //客户账号户名
                                AcFrzSN = "",                                                      //账户冻结序号
                                AccID = ExposureCalculateBiz.responseE0181S421.CstAccNo,           //账号
                                CcyCd = ExposureCalculateBiz.responseE0181S421.CcyCd,               //币种代码
                                DepAcCharCd = ExposureCalculateBiz.responseE0181S421.DepAcCharCd,   //账户性质代码
                                CshExCd = ExposureCalculateBiz.responseE0181S421.CshExCd,           //钞汇标志
                                AcBa = ExposureCalculateBiz.responseE0181S421.DepAcBa,              //账户余额
                                AvlBal = ExposureCalculateBiz.responseE0181S421.AvlBal,             //可用余额
                                FnMktFrzAmt = FnMktFrzAmt.Object2Decimal().SafeToString(),         //冻结金额
                                MrgnAccStCd = ExposureCalculateBiz.responseE0181S421.DepAccStCd,   //保证金账户状态代码
                                DpBkInNo = ExposureCalculateBiz.responseE0181S421.DpBkInNo,        //开户行号
                                OpAcInsNm = ExposureCalculateBiz.responseE0181S421.OpInChnFlNm,    //开户机构名称
                                DepArID = ExposureCalculateBiz.responseE0181S421.DepArID//存放地ID
                            };

                            retModel.FrCltIntRtInsnMrgnInfGRP = new List<FrCltIntRtInsnMrgnInf>();
                            retModel.FrCltIntRtInsnMrgnInfGRP.Add(_FrCltIntRtInsnMrgnInfGRP);
                            retModel.FrCltIntRtLmtInfInsnDtlInfGRP = null;
                            #endregion
                            // Only the first OutGroup entry is used. It supplies the currency, the
                            // amount before conversion, the exchange rate and the converted amount
                            // of the collateral.
                            if (res != null)
                            {
                                var _FrCltInRtInCltDtlInfGRP = new FrCltInRtInCltDtlInf()
                                {
                                    CltPlgSN = "1",
                                    CltCgyCd = "15",    //抵押物组合类型代码
                                    DcnFctr = "",       //冲减因子
                                    ActPyQlfdFncPlgCcyCd = res.OutGroup[0].SpotMdlCnvrCcyCd,     //实际交付合格金融抵质押物市值币种代码
                                    ActPyQlfdFncPlgAmt = res.OutGroup[0].FnMkCnCcy1Amt,        //实际交付合格金融抵质押物市值
                                    CnrtExRt = res.OutGroup[0].CnrtExRt,          //汇率
                                    AfCvQlfdFncPlgAmt = res.OutGroup[0].FnMkCnCcy2Amt         //换算后数量
                                };
                                retModel.FrCltInRtInCltDtlInfGRP = new List<FrCltInRtInCltDtlInf>();
                                retModel.FrCltInRtInCltDtlInfGRP.Add(_FrCltInRtInCltDtlInfGRP);
                            }
                        }

                    }
                    else
                    {
                        //额度方式
                        retModel.FrCltIntRtInsnMrgnInfGRP = null;
                        // In limit mode, the occupied limit is the required collateral amount if
                        // the available limit covers it, and "0" otherwise. For example, an
                        // available limit of 1000 against 800 required gives "800", while 1200
                        // required gives "0".
                        var _FrCltIntRtLmtInfInsnDtlInfGRP = new FrCltIntRtLmtInfInsnDtlInf()
                        {
                            AvlLmtAmt = ExposureCalculateBiz.responseA0621R203.AvlLmt, //可用余额
                            AvlLmtCcyCd = ExposureCalculateBiz.responseA0621R203.CcyCd, //可用余额币种代码
                            FnMktOcpLmt = ExposureCalculateBiz.responseA0621R203.AvlLmt.Object2Decimal() >= ExposureCalculateBiz.responseA09462003.ShldPrsuQlfdFncPlgAmt.Object2Decimal() ? ExposureCalculateBiz.responseA09462003.ShldPrsuQlfdFncPlgAmt : "0",//占用额度
                            LmtOcpStCd = ""//额度占用状态代码
                        };
                        retModel.FrCltIntRtLmtInfInsnDtlInfGRP = new List<FrCltIntRtLmtInfInsnDtlInf>();
                        retModel.FrCltIntRtLmtInfInsnDtlInfGRP.Add(_FrCltIntRtLmtInfInsnDtlInfGRP);
                        retModel.FrCltInRtInCltDtlInfGRP = null;
                    }
                    // The collateral summary always reports currency code "156" with zero
                    // estimated profit, a discount percentage of "1" and a zero discounted amount.
                    // The required collateral values come from responseA09462003.
                    var _FrCltInRtInCltInfGRP = new FrCltInRtInCltInf()
                    {
                        RlPrfCcyCd = "156", //预估实现损益币种代码
                        RlPrfAmt = "0", //预估实现损益额度
                        InlQlfdFncPlgCcyCd = ExposureCalculateBiz.responseA09462003.InlQlfdFncPlgCcyCd, //应收取合格金融抵质押物市值币种代码(等值人民币)
                        AfCvInlQlfdFncPlgPrc = ExposureCalculateBiz.responseA09462003.ShldPrsuQlfdFncPlgAmt, //应收取合格金融抵质押物市值
                        InlQlfdFncPDExmptPctg = "1", //应收取抵质押物市值折算折扣百分比
                        DdcnExmptAfSPQFPlgAmt = "0" //扣减折扣后收取金融抵质押物市值
                    };

                    // res is set only in margin mode after a successful conversion. Only then is
                    // the actually delivered amount filled, using the converted amount.
                    if (res != null)
                    {
                        _FrCltInRtInCltInfGRP.ActPyQlfdFncPlgSAmt = res.OutGroup[0].FnMkCnCcy2Amt;
                    }

                    retModel.FrCltInRtInCltInfGRP = new List<FrCltInRtInCltInf>();
                    retModel.FrCltInRtInCltInfGRP.Add(_FrCltInRtInCltInfGRP);

                    // The matching results in responseA0551R170 are mapped one to one into the
                    // model's result type.
                    retModel.FrCltIRPDCMRsltInsnGRP = ExposureCalculateBiz.responseA0551R170.FrcltIntRIPDCMtchRsltVo.Map<FrcltIntRIPDCMtchRslt, FrCltIRPDCMRsltInsn>();
                    #endregion
                }
            }
            // The fixed settings are added first and the floating settings second. A leg whose
            // settings are null is skipped, so the group holds zero to two entries.
            retModel.InSNDRVTINTSETGRP = new List<InSNDRVTINTSET>();
            if (FixedRateSettingMdl != null) { retModel.InSNDRVTINTSETGRP.Add(FixedRateSettingMdl); }
            if (FloatRateSettingMdl != null) { retModel.InSNDRVTINTSETGRP.Add(FloatRateSettingMdl); }
            return retModel;
        }

        #endregion
    }
}
