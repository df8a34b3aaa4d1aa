/*
 * Runs the risk-exposure trial for a forward settlement, then the capital-limit query, which sets
 * the freeze amounts, and also handles margin-account and term-deposit selection, JSON trading
 * templates, and the submission checks that end in a confirmation window. A successful risk trial
 * always calls the capital-limit routine. That routine stores the product classification code and
 * exemption rate in fields, and multiplies the RiskExposure string the trial produced by that
 * rate. Submission stops the timer first. Each rejected or cancelled path restarts it, while a
 * confirmed submission leaves it stopped and resets the page.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.ForeignHelper;
using Velritor.Plugin.Foreign.Model;
using Velritor.Plugin.Foreign.View;
using Allemex.Common.Cache;
using Allemex.Common.Env;
using Allemex.Common.UIFrame.View;
using Allemex.Common.Utils;
using Allemex.Communication.VO.P8.A0551E493;
using Allemex.Communication.VO.P8.A0551E779;
using Allemex.Communication.VO.P8.A0551EA10;
using Allemex.Communication.VO.P8.A0551R011;
using Allemex.Communication.VO.P8.A09462003;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using Allemex.Core.Logger;
using Allemex.MQ;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Threading;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// 远期执行价
    /// </summary>
    public partial class ForwardSettlementExChangeCtrlViewModel : BaseViewModel
    {
        #region   风险试算相关
        /// <summary>
        /// Builds a single-product A09462003 request from the two account groups and the forward
        /// delivery date, sends it, stores the returned exposure as a string, and on success chains
        /// into the capital-limit query.
        /// </summary>
        private void OnRiskExposureAction()
        {
            //（1）初始化空：进行提示：请选择币种账户组。
            if (string.IsNullOrEmpty(CurrencyAccount1) || string.IsNullOrEmpty(CurrencyAccount2))
            {
                Velritor.Frame.CommonControl.ConfirmMessageBox.Show("请选择人民币账号和外币账号。");
                return;
            }

            //（2）至少其中一组账户录入金额。
            if ((string.IsNullOrEmpty(AccountBalance1) && string.IsNullOrEmpty(AccountBalance2)) || ((AccountBalance1 == "0") && ((AccountBalance2 == "0"))))
            {
                Velritor.Frame.CommonControl.ConfirmMessageBox.Show("至少有一组账号和金额录入完整。");
                return;
            }
            // The exercise date below is formatted from RemoteSetlDt, so a missing date is stopped
            // here rather than sent.
            if (RemoteSetlDt == null)
            {
                Velritor.Frame.CommonControl.ConfirmMessageBox.Show("请输入远端交割日期");
                return;
            }

            RequestA09462003 HostReq = new global::Allemex.Communication.VO.P8.A09462003.RequestA09462003();
            HostReq.DfltInd = "0";
            HostReq.TrlDt = FnMkTnDt; ;//交易日
            HostReq.PDID = FnMkTnTpCd; //产品类型代码
            //与结汇风险试算中赋值是一致的
            PD pdinfo = new global::Allemex.Communication.VO.P8.A09462003.PD();
            pdinfo.SNID = "01";
            pdinfo.FnMkTnDt = FnMkTnDt;
            //衍生品交易预估市值金额（ValtAmt）： 传零。
            pdinfo.ValtAmt = "0";
            // Group 1 wins when both amounts are filled. A group 2 amount is converted into group
            // 1's currency with GetDollarAmt, so the notional is always in group 1's currency. The
            // guard above ensures at least one branch runs.
            if (!string.IsNullOrEmpty(AccountBalance1))
            {//若组1有金额：衍生品交易正本金额（DrvtPDSrplsNmlPnAmt） ：就取组1的金额 ，标名金额（NmlPnpCcyCd）：组1的账户币种
                // Object2Decimal falls back to 0 when the text does not parse, so a bad entry is
                // sent as notional "0" rather than failing.
                pdinfo.DrvtPDSrplsNmlPnAmt = DataConvert.Object2Decimal(AccountBalance1, 0M).ToString();
                pdinfo.NmlPnpCcyCd = AccGroup1.CcyCd;
            }
            else if (!string.IsNullOrEmpty(AccountBalance2))
            {//若组2有金额：衍生品交易正本金额（DrvtPDSrplsNmlPnAmt） ：需要换算为组1的币种 ，标名金额（NmlPnpCcyCd）：组1的账户币种
                pdinfo.DrvtPDSrplsNmlPnAmt = ForeignHelper.ForeignHelper.Instance.GetDollarAmt(AccGroup2.CcyCd, AccountBalance2.ToString(), AccGroup1.CcyCd).ToString();
                pdinfo.NmlPnpCcyCd = AccGroup1.CcyCd;
            }
            //买入币币种:取自前台的币种对。买入币币种（OfrCcyCcyCd）
            pdinfo.OfrCcyCcyCd = AccGroup1.CcyCd;
            //卖出币币种:取自前台的币种对。卖出币币种（OfrdCcyCcyCd）
            pdinfo.OfrdCcyCcyCd = AccGroup2.CcyCd;
            //产品价款起息日（ValDt）：当期交割日。
            pdinfo.ValDt = FnMkTnDt;
            //产品行权日（ExDat）：远期的交割日（就是前台页面提交的交割日）
            pdinfo.ExDat = Convert.ToDateTime(RemoteSetlDt).ToString("yyyyMMdd");
            List<PD> pdinfolist = new List<PD>();
            pdinfolist.Add(pdinfo);
            HostReq.PdInf = pdinfolist;
            HostReq.FnMktCstCLCd = fnMktCstCLCd; ;// 交易主体类别代码：P1111140 外汇交易对公  P1111141 外汇交易对私
            //已授信额度：传零
            HostReq.AvlLmt = "0";
            /*已授信额度币种代码：传156 人民币*/
            HostReq.AvlLmtCcyCd = "156";
            //实缴足额金融质押资产金额（ActPyQlfdFncPlgAmt）： 传零
            HostReq.ActPyQlfdFncPlgAmt = "0";
            //合格金融质押品对应的减免比例（InlQlfdFncPDExmptPctg） ：传零
            HostReq.InlQlfdFncPDExmptPctg = "0";
            // A failed call shows the error window and returns before any exposure or limit field
            // changes.
            ResponseA09462003 output;
            try
            {
                output = service.RiskExposure(HostReq);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "风险试算报错。", new ExceptonMessageWindow());
                return;
            }
            // A null response leaves RiskExposure and the capital-limit fields at their previous
            // values.
            if (output != null)
            {
                decimal drvtPDInlRskEsrAmt = output.DrvtPDInlRskEsrAmt.Object2Decimal(0M);
                // The returned currency is kept in a field. Any code other than "156", the code
                // this request also sends as the limit currency, is first converted into "156"
                // before formatting.
                riskExposureCcycd = output.InlQlfdFncPlgCcyCd;
                if (riskExposureCcycd != "156")
                {
                    decimal rmbDrvtPDInlRskEsrAmt = ForeignHelper.ForeignHelper.Instance.GetRMBdecimalAmt(riskExposureCcycd, output.DrvtPDInlRskEsrAmt, "156");
                    RiskExposure = ForeignHelper.ForeignHelper.Instance.Getdecimal(rmbDrvtPDInlRskEsrAmt, 2, 3).ToString();
                }
                else
                {
                    // Both branches format through Getdecimal with arguments 2 and 3, so
                    // RiskExposure always holds text that the freeze calculation later parses
                    // back.
                    RiskExposure = ForeignHelper.ForeignHelper.Instance.Getdecimal(drvtPDInlRskEsrAmt, 2, 3).ToString();//风险暴露
                }
                // Running the limit query after every successful trial keeps the first freeze
                // amount in step with the new exposure.
                OncapitalLimitChangeAction();//资金交易额度发请求
            }
        }
        /// <summary>
        /// Two event entry points share the same limit routine, so a change to it affects both.
        /// </summary>
        private void OnCheckCapitalLimitAction()
        {
            A0551E779GetCapitalLimit();
        }
        private void OncapitalLimitChangeAction()
        {
            A0551E779GetCapitalLimit();
        }
        /// <summary>
        /// 调用A0551E779服务
        /// </summary>
        private void A0551E779GetCapitalLimit()
        {
            // Order matters here. The exemption rate is looked up by the classification code, so
            // pDCLCd must be fetched first. Both values are kept in fields, and an empty code
            // simply yields an empty rate.
            pDCLCd = QueryPDCLCd();
            inlQlfdFncPDExmptPctg = QueryInlQlfdFncPDExmptPctg(pDCLCd);
            try
            {
                RequestA0551E779 HostReq = new global::Allemex.Communication.VO.P8.A0551E779.RequestA0551E779();
                // The company ID from the environment identifies the customer, and the product
                // type is the same FnMkTnTpCd sent in the risk trial.
                HostReq.CstID = Environments.Instance.CurCompany.CompanyId;
                HostReq.ASPDECD = FnMkTnTpCd; //ASPDECD （资产产品大类代码 ：传风险试算中传入的产品类型 ，除远期是固定值外都是数据本身（续作的需如此）
                HostReq.FnMktCstCLCd = fnMktCstCLCd;//金融市场客户分类代码：资金交易额度需识别的客户类型
                HostReq.PDCLCd = pDCLCd; //产品分类代码

                ResponseA0551E779 CRAS = service.LoadA0551E779(HostReq);

                // A null response skips every field update, and exceptions from building the
                // request or from the service go to the catch below.
                if (CRAS != null)
                {
                    //已授信额度
                    CapitalLimit = ForeignHelper.ForeignHelper.Instance.GetDecimal2String(CRAS.AvlLmt,2,1).ToString();

                    //汇率提前投保折扣比例
                    if (string.IsNullOrEmpty(inlQlfdFncPDExmptPctg))
                    {
                        //为10 为80 为100
                        inlQlfdFncPDExmptPctg = CRAS.InlQlfdFncPDExmptPctg;
                    }
                    // The limit currency is kept in a field for later use by this view model.
                    fnMktAvlLmtCcyCd = CRAS.CcyCd;

                    // Mode "10" only switches controls. The deposit account stays editable only
                    // when the service's own rate is "1", not the table-resolved one. Otherwise it
                    // is locked and pre-checked.
                    if (UnitType == "10")
                    {
                        //订单交易处理
                        CapitalLimitIsEnabled = true;
                        if (CRAS.InlQlfdFncPDExmptPctg == "1")
                        {
                            DepositAccountIsEnabled = true;
                        }
                        else
                        {//  状态为不可编辑，并选中状态
                            DepositAccountIsEnabled = false;
                            DepositAccountIsChecked = true;
                        }
                    }
                    else if (UnitType != "10")
                    {
                        //首次冻结额
                        decimal marginRateData = DataConvert.Object2Decimal(inlQlfdFncPDExmptPctg, 0.00m);
                        FstFrozen = DataConvert.Object2Decimal(RiskExposure, 0.00m) * marginRateData;
                        FstFrozen = ForeignHelper.ForeignHelper.Instance.Getdecimal(FstFrozen, 2, 3);

                        //冻结
                        Frozen = FstFrozen.ToString();
                        //人民币冻结额
                        decimal rmbFrozenAmount = FstFrozen;
                        // Adds every bond control's CnyBal to the freeze. For example, 1000 + 200
                        // + 300 gives 1500. Null entries in the list are skipped.
                        if (BondAccountCtrlList != null && BondAccountCtrlList.Count > 0)
                        {
                            decimal bondBal = 0.0M;
                            foreach (BondAccountCtrl bond in BondAccountCtrlList)
                            {
                                if (bond != null)
                                {
                                    BondAccountCtrlViewModel vm = bond.DataContext as BondAccountCtrlViewModel;
                                    bondBal += vm.CnyBal;
                                }
                            }
                            rmbFrozenAmount = rmbFrozenAmount + bondBal;
                        }
                        //人民币冻结额
                        RMBFrozenAmount = ForeignHelper.ForeignHelper.Instance.GetDecimal2String(rmbFrozenAmount,2,1).ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure after the code lookup is reported in the error window, and the
                // fields keep whatever was already assigned.
                ExManager.ProcessException(ex, "资金交易额度获取失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 合格金融质押品扣减比例,就是统一授信模式，交易主体呢统信模式就是10，非统一授信模式就不是10.
        /// </summary>
        /// <param name="pDCLCd"></param>
        /// <returns></returns>
        private string QueryInlQlfdFncPDExmptPctg(string pDCLCd)
        {
            // Returns "" when the table is null or empty or no row matches. If several rows share
            // a code, the first one wins.
            string marginRateData = "";
            if (frCltPdReductionRatioGrp != null && frCltPdReductionRatioGrp.Count > 0)
            {
                FrCltPdReductionRatio reductionRatio = frCltPdReductionRatioGrp.FirstOrDefault(n => n.PDCLCd == pDCLCd);
                if (reductionRatio != null)
                {
                    marginRateData = reductionRatio.InlQlfdFncPDExmptPctg;
                }
            }
            return marginRateData;
        }

        #endregion

        #region 请求
        /// <summary>
        /// 请求A0551E493服务
        /// </summary>
        /// <returns></returns>
        private string QueryPDCLCd()
        {
            // Returns "" whenever the guard fails or the call throws, and callers pass that empty
            // code on unchanged.
            string pDCLCd = "";
            try
            {
                //会对P1111140  外汇交易对公 P1111141  外汇交易对私,UnitType，SetlDt,边币，卖币判空
                if (!((!string.IsNullOrEmpty(fnMktCstCLCd) || AccGroup1 == null || AccGroup2 == null) && (UnitType == "10" ? SetlDt.HasValue : RemoteSetlDt.HasValue)))
                {
                    ConfirmMessageBox.Show("查找产品分类代码信息不足。");
                    return pDCLCd;
                }

                //UnitType = 10 ：送系统T+时间相比  FnMkTnTpCd=0062 CptlTxnExDat = RemoteSetlDt ：交易日 , DrwSdNmlPnpCcyCd = AccGroup1.CcyCd，PySdNmlPnpCcyCd = AccGroup2.CcyCd取对应产品识别码配置表
                RequestA0551E493 HostReq = new global::Allemex.Communication.VO.P8.A0551E493.RequestA0551E493();
                List<Group493InVo> Group493InVolist = new List<Group493InVo>();
                Group493InVo t493 = new Group493InVo()
                {
                    FnMkTnTpCd = FnMkTnTpCd,
                    FnMktCstCLCd = fnMktCstCLCd, //金融市场客户分类代码：有统一授信客户，非统一授信客户
                    CptlTxnExDat = "" + (UnitType == "10" ? SetlDt.Value.ToString("yyyyMMdd") : RemoteSetlDt.Value.ToString("yyyyMMdd")),
                    EntrstStDt = DateTime.Now.ToString("yyyyMMdd"), //委托开始日
                    FnMkTnDrcCd = FnMkTnDrcCd,  //交易方向代码
                    DrwSdNmlPnpCcyCd = AccGroup1?.CcyCd,//取卖方账户的币种
                    PySdNmlPnpCcyCd = AccGroup2?.CcyCd,//取买方账户的币种
                };

                Group493InVolist.Add(t493);
                HostReq.Group493InVo = Group493InVolist;
                // A null response makes the .PDCLCd access throw, so it lands in the catch and the
                // method returns "".
                pDCLCd = service.QueryPDCLCd(HostReq).PDCLCd;
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "查找产品类型分类代码错误", true);
            }
            return pDCLCd;
        }
        #endregion

        #region 保证金
        private void OnDepositAccountChkAction() { }
        /// <summary>
        /// 单币种状态发生改变
        /// </summary>
        private void OnBondOrderAccountAction()
        {
            // Finds the selected margin account, or an empty AccGroup when none matches, and
            // copies its balances and deposit number. It then refreshes the term-deposit list.
            if (MarginAccountList.Count > 0)
            {
                MarginAccGroup = MarginAccountList.FirstOrDefault(n => n.ACCID == MarginAccount) ?? new AccGroup();
                BondDepAcBal = MarginAccGroup.DepAcBa;
                BondAvlBal = MarginAccGroup.AvlBal;
                DepSeqNo = MarginAccGroup.DepSeqNo;
                // account is the same object as MarginAccGroup, which is normally an element of
                // MarginAccountList. Edits through it change that list entry directly.
                AccGroup account = MarginAccGroup;
                if (MarginAccGroup.TrmDepSeqNoList != null)
                {
                    TrmDepSeqNoList = new ObservableCollection<global::Allemex.Communication.VO.P8.A0181T701.FMTDT701SUBARGUP1>(MarginAccGroup.TrmDepSeqNoList);
                    TrmDepSeqNoIsEnable = true;

                    // Matches a deposit by the deposit number just read from the group. On a
                    // match, the deposit's currency and balances replace the account-level ones,
                    // formatted by GetDecimal2String.
                    var deposit = TrmDepSeqNoList.FirstOrDefault(n => n.TrmDepSeqNo == DepSeqNo);
                    if (deposit != null)
                    {
                        DepSeqNo = deposit.TrmDepSeqNo;
                        account.CcyCd = deposit.CcyCd;
                        account.ACCID = MarginAccGroup.ACCID;
                        account.CshExCd = deposit.CshExCd;
                        account.ACCIDDisPlay = MarginAccGroup.ACCID + " " + PairCache.Instance.GetCcycdInfoCcyEnDesc(deposit.CcyCd, true);
                        BondAvlBal = ForeignHelper.ForeignHelper.Instance.GetDecimal2String(deposit.DepAvlBal.Object2Decimal(0.0M),2,1);
                        BondDepAcBal = ForeignHelper.ForeignHelper.Instance.GetDecimal2String(deposit.AcBa.Object2Decimal(0.0M),2,1);
                    }
                    // Copies the currency, ID and cash/exchange code onto every list entry that
                    // shares the account ID, so duplicates of the same account stay consistent.
                    foreach (var accItem in MarginAccountList)
                    {
                        if (accItem != null && accItem.ACCID == account.ACCID)
                        {
                            accItem.CcyCd = account.CcyCd;
                            accItem.ACCID = account.ACCID;
                            accItem.CshExCd = account.CshExCd;
                        }
                    }
                }
                else
                {
                    // An account without term deposits empties the list and disables that
                    // selector.
                    TrmDepSeqNoList?.Clear();
                    TrmDepSeqNoIsEnable = false;
                }
            }

        }
        /// <summary>
        /// 定期存单切换
        /// </summary>
        private void OnBondTrmDepSeqNoChangedAction()
        {
            // Applies the newly chosen term deposit to the current margin account in the same way
            // as the account handler. The update goes through the shared MarginAccGroup reference.
            AccGroup account = MarginAccGroup;
            var deposit = TrmDepSeqNoList.FirstOrDefault(n => n.TrmDepSeqNo == DepSeqNo);
            if (deposit != null && account != null)
            {
                account.CcyCd = deposit.CcyCd;
                account.ACCID = MarginAccGroup.ACCID;
                account.ACCIDDisPlay = MarginAccGroup.ACCID + " " + PairCache.Instance.GetCcycdInfoCcyEnDesc(deposit.CcyCd, true);
                account.CshExCd = deposit.CshExCd;
                BondAvlBal = ForeignHelper.ForeignHelper.Instance.GetDecimal2String(deposit.DepAvlBal.Object2Decimal(0.0M),2,1);
                BondDepAcBal = ForeignHelper.ForeignHelper.Instance.GetDecimal2String(deposit.AcBa.Object2Decimal(0.0M),2,1);
            }
            // This loop runs even when no deposit matched, copying the account's current values
            // onto every entry with the same ID.
            foreach (var accItem in MarginAccountList)
            {
                if (accItem != null && accItem.ACCID == account.ACCID)
                {
                    accItem.CcyCd = account.CcyCd;
                    accItem.ACCID = account.ACCID;
                    accItem.CshExCd = account.CshExCd;
                }
            }
        }

        /// <summary>
        /// 冻结发生改变
        /// </summary>
        private void OnFrozenChangedAction()
        {
            // Parses the user-edited freeze, with unparsable text becoming 0, and writes it back
            // formatted. The RMB total starts from the parsed value before formatting.
            decimal fstFronze = DataConvert.Object2Decimal(Frozen, 0.0M);
            Frozen = ForeignHelper.ForeignHelper.Instance.Getdecimal(fstFronze, 2, 3).ToString();
            decimal rmbFrozenAmount = fstFronze;
            // Uses the same bond-balance summation as the capital-limit routine. For example, a
            // freeze of 500 plus bond balances of 100 and 50 shows 650.
            if (BondAccountCtrlList != null && BondAccountCtrlList.Count > 0)
            {
                decimal bondBal = 0.0M;
                foreach (BondAccountCtrl bond in BondAccountCtrlList)
                {
                    if (bond != null)
                    {
                        BondAccountCtrlViewModel vm = bond.DataContext as BondAccountCtrlViewModel;
                        bondBal += vm.CnyBal;
                    }
                }
                rmbFrozenAmount = rmbFrozenAmount + bondBal;//RMBFrozenAmount
            }
            RMBFrozenAmount = ForeignHelper.ForeignHelper.Instance.GetDecimal2String(rmbFrozenAmount,2,1).ToString();
        }
        #endregion

        public void OnOpenTemplateAction()
        {
            // Shows the template picker modally, then rebuilds the page from the chosen JSON. A
            // null TemplateContent still passes this test, and ConvertMsgContent then returns
            // null.
            TradingTemplateViewModel viewModel = new TradingTemplateViewModel(UnitType);
            TradingTemplateWindow window = new TradingTemplateWindow();
            window.DataContext = viewModel;
            window.ShowDialog();
            if (viewModel.TemplateContent != "")
            {
                TemplateModel model = ConvertMsgContent(viewModel.TemplateContent);
                if (model != null)
                {
                    // The page is cleared before restoring. The currency pair and direction are
                    // set before the refresh calls, so those calls run with the template's values.
                    ClearPage();
                    ItemCategory = model.ItemCategory;
                    FnMkTnDrcCd = model.FnMktBsnTpCd;
                    CurrencyPair = model.CurrencyPair;
                    RefreshCcyPairAccount();
                    CreateMinMaxSetlDt();
                    FnMkTnDrcCdChange();
                    OnItemCategoryAction();
                    // The category restored here is read from FrCltFxTnFndsCharCd, which the save
                    // action fills from ItemCategory.
                    ItemCategory = model.FrCltFxTnFndsCharCd;
                    StatisticalCode = model.StatisticalCode;
                    Purpose = model.Purpose;
                    DetailedUse = model.DetailedUse;
                    InstructionsNo = model.InstructionsNo;
                    Remarks = model.Remarks;
                    Abstract = model.Abstract;
                    CurrencyAccount1 = model.CurrencyAccount1;
                    // When the template has no account, the change handler runs for the empty
                    // selection.
                    if (string.IsNullOrEmpty(CurrencyAccount1))
                    {
                        OnCcyAccount1ChangeAction();
                    }
                    CurrencyAccount2 = model.CurrencyAccount2;
                    if (string.IsNullOrEmpty(CurrencyAccount2))
                    {
                        OnCcyAccount2ChangeAction();
                    }
                    // The corporate-name lookup runs only when the code actually changes. The
                    // template's stored corporate name then overwrites whatever that lookup set.
                    if (TransactionCode != model.TransactionCode)
                    {
                        TransactionCode = model.TransactionCode;
                        GetCorporateNameDt();
                    }
                    CorporateName = model.CorporateName;
                }
            }
        }

        /// <summary>
        /// 将消息内容转化为TemplateModel类型
        /// </summary>
        /// <param name="eadMsgConetent"></param>
        /// <returns></returns>
        private TemplateModel ConvertMsgContent(string eadMsgConetent)
        {
            // Returns null for blank input or invalid JSON. Deserialization errors are only
            // logged, so the caller just sees null.
            TemplateModel model = null;
            try
            {
                if (!String.IsNullOrWhiteSpace(eadMsgConetent))
                {
                    model = JsonConvert.DeserializeObject<TemplateModel>(eadMsgConetent);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("Failed to deserialized edaMsg to entity", ex);
            }
            return model;
        }

        public void OnSaveTemplateAction()
        {
            // Saves only when templateSaveRule passes. The fields are serialized to JSON and
            // handed, together with UnitType, to the save dialog.
            if (Validate(templateSaveRule))
            {
                TemplateModel TemplateModel = new TemplateModel();
                TemplateModel.UnitType = UnitType;
                TemplateModel.ItemCategory = ItemCategory;
                TemplateModel.CurrencyPair = CurrencyPair;
                // Direction is stored under FnMktBsnTpCd, and the open action reads it back from
                // that same property.
                TemplateModel.FnMktBsnTpCd = FnMkTnDrcCd;
                TemplateModel.CurrencyAccount1 = CurrencyAccount1;
                TemplateModel.CurrencyAccount2 = CurrencyAccount2;
                TemplateModel.TransactionCode = TransactionCode;
                TemplateModel.StatisticalCode = StatisticalCode;
                TemplateModel.CorporateName = CorporateName;
                TemplateModel.Purpose = Purpose;
                TemplateModel.DetailedUse = DetailedUse;
                TemplateModel.InstructionsNo = InstructionsNo;
                TemplateModel.Remarks = Remarks;
                TemplateModel.Abstract = Abstract;
                TemplateModel.TranctionCode = TransactionCode;
                TemplateModel.FrCltFxTnFndsCharCd = ItemCategory;
                string TemplateMessage = ConvertMsgContent(TemplateModel);

                SaveTemplateWindow window = new SaveTemplateWindow();
                SaveTemplateViewModel saveTemplateViewModel = new SaveTemplateViewModel(UnitType, TemplateMessage);
                window.DataContext = saveTemplateViewModel;
                window.ShowDialog();
            }
        }

        /// <summary>
        /// 将TemplateModel转化为消息内容
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private string ConvertMsgContent(TemplateModel model)
        {
            try
            {
                // Serialization failure returns "" after logging, so the save dialog receives an
                // empty message.
                return JsonConvert.SerializeObject(model);
            }
            catch (Exception ex)
            {
                LogHelper.Error("Failed to deserialized edaMsg to entity", ex);

            }
            return "";
        }

        public void ClearPage()
        {
            // Resets inputs to defaults: direction "01", category "01", transaction mode "1", and
            // "--" for both quoted prices. Most lists are cleared in place, while the bond
            // controls get a new collection.
            MaxSetlDt = DateTime.MinValue;

            StopEarningsPriceIsEnabled = false;
            StopLossPiceIsEnabled = false;
            CurrencyPair = string.Empty;
            FnMkTnDrcCd = "01";//经他确认并没有真正引用方向，硬编码控件处理
            PdOrdTpCd = string.Empty;
            StopEarningsPice = null;
            StopLossPice = null;
            CurrencyAccountFstList.Clear();
            AccGroup1 = new AccGroup();
            CurrencyAccount1 = string.Empty;
            CurrencyBalance1 = string.Empty;
            CurrencyBalance2 = string.Empty;
            CurrencyAccountSndList.Clear();
            AccGroup2 = new AccGroup();
            CurrencyAccount2 = string.Empty;
            AccountBalance1 = null;
            AccountBalance2 = null;
            SingleQuota = null;
            CutoffTime = null;
            TransactionMode = "1";
            ProximalTermCd = "";
            RemoteTermCd = "";
            ProximalSetlDt = null;
            RemoteSetlDt = null;
            SetlDt = null;
            RiskExposure = string.Empty;
            MarginAccountList.Clear();
            MarginAccGroup = new AccGroup();
            MarginAccount = string.Empty;
            Frozen = string.Empty;
            RMBFrozenAmount = string.Empty;
            BondDepAcBal = string.Empty;
            BondAvlBal = string.Empty;
            IntentionalPrice = null;
            ItemCategory = "01";
            TransactionCode = string.Empty;
            InstructionsNo = string.Empty;
            CorporateName = string.Empty;
            Purpose = string.Empty;
            DetailedUse = string.Empty;
            Remarks = string.Empty;
            changeCcyPair = true;
            CapitalLimit = "";
            BondAccountCtrlList = new ObservableCollection<BondAccountCtrl>();
            QuotationPrice = "";
            PrefMtdPrice = "";
            CapitalLimitIsChecked = false;
            DepositAccountIsChecked = false;
            DepositAccountIsEnabled = false;
            //询价结果
            QuotationPrice = "--";
            //牌价
            PrefMtdPrice = "--";
        }

        /// <summary>
        /// 点击提交
        /// </summary>
        private void OnSubmissionAction()
        {
            // The timer stays stopped during validation and dialogs. Each early exit below starts
            // it again.
            timer.Stop();
            bool validated = false;
            // A UnitType other than "01", "06" or "10" leaves validated false, so the submission
            // is rejected further down.
            if (UnitType == "01" || UnitType == "06")
            {
                //保证金，当类型为增加保证金时，校验保证金
                bool bondValidated = true;
                // Each bond control with a non-empty CnyBalDes runs CheckFrozen, and the first
                // failure ends submission. A control with an empty description keeps the previous
                // result.
                foreach (BondAccountCtrl bond in BondAccountCtrlList)
                {
                    BondAccountCtrlViewModel bcvm = bond.DataContext as BondAccountCtrlViewModel;
                    if (bcvm != null && bcvm.CnyBalDes != "")
                    {
                        bondValidated = bcvm.CheckFrozen();
                    }

                    if (!bondValidated)
                    {
                        timer.Start();
                        return;
                    }
                }

                if (UnitType == "01")
                {
                    // && short-circuits, so the mode-specific rule runs only after allTypeRule
                    // passes.
                    validated = Validate(allTypeRule) && Validate(marketTypeRule) && bondValidated;
                }
                else if (UnitType == "06")
                {
                    validated = Validate(allTypeRule) && Validate(quickTypeRule) && bondValidated;
                }
            }
            else if (UnitType == "10")
            {
                // Order mode also requires the cutoff time to be at least 30 minutes past the
                // business time.
                validated = Validate(allTypeRule) && Validate(orderTypeRule) && CheckCutoffTime();
            }

            // The account-amount check runs only after validation succeeds, because of the
            // short-circuit.
            if (!validated || !CheckCurrencyAccount() || !CheckFronze())
            {
                timer.Start();
                return;
            }
            //校验大额交易额度 大额交易标识：01，市场报价；06 快速交易   02,交易类型为分散以及追加暴露额度时校验大额

            string BigAmount = null;
            if (UnitType == "01")
            {
                // For mode "01", a flag of "0" leads to the branch inquiry. A null result stops
                // submission, and "Y" in any case means the trade must go through a price lock.
                BigAmount = EBnkgBigAmtTxnIndFlagFlag();
                //如大额标志为0，则继续校验是否大额锁价
                if (BigAmount == "0")
                {
                    string branchInquiryAuthority = BranchInquiryAuthority();
                    // A failed check stops the submission.
                    if (branchInquiryAuthority == null)
                    {
                        timer.Start();
                        return;
                    }
                    if (!string.IsNullOrEmpty(branchInquiryAuthority) && branchInquiryAuthority.ToUpper() == "Y")
                    {
                        ConfirmMessageBox.Show("提交失败", "交易超限，请走锁价!");
                        timer.Start();
                        return;
                    }
                }

                // GetLargerTipBl returning true means the large-amount quota is insufficient, and
                // the submission stops.
                if (GetLargerTipBl(FnMkTnDrcCd, ItemCategory, BigAmount))
                {
                    ConfirmMessageBox.Show("提交失败", "尊敬的用户,您的大额额度不足,请再次申请额度或调整页面的录入金额!");
                    timer.Start();
                    return;
                }
            }
            else if (UnitType == "06" && !IsQuickSkip)//从市场报价页面进来的快速锁价，不允许非工作日进行
            {
                // Uses TimeUtil's current time. Hours 9 through 18 pass, so 18:59 is accepted and
                // 19:00 is rejected.
                DateTime systemTime = TimeUtil.GetCurrentTime();
                int houer = systemTime.Hour;
                if (houer < 9 || houer >= 19)
                {
                    ConfirmMessageBox.Show("锁价交易时间为工作日9：00至19：00，请在该时间段内发起交易！");
                    timer.Start();
                    return;
                }
            }
            else if (UnitType == "10")
            {
                // Order mode needs the deposit account or the capital limit checked. Its
                // large-amount flag is fetched without the branch and quota checks used for "01".
                // In mode "06", BigAmount stays null.
                if (!DepositAccountIsChecked && !CapitalLimitIsChecked)
                {
                    ConfirmMessageBox.Show("风险控制中保证金账号信息或者资金交易额度必须选一个！");
                    timer.Start();
                    return;
                }
                BigAmount = EBnkgBigAmtTxnIndFlagFlag();
            }

            // Both the request and the document info must be built before the confirmation window
            // opens. If either is null, the timer restarts.
            RequestA0551EA10 A0551EA10Request = CreateA0551EA10(BigAmount);
            DocumentationInfo documentInfo = CreateDocumentInfo();
            if (A0551EA10Request != null && documentInfo != null)
            {
                SettlementExConfrimForwardWindow win = new SettlementExConfrimForwardWindow();
                ForwardSettlementExConfrimViewModel vm = new ForwardSettlementExConfrimViewModel(A0551EA10Request, documentInfo);
                win.DataContext = vm;
                var res = win.ShowDialog();
                // Only a true dialog result counts as submitted. The page is then reset and its
                // lists and dates are refreshed.
                if (res.HasValue && res.Value)
                {
                    ClearPage();
                    CurrencyPair = "";
                    RefreshCcyPairAccount();
                    CreateMinMaxSetlDt();
                    FnMkTnDrcCdChange();
                    OnItemCategoryAction();

                    if (IsQuickSkip && UnitType == "06")
                    {
                        IsQuickSkip = false;
                        otherPageSkip = false;
                        //提交成功后的控制
                        QuickSkipNrDstDtEnabled = !IsQuickSkip && TransactionMode == "2";
                        //跳转页面处理
                        QuickTradeSubmitEvnet?.Invoke();
                    }
                }
                else
                {
                    // Cancelling keeps all entered data and restarts the timer.
                    timer.Start();
                    return;
                }
            }
            else
            {
                timer.Start();
            }
        }
        private bool CheckCurrencyAccount()
        {
            // A group counts only when both its account and its amount text are present. Group 1
            // takes precedence for the amount check.
            bool ccLimit1 = !String.IsNullOrEmpty(CurrencyAccount1) && !String.IsNullOrEmpty(AccountBalance1);
            bool ccLimit2 = !String.IsNullOrEmpty(CurrencyAccount2) && !String.IsNullOrEmpty(AccountBalance2);
            if (!ccLimit1 && !ccLimit2)
            {
                ConfirmMessageBox.Show("注意", "币种账户至少有一个有输入交易金额！");
                return false;
            }
            decimal amount = 0;
            if (ccLimit1)
            {
                amount = DataConvert.Object2Decimal(AccountBalance1, 0.0M);
            }
            else if (ccLimit2)
            {
                amount = DataConvert.Object2Decimal(AccountBalance2, 0.0M);
            }
            // Group 1's amount decides when both groups count. For example, AccountBalance1 "0"
            // with AccountBalance2 "100" is rejected, because 0 is checked.
            if (amount <= 0)
            {
                ConfirmMessageBox.Show("输入的交易金额必须大于0");
                return false;
            }
            return true;
        }
        private bool CheckFronze()
        {
            return true;
        }

        /// <summary>
        /// 截止日时间越界判断
        /// </summary>
        /// <returns></returns>
        private bool CheckCutoffTime()
        {
            // Only order mode is checked. Every other mode returns true.
            bool cutoffFlg = true;
            if (UnitType == "10")
            {
                // Empty hour or minute fields are written back as "00", so the page shows the
                // defaults used.
                if (string.IsNullOrEmpty(Hour))
                {
                    Hour = "00";
                }
                if (string.IsNullOrEmpty(Minute))
                {
                    Minute = "00";
                }

                // The cutoff is the CutoffTime date plus the entered hour and minute. For example,
                // a date plus "15" and "30" gives 15:30 on that day.
                DateTime temp = Convert.ToDateTime(CutoffTime);
                temp = temp.AddHours(Convert.ToInt32(Hour));
                DateTime tempCutoffTime = temp.AddMinutes(Convert.ToInt32(Minute));
                DateTime systemTime = DateTime.MinValue;
                // If the cached business time fails to parse, systemTime stays DateTime.MinValue
                // and the check below passes.
                DateTime.TryParseExact(Allemex.Common.Cache.BusinessDateCache.Instance.GetBusnDateTime(), "yyyyMMddHHmmss", ifp, DateTimeStyles.None, out systemTime);
                // The cutoff must be strictly later than business time plus 30 minutes. With
                // business time 10:00, a cutoff of 10:30 is rejected and 10:31 passes.
                if (systemTime.AddMinutes(30) >= tempCutoffTime)
                {
                    ConfirmMessageBox.Show("订单交易的截止时间需大于当前营业时间30分钟。");
                    cutoffFlg = false;
                }
            }
            return cutoffFlg;
        }
    }
}
