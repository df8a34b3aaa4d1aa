/*
 * Reacts to user input on the forward and swap foreign-exchange settlement screen. When the trade
 * direction, product category, order type, accounts, tenors, settlement dates, cutoff time or
 * transaction code change, the matching handler resets dependent fields and fetches fresh data.
 * Tenors and dates are kept in step by two lookups keyed by CurrencyPair and FnMkTnDt:
 * TermCdChangeByPW02 turns a tenor code into a date, and SetlDtChangeByPW03 turns a date back into
 * a tenor code. Near and far dates are checked against each other on every change, and far-leg
 * changes clear Frozen, RMBFrozenAmount and RiskExposure. The shared changeCcyPair flag gates
 * margin-account setup and is cleared by the account handlers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using LiveCharts;

using Allemex.Common.Cache;
using Allemex.Core.Ex;
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.Model;
using Allemex.Core.Extension;
using Allemex.Communication.VO.P8.A0181T701;
using Allemex.Communication.VO.P8.A0551E666;
using Allemex.Communication.VO.P8.A0551PW02;
using Allemex.Communication.VO.P8.A0551PW03;
using Allemex.Communication.VO.P8.E0181S421;
using Allemex.Communication.VO.P8.A0551EA21;
using Velritor.Plugin.Foreign.View;
using Velritor.Plugin.Foreign.ForeignHelper;
using Allemex.Communication.VO.P8.A0551E556;
using Newtonsoft.Json;
using Allemex.Common.UIFrame.View;
namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// 远期及掉期结售汇交易界面的ViewModel
    /// </summary>
    public partial class ForwardSettlementExChangeCtrlViewModel : BaseViewModel
    {
        #region 重载事件
        /// <summary>
        /// Recomputes RMBFrozenAmount as the Frozen amount plus the CnyBal of every bond-account
        /// control whose DataContext is a BondAccountCtrlViewModel. For example, Frozen of 1000 and
        /// two controls holding 200 and 50 give 1250, which is then formatted by GetDecimal2String
        /// with the arguments 2 and 1.
        /// </summary>
        private void FrozenAvlChangedEvnet(string cnyVal)
        {
            Decimal allFrozen = DataConvert.Object2Decimal(Frozen);

            // The bond total is added only when the list has entries. Null controls and controls
            // whose DataContext is of another type fail the checks below and add nothing.
            if (BondAccountCtrlList != null && BondAccountCtrlList.Count > 0)
            {
                Decimal bondFrozen = Decimal.Zero;

                foreach (BondAccountCtrl bondAccountCtrl in BondAccountCtrlList)
                {
                    if (bondAccountCtrl != null)
                    {
                        BondAccountCtrlViewModel vm = bondAccountCtrl.DataContext as BondAccountCtrlViewModel;
                        if (vm != null)
                        {
                            bondFrozen += vm.CnyBal;
                        }
                    }
                }

                allFrozen += bondFrozen;
            }
            RMBFrozenAmount = ForeignHelper.ForeignHelper.Instance.GetDecimal2String(allFrozen, 2, 1).ToString();
        }

        #endregion

        #region 内部实现
        /// <summary>
        /// Looks up the upper bound with flag 2 and the lower bound with flag 3. Each bound is
        /// overwritten only when a date comes back, so a failed lookup keeps the earlier MaxSetlDt
        /// or MinSetlDt.
        /// </summary>
        private void CreateMinMaxSetlDt()
        {
            DateTime? lastSetlDtAndLastStlmTyp = TermCdChangeByPW02("18", "2");//计算最大交割日期
            if (lastSetlDtAndLastStlmTyp != null)
                MaxSetlDt = (DateTime)lastSetlDtAndLastStlmTyp;
            DateTime? firstSetlDtAndFirstStlmTyp = TermCdChangeByPW02("36", "3");//计算最小交割日期
            if (firstSetlDtAndFirstStlmTyp != null)
            {
                MinSetlDt = (DateTime)firstSetlDtAndFirstStlmTyp;
                // minDt2BusinessDay keeps the whole-day gap between the minimum settlement date
                // and the trade date, and SetlDtChangeByPW03 passes it on to GetTermCdBySelDt. For
                // example, a minimum date two days after the trade date stores 2. Any partial day
                // is dropped by TimeSpan.Days.
                TimeSpan ts = MinSetlDt - DataConvert.Convert2DateTime(FnMkTnDt);
                minDt2BusinessDay = ts.Days;
            }
        }

        /// <summary>
        /// 根据交易日重置计算最大交割日期
        /// </summary>
        private void RestMaxSetlDt()
        {
            // Uses a different tenor code from CreateMinMaxSetlDt for the upper bound. A null
            // lookup result leaves the previous MaxSetlDt in place.
            DateTime? lastSetlDtAndLastStlmTyp = TermCdChangeByPW02("23", "2");//计算最大交割日期
            if (lastSetlDtAndLastStlmTyp != null)
                MaxSetlDt = (DateTime)lastSetlDtAndLastStlmTyp;
        }
        #endregion

        #region IntialParmeter
        /// <summary>
        ///  市场交易方向可执行命令
        /// </summary>
        /// <returns>bool</returns>
        private bool CanFnMkTnDrcCdExecute()
        {
            return canFnMkTnDrcCdExecute;
        }

        /// <summary>
        /// 市场交易方向代码更改事件
        /// </summary>
        private void OnFnMkTnDrcCdAction()
        {
            // An empty direction code does nothing, so the purpose, summary, accounts and
            // transaction code keep their earlier state.
            if (!String.IsNullOrEmpty(FnMkTnDrcCd))
            {
                //处理市场交易方向更改导致的变化
                FnMkTnDrcCdChange();
                //设置摘要的数据源
                SetAbstract();
                //根据交易方向 交易品种类型 交割方式 和交易日期 决定账户的数据源
                RefreshCurrencyAccountList();
                //清空交易代码数据
                TransactionCode = "";
            }
        }

        /// <summary>
        ///  处理市场交易方向更改导致的变化
        /// </summary>
        private void FnMkTnDrcCdChange()
        {
            // Only direction "01" keeps the purpose editable. Every other code, including
            // unexpected ones, disables it and empties both Purpose and DetailedUse, so no value
            // chosen under the earlier direction remains.
            if (FnMkTnDrcCd == "01")
            {
                Purposenabled = true;//用途可以编辑
            }
            else
            {
                //否则设置用途不可编辑
                Purposenabled = false;
                //清空用途的值
                Purpose = "";
                //清空使用方式
                DetailedUse = "";
            }
        }

        /// <summary>
        /// 交易品种类型可执行命令
        /// </summary>
        /// <returns> bool</returns>
        private bool CanItemCategoryExecute()
        {
            return canItemCategoryExecute;
        }

        /// <summary>
        /// 交易品种类型变化
        /// </summary>
        private void OnItemCategoryAction()
        {
            //清空交易代码
            TransactionCode = "";
            //清空统计主体的数据源
            CorporateNameDataSource = new ObservableCollection<string>();
            //清空统计主体的值
            CorporateName = "";
            //重置摘要
            SetAbstract();
            //根据交易方向 交易品种类型 交割方式 和交易日期 决定账户的数据源
            RefreshCurrencyAccountList();
        }

        /// <summary>
        /// 订单类型可执行命令
        /// </summary>
        /// <returns> bool</returns>
        private bool CanPdOrdTpCdChangeExecute()
        {
            return canPdOrdTpCdChangeExecute;
        }

        /// <summary>
        /// 订单类型更改事件
        /// </summary>
        private void OnPdOrdTpCdChangeAction()
        {
            // An empty order type, or any code other than "05", "06" and "02", leaves both
            // price-enable flags as they were.
            if (!String.IsNullOrEmpty(PdOrdTpCd))
            {
                if (PdOrdTpCd == "05")
                {
                    //如果订单类型是止盈，则清空止损价，止损价不可编辑
                    StopLossPice = null;
                    StopLossPiceIsEnabled = false;
                    //清空客户端容差值
                    FrCltFxTnCstTlrnNVal = null;
                    // The client tolerance is cleared only in the take-profit branch. The
                    // stop-loss and market-price branches leave FrCltFxTnCstTlrnNVal unchanged.
                    StopEarningsPriceIsEnabled = true;

                }
                else if (PdOrdTpCd == "06")
                {
                    //如果订单类型是止损，则清空止盈价，止盈价不可编辑
                    StopEarningsPice = null;
                    StopLossPiceIsEnabled = true;
                    StopEarningsPriceIsEnabled = false;
                }
                else if (PdOrdTpCd == "02")
                {
                    //如果订单类型是市场价成交，都可编辑
                    StopLossPiceIsEnabled = true;
                    StopEarningsPriceIsEnabled = true;
                }
            }
        }
        #endregion

        #region 账户Properties
        /// <summary>
        /// 更改货币账户1之后的操作
        /// </summary>
        private void OnCcyAccount1ChangeAction()
        {
            // Resolves the selected id to its AccGroup in CurrencyAccountFstList. When nothing
            // matches, AccGroup1 becomes null and the balance and margin steps are skipped. The
            // flag reset, the authenticity-button update and the discount query below still run.
            if (!String.IsNullOrEmpty(CurrencyAccount1))
            {
                AccGroup1 = CurrencyAccountFstList.FirstOrDefault(a => a.ACCID == currencyAccount1);

                if (AccGroup1 != null)
                {
                    // The available balance is converted to a nullable decimal before it is
                    // formatted for display.
                    var currBalance = AccGroup1.AvlBal.ToNullableDecimal();
                    //货币账户1的余额
                    CurrencyBalance1 = ForeignHelper.ForeignHelper.Instance.GetDecimal2String(currBalance);

                    // Margin-account setup runs only while changeCcyPair is set; the flag is
                    // cleared at the end of this handler.
                    if (changeCcyPair)
                    {
                        //处理保证金账户数据

                        if (!string.IsNullOrEmpty( AccGroup1.OrgInstRgonCd))
                        {   //根据银行机构区域代码检索保证金账户
                            // A margin-account query is made only when the account carries a
                            // region code. Otherwise this method does not query, and
                            // MarginAccountList is used as it stands.
                            QueryBondAccount(AccGroup1.OrgInstRgonCd);
                        }
                        // For unit type "10" with at least one margin account, the first one
                        // becomes the default, and its id, balances and deposit sequence number
                        // are copied. MarginAccountList must not be null here because Count is
                        // read.
                        if (UnitType == "10" && MarginAccountList.Count > 0)
                        {
                            MarginAccGroup = MarginAccountList.FirstOrDefault();
                            MarginAccount = MarginAccGroup.ACCID;
                            BondDepAcBal = MarginAccGroup.DepAcBa;
                            BondAvlBal = MarginAccGroup.AvlBal;
                            DepSeqNo = MarginAccGroup.DepSeqNo;
                            // With a term-deposit list, a copy is bound, the selector is enabled,
                            // and OnBondTrmDepSeqNoChangedAction runs so that its dependent fields
                            // follow the new list. Without one, the selector is disabled but
                            // TrmDepSeqNoList keeps its earlier contents.
                            if (MarginAccGroup.TrmDepSeqNoList != null)
                            {
                                TrmDepSeqNoList = new ObservableCollection<FMTDT701SUBARGUP1>(MarginAccGroup.TrmDepSeqNoList);
                                TrmDepSeqNoIsEnable = true;
                                OnBondTrmDepSeqNoChangedAction();
                            }
                            else
                            {
                                TrmDepSeqNoIsEnable = false;
                            }
                        }


                    }
                }
                // Because the flag is cleared here for any non-empty account-1 selection, a
                // following account-2 change skips the margin setup until the flag is set again.
                changeCcyPair = false;
                AuthenticityBtnEnableChange();
                // The discount is re-queried after every non-empty account-1 selection, even when
                // no matching account group was found.
                GetDiscountByE556();
            }
        }
        /// <summary>
        /// 更改货币账户2之后的操作
        /// </summary>
        private void OnCcyAccount2ChangeAction()
        {
            if (!String.IsNullOrEmpty(CurrencyAccount2))
            {
                // Mirrors the account-1 handler against CurrencyAccountSndList, with two
                // differences. The discount query and the flag reset run only when a matching
                // AccGroup2 is found, and the authenticity button is not updated.
                AccGroup2 = CurrencyAccountSndList.FirstOrDefault(a => a.ACCID == currencyAccount2);

                if (AccGroup2 != null)
                {
                    var currBalance = AccGroup2.AvlBal.ToNullableDecimal();
                    //货币账户2的余额
                    CurrencyBalance2 = ForeignHelper.ForeignHelper.Instance.GetDecimal2String(currBalance);


                    if (changeCcyPair)
                    {
                        //处理保证金账户数据                   

                        if (!string.IsNullOrEmpty(AccGroup2.OrgInstRgonCd))
                        {   //根据银行机构区域代码检索保证金账户
                            QueryBondAccount(AccGroup2.OrgInstRgonCd);
                        }
                        if (UnitType == "10" && MarginAccountList.Count > 0)
                        {
                            MarginAccGroup = MarginAccountList.FirstOrDefault();
                            MarginAccount = MarginAccGroup.ACCID;
                            BondDepAcBal = MarginAccGroup.DepAcBa;
                            BondAvlBal = MarginAccGroup.AvlBal;
                            DepSeqNo = MarginAccGroup.DepSeqNo;
                            if (MarginAccGroup.TrmDepSeqNoList != null)
                            {
                                TrmDepSeqNoList = new ObservableCollection<FMTDT701SUBARGUP1>(MarginAccGroup.TrmDepSeqNoList);
                                TrmDepSeqNoIsEnable = true;
                                OnBondTrmDepSeqNoChangedAction();
                            }
                            else
                            {
                                TrmDepSeqNoIsEnable = false;
                            }
                        }


                    }
                    GetDiscountByE556();
                    // When no account group matches, changeCcyPair stays set, so the next account
                    // change still performs the margin setup.
                    changeCcyPair = false;
                }
            }
        }
        #endregion

        #region 账户计算部分
        /// <summary>
        /// 获取账户余额
        /// </summary>
        /// <param name="accountFlag">标明账户标记 账户1：1 账户2：2</param>
        private void OnAccountBalanceAction(string accountFlag)
        {
            // Clears the balance text of the other account: flag "1" empties AccountBalance2 and
            // flag "2" empties AccountBalance1. Any other value clears neither.
            if (accountFlag == "1")
            {
                AccountBalance2 = "";
            }
            else if (accountFlag == "2")
            {
                AccountBalance1 = "";
            }

            // The derived amounts are emptied whatever the flag, and the discount is queried again
            // from the current state.
            Frozen = string.Empty;
            RMBFrozenAmount = string.Empty;
            RiskExposure = string.Empty;

            GetDiscountByE556();
        }

        /// <summary>
        /// 刷新账户余额
        /// </summary>
        /// <param name="accountFlag">1.账户1 2.账户2 3.保证金账户</param>
        private void OnRefreshAccountBalanceAction(string accountFlag)
        {
            //账户1余额
            if (accountFlag == "1")
            {
                // A resolved account group with an id and a non-empty selection are required.
                // Otherwise the user is prompted and no service call is made.
                if (AccGroup1 == null || String.IsNullOrEmpty(AccGroup1.ACCID) || String.IsNullOrEmpty(CurrencyAccount1))
                {
                    ConfirmMessageBox.Show("请选择帐号后再查询帐号余额。");
                    return;
                }

                //刷新账户余额
                var avlBal = RefreshAccountBalances(AccGroup1);
                // A null result, which is what a failed lookup returns, leaves the previously
                // shown CurrencyBalance1 in place. Flag "3" and any other value fall through this
                // method without action.
                if (avlBal != null)
                {
                    CurrencyBalance1 = ForeignHelper.ForeignHelper.Instance.GetDecimal2String(avlBal);
                }
            }
            else if (accountFlag == "2")
            {
                if (AccGroup2 == null || String.IsNullOrEmpty(AccGroup2.ACCID) || String.IsNullOrEmpty(CurrencyAccount2))
                {
                    ConfirmMessageBox.Show("请选择帐号后再查询帐号余额。");
                    return;
                }
                //刷新账户余额
                var avlBal = RefreshAccountBalances(AccGroup2);
                if (avlBal != null)
                {
                    CurrencyBalance2 = ForeignHelper.ForeignHelper.Instance.GetDecimal2String(avlBal);
                }
            }

        }

        /// <summary>
        /// Builds the balance request from the account id, the currency and the cash/exchange flag.
        /// The term-deposit sequence number is added only when the account has one.
        /// </summary>
        private Allemex.Communication.VO.P8.E0181S421.ResponseE0181S421 GetE0181S421Response(Model.AccGroup accgroup)
        {
            var refreshReq = new RequestE0181S421()
            {
                CstAccNo = accgroup.ACCID,
                CcyCd = accgroup.CcyCd,
                CshExCd = accgroup.CshExCd              //现汇 折算汇标志
            };
            if (!string.IsNullOrEmpty(accgroup.DepSeqNo))
            {
                refreshReq.TrmDepSeqNo = accgroup.DepSeqNo;  //定期账户存单序号
            }

            var refreshRes = new ResponseE0181S421();

            // Any service exception is reported through ExManager with the account id in the
            // message, and null is returned, so callers can tell a failure apart from a real
            // response.
            try
            {
                //普通账户刷新余额
                refreshRes = service.RefreshCurrencyBalance(refreshReq);
                return refreshRes;
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "查询" + accgroup.ACCID + "帐户余额报错。", new ExceptonMessageWindow());
                return null;
            }
        }
        /// <summary>
        /// 刷新账户余额 
        /// </summary>
        /// <param name="accgroup">账户实体类</param>
        /// <returns></returns>
        public Decimal? RefreshAccountBalances(Model.AccGroup accgroup)
        {
            // Returns null when the lookup failed. Otherwise it returns the response's AvlBal as
            // converted by ToNullableDecimal.
            Decimal? AvlBal = null;
            var refreshRes = GetE0181S421Response(accgroup);
            if (refreshRes != null)
            {
                AvlBal = refreshRes.AvlBal.ToNullableDecimal();                 //获取账户余额
            }
            return AvlBal;
        }
        #endregion

        #region 交割日期交易期限相关属性
        /// <summary>
        /// 期限交易方式切换时，交易方式为1时清空近端交易期限和近端交割日
        /// </summary>
        private void OnTransactionModeAction()
        {
            // Mode "1" clears the near tenor and near date, while other modes keep them. The
            // skip-date editing below is enabled only when the mode is "2" and IsQuickSkip is
            // false. For example, mode "2" with IsQuickSkip set to true gives false.
            if (TransactionMode == "1")
            {
                ProximalTermCd = ""; 
                ProximalSetlDt = null; 
            }
            //如果是期限交割，则跳过相关日期可以编辑，否则不能编辑
            QuickSkipNrDstDtEnabled = !IsQuickSkip && TransactionMode == "2";
        }
        /// <summary>
        /// 近端交易期限
        /// </summary>
        private void OnProximalTermCdAction()
        {
            // A near tenor cannot be resolved without a currency pair, so the user is prompted and
            // all four near and far tenor and date fields are cleared.
            if (!string.IsNullOrWhiteSpace(ProximalTermCd) && string.IsNullOrEmpty(CurrencyPair))
            {
                ConfirmMessageBox.Show("请先选择货币对。");
                ClearNearRemoteSetlDt();
                return;
            }
            if (ProximalTermCd == "99") //所选交易期限为其他，则不自动计算交割日期
            {
                ProximalSetlDt = null;
            }
            else
            {
                // An empty tenor code with a currency pair set still goes to the lookup. A null
                // result, caused by a missing response, an unparseable date or a failure, leaves
                // the near date empty.
                ProximalSetlDt = TermCdChangeByPW02(ProximalTermCd, "0");//自动计算交割日期
            }
            // Equal dates are rejected as well. For example, near and far legs on the same day
            // clear the newly computed near date.
            if (RemoteSetlDt != null && ProximalSetlDt != null)
            {
                if (RemoteSetlDt <= ProximalSetlDt)
                {
                    ConfirmMessageBox.Show("远端交割日需大于近端交割日");
                    ProximalSetlDt = null;
                }
            }
        }

        /// <summary>
        /// 远端交易期限
        /// </summary>
        private void OnRemoteTermCdAction()
        {
            // A far tenor cannot be resolved without a currency pair, so the user is prompted and
            // all four near and far fields are cleared.
            if (!string.IsNullOrWhiteSpace(RemoteTermCd) && string.IsNullOrEmpty(CurrencyPair))
            {
                ConfirmMessageBox.Show("请先选择货币对。");
                ClearNearRemoteSetlDt();
                return;
            }
            // Unlike the near handler, this returns at once. The block-tenor update and the
            // clearing of the derived amounts are skipped for the "other" tenor.
            if (RemoteTermCd == "99") //所选交易期限为其他，则不自动计算交割日期
            {
                RemoteSetlDt = null;
                return;
            }
            else
            {
                RemoteSetlDt = TermCdChangeByPW02(RemoteTermCd, "1");//自动计算交割日期
            }
            // A far date on or before the near date is dropped, and the derived amounts are
            // emptied before returning.
            if (RemoteSetlDt != null && ProximalSetlDt != null)
            {
                if (RemoteSetlDt <= ProximalSetlDt)
                {
                    ConfirmMessageBox.Show("远端交割日需大于近端交割日");
                    RemoteSetlDt = null;
                    Frozen = string.Empty;
                    RMBFrozenAmount = string.Empty;
                    RiskExposure = string.Empty;
                    return;
                }
            }
            // The far tenor and the pair's standard tenor list from CcyPairTermCache are mapped by
            // GetSupportTremCode to BlockProximalTermCd. That value is then raised through
            // BlockCtrlInfo2PageEvent with "1" when the event has subscribers.
            var standardList= CcyPairTermCache.Instance.GetStantardTerm(CurrencyPair);
            BlockProximalTermCd = ForeignHelper.ForeignHelper.Instance.GetSupportTremCode(RemoteTermCd, standardList);
            BlockCtrlInfo2PageEvent?.Invoke(BlockProximalTermCd, "1");
            // A valid far tenor changes the far leg, so the frozen, RMB frozen and exposure
            // amounts are emptied for recalculation.
            Frozen = string.Empty;
            RMBFrozenAmount = string.Empty;
            RiskExposure = string.Empty;
        }

        /// <summary>
        /// 根据期限计算交割日
        /// </summary>
        /// <param name="TermCd"></param>
        /// <param name="termCdFlag">交易期限更新标识 0 近端， 1 远端 2 最大交割日期 3 最小交割日期</param>
        /// <returns></returns>
        private DateTime? TermCdChangeByPW02(String TermCd,string termCdFlag = "0")
        {
            // Without a currency pair no request is sent, and null is returned for every flag.
            if (!String.IsNullOrEmpty(CurrencyPair))
            {
                var input = new RequestA0551PW02()
                {
                    CcyPairEngShtNm = CurrencyPair,
                    FxSwapStdDdlnCd = TermCd,
                    TxnDt = FnMkTnDt
                };
                try
                {
                    DateTime sdFormDate = DateTime.MinValue;
                    
                    var response = quicklockservice.QuerySettlementDay(input);
                    // A date is returned only when the response's SDDt parses exactly as an
                    // eight-digit year-month-day string using the ifp format provider.
                    if (response != null && !String.IsNullOrEmpty(response.SDDt) && DateTime.TryParseExact(response.SDDt, "yyyyMMdd", ifp, DateTimeStyles.None, out sdFormDate))
                    {
                        return sdFormDate;
                    }
                    else
                    {
                        // For flag "0" this returns null directly. Other flags fall through to the
                        // final return, so a missing or unparseable date yields null for every
                        // flag.
                        if (termCdFlag == "0")
                        {
                            //这里处理时间值无效的情况
                            return null;
                        }
                    }
                }
                catch (Exception ex)
                {
                   
                    // The error text is chosen by flag, and an unrecognised flag reports an empty
                    // message. Null is returned, so each caller keeps or clears its date according
                    // to its own null check.
                    string remind = "";
                    if (termCdFlag == "0")
                    {
                        remind = "近端交易期限查找交割日期报错";

                    }
                    else if (termCdFlag == "1")
                    {
                        remind = "远端交易期限查找交割日期报错";
                    }

                    else if (termCdFlag == "2")
                    {
                         remind = "远端交易期限查找最大交割日期报错";
                    }
                    else if (termCdFlag == "3")
                    {
                        remind = "远端交易期限查找最小交割日期报错";
                    }
                    ExManager.ProcessException(ex, remind, false);
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// 近端交割日可执行命令
        /// </summary>
        private void OnProximalSetlDtAction()
        {
            // A manually entered near date with no currency pair is refused, and all four near and
            // far fields are cleared.
            if (ProximalSetlDt != null && string.IsNullOrEmpty(CurrencyPair))
            {
                ConfirmMessageBox.Show("请先选择货币对。");
                ClearNearRemoteSetlDt();
                return;
            }
            // A far date on or before the near date rejects the near date and returns. Only a near
            // date that passes reaches SetlDtChangeByPW03 with flag "0", which fills
            // ProximalTermCd back from the date.
            if (RemoteSetlDt != null && ProximalSetlDt != null)
            {
                if (RemoteSetlDt <= ProximalSetlDt)
                {
                    ConfirmMessageBox.Show("远端交割日需大于近端交割日");
                    ProximalSetlDt = null;
                    return;
                }
            }
            //根据交割日期计算交易期限
            SetlDtChangeByPW03(ProximalSetlDt, "0");
        }

        /// <summary>
        /// 远端交割日
        /// </summary>
        private void OnRemoteSetlDtAction()
        {
            // A manually entered far date with no currency pair is refused, and all four near and
            // far fields are cleared.
            if (RemoteSetlDt != null && string.IsNullOrEmpty(CurrencyPair))
            {
                ConfirmMessageBox.Show("请先选择货币对。");
                ClearNearRemoteSetlDt();
                return;
            }
            // A far date on or before the near date is rejected. The return skips both the tenor
            // lookup and the clearing of the derived amounts.
            if (RemoteSetlDt != null && ProximalSetlDt != null)
            {
                if (RemoteSetlDt <= ProximalSetlDt)
                {
                    ConfirmMessageBox.Show("远端交割日需大于近端交割日");
                    RemoteSetlDt = null;
                    return;
                }
            }
            //根据交割日期计算交易期限
            SetlDtChangeByPW03(RemoteSetlDt, "1");
            // The derived amounts are emptied only after a far date that passes the ordering
            // check.
            Frozen = string.Empty;
            RMBFrozenAmount = string.Empty;
            RiskExposure = string.Empty;
        }
        /// <summary>
        /// 清空近端和远端的交易日期、交易期限
        /// </summary>
        private void ClearNearRemoteSetlDt()
        {
            // The four near and far assignments run as one delegate passed to SafeLoadOperation.
            SafeLoadOperation(delegate
            {
                ProximalTermCd = "";
                RemoteTermCd = "";
                ProximalSetlDt = null;
                RemoteSetlDt=null;
            });
        }

        /// <summary>
        /// 交割日
        /// </summary>
        private void OnSetlDtAction()
        {
            // The single settlement date uses flag "2". That branch updates only the block tenor
            // and never sets the near or far tenor codes.
            SetlDtChangeByPW03(SetlDt, "2");
        }

        /// <summary>
        /// Asks the trading-deadline lookup which tenor a settlement date belongs to, and applies
        /// the answer by flag. Flag "0" sets ProximalTermCd, flag "1" sets RemoteTermCd and the
        /// block tenor, and flag "2" sets only the block tenor.
        /// </summary>
        private void SetlDtChangeByPW03(DateTime? sDDt, string setlDtFlag)
        {
            // A missing pair, a null date or DateTime.MinValue returns silently without a request.
            if (String.IsNullOrEmpty(CurrencyPair) || sDDt == null || sDDt == DateTime.MinValue)
            {
                return;
            }
            // The date is sent in yyyyMMdd form together with the handling institution id taken
            // from SignCache.
            var input = new RequestA0551PW03()
            {
                CcyPairEngShtNm = CurrencyPair,
                SDDt = ((DateTime)sDDt).ToString("yyyyMMdd"),
                TxnDt = FnMkTnDt,
                TELTEVANInsID = SignCache.Instance.GetHdlInsID()
            };

            try
            {
                var response = quicklockservice.QueryTradingDeadline(input);
                if (response != null)
                {
                    // A reference indicator of "N" rejects the date. Flag "0" clears the near
                    // date, and every other flag clears the far date.
                    if (response.RefOfrInd == "N") //计算出来的交易期限和参考报价表明标不同时提示用户
                    {
                        ConfirmMessageBox.Show("提示", "选择的日期不是交割日期。请重新选择。");
                        if (setlDtFlag == "0")
                            ProximalSetlDt = null;
                        else
                            RemoteSetlDt = null;
                    }
                    else if (setlDtFlag == "0")
                    {
                        ProximalTermCd = response.FxSwapStdDdlnCd;
                    }
                    else if (setlDtFlag == "1")
                    {
                        RemoteTermCd = response.FxSwapStdDdlnCd;
                        // BlockProximalTermCd ends up as "36" when the pair has no cached standard
                        // tenor list. Otherwise it becomes GetSupportTremCode applied to the tenor
                        // text derived from the date, the trade date and minDt2BusinessDay.
                        BlockProximalTermCd = RemoteTermCd;
                        // The tenor text depends on the day gap stored by CreateMinMaxSetlDt, so
                        // that method's result feeds into this mapping.
                        var termText = ForeignHelper.ForeignHelper.Instance.GetTermCdBySelDt(sDDt, FnMkTnDt, minDt2BusinessDay);
                     
                        var standardList = CcyPairTermCache.Instance.GetStantardTerm(CurrencyPair);
                        if (standardList == null)
                        {
                            BlockProximalTermCd = "36";

                        }
                        else
                        {
                            BlockProximalTermCd = ForeignHelper.ForeignHelper.Instance.GetSupportTremCode(termText, standardList );
                        }
                        BlockCtrlInfo2PageEvent?.Invoke(BlockProximalTermCd, "1");
                    }
                    else if (setlDtFlag == "2")
                    {
                        //获取交易期限

                        string tempCode = response.FxSwapStdDdlnCd;
                        // Applies the same block-tenor mapping as flag "1", but RemoteTermCd is
                        // left untouched.
                        BlockProximalTermCd = tempCode;
                        var termText = ForeignHelper.ForeignHelper.Instance.GetTermCdBySelDt(sDDt, FnMkTnDt, minDt2BusinessDay);
                        var standardList = CcyPairTermCache.Instance.GetStantardTerm(CurrencyPair);
                        if (standardList == null)
                        {
                            BlockProximalTermCd = "36";

                        }
                        else
                        {
                            BlockProximalTermCd = ForeignHelper.ForeignHelper.Instance.GetSupportTremCode(termText, standardList);                         
                        }
                        BlockCtrlInfo2PageEvent?.Invoke(BlockProximalTermCd, "1");
                    }
                }

            }
            catch (Exception ex)
            {
                // The message names the near leg only for flag "0". Flag "2" is reported with the
                // far-leg text.
                string remind = setlDtFlag == "0" ? "近端交割日查找近端交易期限" :
                    "远端交割日查找远端交易期限";
                ExManager.ProcessException(ex, remind + "A0551PW03报错", true);
            }
        }

        #endregion

        #region 订单截止时间
        /// <summary>
        /// 订单截止时间是否为最后一个交割日以外的日期
        /// </summary>
        public bool LastCutoffTimeEnabled
        {
            get { return lastCutoffTimeEnabled; }
            set { Set(() => LastCutoffTimeEnabled, ref lastCutoffTimeEnabled, value); }
        }

        /// <summary>
        /// 订单截止时间变化
        /// </summary>
        private void OnCutoffTimeChangeAction()
        {
            // Every change resets the hour and minute to "00" before the new cutoff date is
            // validated.
            Minute = "00";
            Hour = "00";
            if (CutoffTime != null && SetlDt != null)
            {
                // A cutoff later than the settlement date is rejected and cleared. A cutoff equal
                // to the settlement date is allowed.
                if (SetlDt < CutoffTime)
                {
                    ConfirmMessageBox.Show("订单截止时间大于交割日期。");
                    CutoffTime = null;
                }
            }
            if (CutoffTime != null)
            {
                var settlementDays = SettlementDayList.ToList();
                int index = settlementDays.LastIndexOf((DateTime)CutoffTime);
                // The flag is false only when the cutoff is the last entry of SettlementDayList.
                // With three days and the third chosen, index 2 equals Count-1 and gives false. A
                // date not in the list gives -1 and therefore true, except for an empty list,
                // where -1 equals Count-1. Matching uses full DateTime equality.
                LastCutoffTimeEnabled = index != SettlementDayList.Count - 1;
            }
        }
        #endregion

        #region 交易代码

        /// <summary>
        /// 交易代码变化后带出相关的统计主体列表,统计主体默认值，
        /// </summary>
        private void OnTranCodeAction()
        {
            // Opens a modal picker seeded with the current direction and category. Only an
            // affirmative dialog result applies the selection.
            Velritor.Plugin.Foreign.View.TranCodeWindow win = new Velritor.Plugin.Foreign.View.TranCodeWindow();
            TranCodeViewModel vm = new TranCodeViewModel(FnMkTnDrcCd,  ItemCategory);
            win.DataContext = vm;
            bool? result = win.ShowDialog();
            if (result == true)
            {
                    // An empty selected code leaves the previous TransactionCode in place.
                    if (!string.IsNullOrEmpty(vm.TranctionCode))
                    {
                        TransactionCode = vm.TranctionCode;
                    }
                // The statistical-body list is rebuilt even when the dialog supplies no list. In
                // that case it stays empty while CorporateName keeps its old value.
                CorporateNameDataSource = new ObservableCollection<string>();
                if (vm.StatCdNmList != null)
                    //如果统计主体列表不为空
                {
                    foreach (var r in vm.StatCdNmList)
                    {
                        // Each entry is the body code, followed by "-" and the description when
                        // the description is not null. For example, code "A1" with description "X"
                        // gives "A1-X", and with a null description just "A1".
                        string str = r.StatCdNmSBdyCharCd;
                        str += r.StatCdNmDsc != null ? "-" + r.StatCdNmDsc : "";
                        CorporateNameDataSource.Add(str);
                        //设置统计主体的默认值
                        if (r.DfaltInd == "1" || r.DfaltInd == "2")
                        {
                            // When several entries carry default marker "1" or "2", the last one
                            // in the list becomes CorporateName.
                            CorporateName = str;//贸易融资和一般进出口
                        }
                    }
                    //统计主体列表为空，统计主体为空
                    if (CorporateNameDataSource.Count <= 0)
                    {
                        // CorporateName is emptied only when a list came back but held no entries.
                        CorporateName = "";
                    }
                }
            }
        }
        /// <summary>
        /// 真实性额度查询
        /// </summary>
        private void OnAuthenticityQueryAction()
        {
            // The current pair must be found in CurrencyPairList with both currency codes present.
            // Otherwise the method returns without opening the query window.
            var ccypairdetail = CurrencyPairList.Where(n => n.CcyPairEngShtNm == CurrencyPair).FirstOrDefault();
            if (ccypairdetail == null || String.IsNullOrEmpty(ccypairdetail.CmdtyCcyCd) || String.IsNullOrEmpty(ccypairdetail.ValCcyCd))
                return;
                // When the commodity currency code is "156", the value currency is queried;
                // otherwise the commodity currency is queried.
                var currentccy = ccypairdetail.CmdtyCcyCd == "156" ? ccypairdetail.ValCcyCd : ccypairdetail.CmdtyCcyCd;
            var model = new Velritor.Plugin.Foreign.Model.AuthenticityQuotaEntity()
            {
                CcyCd = currentccy,
                BsnTpVal = FnMkTnDrcCd,
                FndsCharCd = ItemCategory,
                Ccy1AccNo = CurrencyAccount1
            };

            // The quota query is modal. Nothing is applied unless the dialog returns true and a
            // row was selected.
            var winq = new IntelligentQueryWindow();
            var vmq = new IntelligentQueryViewModel(model);
            winq.DataContext = vmq;

            var result = winq.ShowDialog();
            if (result == true && vmq.SelectedAuthenticity != null)
            {

                var selectedAuthenticity = vmq.SelectedAuthenticity;
                // Removes from SbjCharCd, starting at index 2, as many characters as SBdyCharCd
                // holds, then picks the first statistical code containing the rest. For example,
                // "AB1234" with a three-character SBdyCharCd leaves "AB4". SbjCharCd must be at
                // least two characters longer than SBdyCharCd, or Remove throws.
                var partofSbjCharCd = selectedAuthenticity.SbjCharCd.Remove(2, (selectedAuthenticity.SBdyCharCd.Length));
                StatisticalCode = StatisticalCodeDataSource.Where(n => n.Contains(partofSbjCharCd)).FirstOrDefault();
                ItemCategory = selectedAuthenticity.FndsCharCd;
                // The statistical-body list is reloaded only when the transaction code actually
                // changes. CorporateName then becomes the first entry containing SBdyCharCd, or
                // null when none matches.
                if (TransactionCode != selectedAuthenticity.TxnID)
                {
                    TransactionCode = selectedAuthenticity.TxnID;
                    GetCorporateNameDt();
                }
                //重新加载统计结果
                CorporateName = CorporateNameDataSource.Where(n => n.Contains(selectedAuthenticity.SBdyCharCd)).FirstOrDefault();
            }
        }

        /// <summary>
        /// 根据交易代码和市场交易方向及交易品种类型查询统计主体信息
        /// </summary>
        private void GetCorporateNameDt()
        {
            // Queries the statistical bodies for the current direction, category and transaction
            // code, with the manipulation indicator fixed at "1".
            var input = new RequestA0551E666()
            {
                FnMktBsnTpCd = FnMkTnDrcCd,
                FrCltFxTnFndsCharCd = ItemCategory,
                //交易代码值
                SAFETxnID = TransactionCode,
                MnpltInd = "1"
            };
            try
            {
                // The list is reset before the call, so a failed or empty query leaves it empty.
                // Entries use the same code-dash-description form as the picker, but no default is
                // selected.
                CorporateNameDataSource = new ObservableCollection<string>();
                var response = codeBllService.LoadA0551E666(input);
                if (response != null && response.Count() > 0)
                {
                    foreach (var r in response)
                    {
                        string str = r.StatCdNmSBdyCharCd;
                        str += r.StatCdNmDsc != null ? "-" + r.StatCdNmDsc : "";
                        CorporateNameDataSource.Add(str);
                    }
                }
            }

            catch (Exception ex)
            {
                // A query failure is reported through ExManager and leaves CorporateNameDataSource
                // empty.
                ExManager.ProcessException(ex, "查找统计主体，统计主体代码报错", true);
            }
        }

        /// <summary>
        /// 根据交易类型 获取摘要的数据源
        /// </summary>
        private void SetAbstract()
        {
            // Rebuilds the summary choices. Direction "02" gets one fixed sell entry, and
            // direction "01" with category "01" gets one fixed settle entry. Direction "01" with
            // category "02" gets three editable choices, defaulting to the first. Any other
            // combination leaves the list empty while Abstract and Abstractenabled keep their
            // earlier values.
            AbstractDataSource.Clear();
            if (FnMkTnDrcCd == "02")
            {
                Abstractenabled = false;
                AbstractDataSource.Add("0179-售汇");
                Abstract = "0179-售汇";
            }
            else if (FnMkTnDrcCd == "01" && itemCategory == "01")
            {
                Abstractenabled = false;
                AbstractDataSource.Add("0178-结汇");
                Abstract = "0178-结汇";
            }
            else if (FnMkTnDrcCd == "01" && itemCategory == "02")
            {
                Abstractenabled = true;
                AbstractDataSource.Add("0472-结汇用于流动资金");
                AbstractDataSource.Add("0473-结汇用于工程款");
                AbstractDataSource.Add("0474-结汇归还贷款");
                Abstract = "0472-结汇用于流动资金";
            }
        }
        #endregion
    }
}
