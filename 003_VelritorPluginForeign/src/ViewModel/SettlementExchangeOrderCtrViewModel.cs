/*
 * View model for a foreign-exchange settlement order entry page, built on
 * BaseExChangeCtrViewModel. The direction (FnMkTnDrcCd), item category and currency pair drive the
 * other fields. Changing any of them resets the transaction code, the corporate-name choices and
 * the abstract, and reloads accounts through RefreshAccount. Dialogs for transaction codes,
 * intelligent authorization queries and templates fill the coded fields. They are also filled by
 * OnAuthenticitySkipPara. Submission runs three rule sets and the base checks, then builds a
 * request and a document snapshot for a confirmation window; if that window is accepted, the page
 * is reset.
 */
using Velritor.Plugin.Foreign.Bll.Service;
using Velritor.Plugin.Foreign.ForeignHelper;
using Velritor.Plugin.Foreign.Model;
using Velritor.Plugin.Foreign.View;
using Velritor.Frame.CommonControl;
using Allemex.Core.Ex;
using Allemex.Common.Env;
using Allemex.Communication.VO.P8;
using Allemex.Core.Extension;
using Allemex.Common.Utils;
using Allemex.Common.StaticData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Allemex.Core.Logger;
using Newtonsoft.Json;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Communication.VO.P8.A0551E666;
using Allemex.Communication.VO.P8.A0551E568;
using GalaSoft.MvvmLight.Command;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace Velritor.Plugin.Foreign.ViewModel
{
    public class SettlementExchangeOrderCtrViewModel : BaseExChangeCtrViewModel
    {
        #region --底层字段

        /// <summary>
        /// Rule-set key shared by RuleSet in SetValidtionRule and Validate in OnSubmission; both
        /// sides must use the same string or the submission rules are not found.
        /// </summary>
        private readonly string SubmissionRule = "SubmissionRule";

        /// <summary>
        /// Key of the smaller rule set that OnOpenSaveTemplate validates before a template is
        /// built.
        /// </summary>
        private readonly string newSaveRule = "newSaveRule";
        /// <summary>
        /// Service used only by GetCorporateNameDataSource to fetch statistical sub-code entries;
        /// each view model creates its own instance.
        /// </summary>
        private ICodeBllService codeBllService = new CodeBllService();
        /// <summary>
        /// Backs Purposenabled; FnMkTnDrcCdChange and OnAuthenticitySkipPara set it to true only
        /// when the direction is "01".
        /// </summary>
        private bool purposenabled = true;
        /// <summary>
        /// Public field behind ItemCategory; SetAbstract reads this field directly, and ClearPageEx
        /// and UnitTypeChange put it back to "01".
        /// </summary>
        public  string itemCategory = "01";

        private string transactionCode;
        private string instructionsNo;
        private string statisticalCode;
        private string statcdnmdsc;
        /// <summary>
        /// Both lists start empty so bindings have a collection; later code replaces them with new
        /// instances instead of clearing them.
        /// </summary>
        private ObservableCollection<string> statisticalCodeDataSource = new ObservableCollection<String>();
        private ObservableCollection<string> corporateNameDataSource = new ObservableCollection<String>();
        private string corporateName;
        /// <summary>
        /// Stays null until ViewLoaded runs InitPurPoseInfo.
        /// </summary>
        private ObservableCollection<Param> purposeDataSource;
        private string purpose;
        private string purposeDesc;
        private string detailedUse;
        private string remarks;
        /// <summary>
        /// Stays null until InitAbstract creates it; SetAbstract calls Clear on it, so SetAbstract
        /// must not run before InitAbstract.
        /// </summary>
        private ObservableCollection<string> abstractDataSource;
        private string abstractcode;
        private bool abstractenabled;
        public string itemCategoryDesc;


        #endregion

        /// <summary>
        /// Bound to the enabled state of the purpose inputs.
        /// </summary>
        public bool Purposenabled
        {
            get { return purposenabled; }
            set { Set(() => Purposenabled, ref purposenabled, value); }
        }

        #region --页面绑定的值 --
        public string ItemCategory
        {
            get
            {
                return itemCategory;
            }
            set
            {
                // An empty string is ignored and an unchanged value raises nothing, so setting ""
                // keeps the current category; null is not empty and does replace it.
                if (value != string.Empty && ItemCategory != value)
                {
                    Set(() => ItemCategory, ref itemCategory, value);
                }
            }
        }
        /// <summary>
        /// Computed on each read from the parameter table under source id 132437; it is read by
        /// CreateDocumentInfo for the confirmation snapshot.
        /// </summary>
        public string ItemCategoryDesc
        {
            get
            {
                string result = string.Empty;
                // With no category the description is an empty string, not null.
                if (!string.IsNullOrEmpty(ItemCategory))
                {
                    result = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("132437", this.ItemCategory);
                }
                return result;
            }
        }

        /// <summary>
        /// 交易编码
        /// </summary>
        public string TransactionCode
        {
            get
            {
                return this.transactionCode;
            }
            set
            {
                Set(() => TransactionCode, ref transactionCode, value);
            }
        }

        /// <summary>
        /// 业务编号
        /// </summary>
        public string InstructionsNo
        {
            get
            {
                return this.instructionsNo;
            }
            set
            {
                Set(() => InstructionsNo, ref instructionsNo, value);
            }
        }

        /// <summary>
        /// 统计代码数据源
        /// </summary>
        public ObservableCollection<string> StatisticalCodeDataSource
        {
            get
            {
                return this.statisticalCodeDataSource;
            }
            set
            {
                Set(() => StatisticalCodeDataSource, ref statisticalCodeDataSource, value);
            }
        }
        /// <summary>
        /// 统计代码
        /// </summary>
        public string StatisticalCode
        {
            get
            {
                return this.statisticalCode;
            }
            set
            {
                Set(() => StatisticalCode, ref statisticalCode, value);
            }
        }

        /// <summary>
        /// 交易统计代码子体
        /// </summary>
        public string StatCdNmDsc
        {
            get
            {
                return this.statcdnmdsc;
            }
            set
            {
                Set(() => StatCdNmDsc, ref statcdnmdsc, value);
            }
        }


        /// <summary>
        /// 结算企业名称数据源
        /// </summary>
        public ObservableCollection<string> CorporateNameDataSource
        {
            get
            {
                return this.corporateNameDataSource;
            }
            set
            {
                Set(() => CorporateNameDataSource, ref corporateNameDataSource, value);
            }
        }

        /// <summary>
        /// 结算企业名称
        /// </summary>
        public string CorporateName
        {
            get
            {
                return this.corporateName;
            }
            set
            {
                Set(() => CorporateName, ref corporateName, value);
            }
        }

        /// <summary>
        /// 购汇/结汇用途数据源
        /// </summary>
        public ObservableCollection<Param> PurposeDataSource
        {
            get
            {
                return this.purposeDataSource;
            }
            set
            {
                Set(() => PurposeDataSource, ref purposeDataSource, value);
            }
        }

        /// <summary>
        /// 购汇/结汇用途
        /// </summary>
        public string Purpose
        {
            get
            {
                return this.purpose;
            }
            set
            {
                // Unlike the other setters this one assigns and raises the change even when the
                // value is the same.
                this.purpose = value;
                RaisePropertyChanged(()=>this.Purpose);
                // The description is refreshed only for a non-empty purpose; setting "" leaves
                // PurposeDesc at its previous text.
                if (!string.IsNullOrEmpty(this.Purpose))
                {
                    var purposedesc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("123243", this.Purpose);
                    // If the table under 123243 has no name for the code, the raw code is shown,
                    // so Purpose "005" without an entry gives PurposeDesc "005".
                    if (string.IsNullOrEmpty(purposedesc))
                    {
                        purposedesc = this.Purpose;
                    }
                    this.PurposeDesc = purposedesc;
                }
            }
        }
        /// <summary>
        /// 购汇/结汇用途
        /// </summary>
        public string PurposeDesc
        {
            get
            {
                return this.purposeDesc;
            }
            set
            {
                Set(() => PurposeDesc, ref purposeDesc, value);
            }
        }
        /// <summary>
        /// 购汇/结汇详细用途
        /// </summary>
        public string DetailedUse
        {
            get
            {
                return this.detailedUse;
            }
            set
            {
                Set(() => DetailedUse, ref detailedUse, value);
            }
        }

        /// <summary>
        /// 指令备注
        /// </summary>
        public string Remarks
        {
            get
            {
                return this.remarks;
            }
            set
            {
                Set(() => Remarks, ref remarks, value);
            }
        }

        /// <summary>
        /// 摘要数据源
        /// </summary>
        public ObservableCollection<string> AbstractDataSource
        {
            get
            {
                return this.abstractDataSource;
            }
            set
            {
                Set(() => AbstractDataSource, ref abstractDataSource, value);
            }
        }

        /// <summary>
        /// 摘要
        /// </summary>
        public string Abstract
        {
            get
            {
                return this.abstractcode;
            }
            set
            {
                Set(() => Abstract, ref abstractcode, value);
            }
        }
        /// <summary>
        /// True only in the branch of SetAbstract that offers several abstract choices; the two
        /// single-choice branches set it to false.
        /// </summary>
        public bool Abstractenabled
        {
            get { return abstractenabled; }
            set { Set(() => Abstractenabled, ref abstractenabled, value); }
        }

        /// <summary>
        /// Looked up on each read under source id 114551 from the base property FnMkTnDrcCd; empty
        /// when no direction is set.
        /// </summary>
        public string FnMkTnDrcCdDesc
        {
            get
            {
                string result = string.Empty;

                if (!string.IsNullOrEmpty(this.FnMkTnDrcCd))
                {
                    result = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("114551", this.FnMkTnDrcCd);
                }
                return result;
            }
        }



        #endregion

        #region 页面命令
        private ICommand openTemplateCommand;
        private ICommand openSaveTemplateCommand;
        public ICommand OpenTemplateCommand
        {
            // Each command is created on first read and the same instance is returned afterwards,
            // so bindings keep one command object.
            get { return openTemplateCommand ?? (openTemplateCommand = new RelayCommand(OnOpenTemplate)); }
        }

        public ICommand OpenSaveTemplateCommand
        {
            get { return openSaveTemplateCommand ?? (openSaveTemplateCommand = new RelayCommand(OnOpenSaveTemplate)); }
        }
       
        private ICommand submissionCommand;
        /// <summary>
        /// 提交的command
        /// </summary>
        public ICommand SubmissionCommand
        {
            get
            {
                return submissionCommand ?? (submissionCommand = new RelayCommand(OnSubmission));
            }
        }

        private ICommand odrTypeChangeCommand;
        /// <summary>
        /// 订单类型联动的command
        /// </summary>
        public ICommand OdrTypeChangeCommand
        {
            get
            {
                return odrTypeChangeCommand ?? (odrTypeChangeCommand = new RelayCommand(OnOdrTypeChange));
            }
        }

        private ICommand trancodeCommand;
        /// <summary>
        /// 交易编码command
        /// </summary>
        public ICommand TranCodeCommand
        {
            get
            {
                return trancodeCommand ?? (trancodeCommand = new RelayCommand(OnTranCode));
            }
        }

        private ICommand authenticityQueryCommand;
        /// <summary>
        /// 智能鉴权查询command
        /// </summary>
        public ICommand AuthenticityQueryCommand
        {
            get
            {
                return authenticityQueryCommand ?? (authenticityQueryCommand = new RelayCommand(OnAuthenticityQuery));
            }
        }
        #endregion

        #region  --弹框触发事件--

        //交易编码的触发方法
        private void OnTranCode()
        {
            // Opens the transaction-code dialog, seeded with the current direction and item
            // category, and applies its results only when the dialog returns true.
            var casefilewindow = new TranCodeWindow();
            TranCodeViewModel tranCodeEx
                = new TranCodeViewModel(this.FnMkTnDrcCd, this.ItemCategory);
            casefilewindow.DataContext = tranCodeEx;
            // ShowDialog returns a nullable bool; a closed window gives false or null, and both
            // leave the page unchanged.
            var result = casefilewindow.ShowDialog();
            if (result.HasValue && result.Value)
            {
                // The list is rebuilt from the dialog entries as "code-description", or the code
                // alone when the description is null. Entries flagged DfaltInd "1" or "2" become
                // the selection. With more than one entry the selection is cleared again so the
                // user must choose. With one unflagged entry, the earlier CorporateName stays.
                // Example: entries "A-x" flagged "1" and "B" give CorporateName "".
                this.CorporateNameDataSource = new ObservableCollection<string>();
                //设置绑定返回的统计代码子体
                 if (tranCodeEx.StatCdNmList != null) {
                    foreach (STATCDNMSBDYCHARCD stat in tranCodeEx.StatCdNmList) {
                        string query = stat.StatCdNmSBdyCharCd;
                        query += ((stat.StatCdNmDsc != null) ? "-" + stat.StatCdNmDsc : "");
                        CorporateNameDataSource.Add(query);
                        if (stat.DfaltInd == "1" || stat.DfaltInd == "2") {
                            CorporateName = query;
                        }
                    }
                    if (CorporateNameDataSource.Count > 1) {
                        CorporateName = "";
                    }
                }

                //默认交易编码
                if (tranCodeEx.TranctionCode != "")
                    this.TransactionCode = tranCodeEx.TranctionCode;

            }
        }
        #endregion

        #region --底层方法--

        #region 页面命令执行
        /// <summary>
        /// 订单类型变化
        /// </summary>
        private void OnOdrTypeChange()
        {
        }

        /// <summary>
        /// 确认预约单据
        /// </summary>
        public void OnSubmission()
        {
            // The && chain short-circuits, so newRiskRuleSet and PriceValidationRule from the base
            // run only when the earlier set passes.
            if (Validate(this.SubmissionRule)
                && Validate(this.newRiskRuleSet)
                && Validate(this.PriceValidationRule))
            {
                // The base checks run in this order, and the first one returning false ends the
                // submission.
                if (!CheckCurrencyAccount())
                {
                    return;
                }
                if (!CheckFronze())
                {
                    return;
                }
                if (!CheckCutoffTime())
                {
                    return;
                }
                if (!CheckCapitalTradingQuota())
                {
                    return;
                }
                //如果为速战速决交易，则请求实时汇率
                if (this.UnitType == "01")
                {
                    // For unit type "01" a real-time rate is requested from the base before the
                    // request is built.
                    this.RequestA0551E656(this.FnMkTnDrcCd, this.ItemCategory);
                }
                //如果为锁价交易,则判断是否为工作日9：00_19：00
                else if (this.UnitType == "06")
                {
                    // Only the hour of TimeUtil's current time is compared: 8:59 and 19:00 are
                    // rejected, 9:00 through 18:59 pass.
                    var currenttime = TimeUtil.GetCurrentTime();
                    var hour = currenttime.Hour;
                    if (hour < 9 || hour >= 19)
                    {
                        ConfirmMessageBox.Show("锁价交易时间为工作日9：00至19：00，请在该时间段内发起交易！");
                        return;
                    }
                }
                // StatCdNmDsc is the code part of StatisticalCode (text before its first "-")
                // joined to the code part of CorporateName. StatisticalCode must contain "-", or
                // IndexOf returns -1 and Substring throws; a CorporateName without "-" is used
                // whole. CorporateName is dereferenced without a
                // null check, so the validation rules above must already have rejected an empty
                // value.
                this.StatCdNmDsc = this.StatisticalCode?.Substring(0, this.StatisticalCode.IndexOf("-"))
                                       + this.CorporateName.Split('-')[0];



                // CreateA0551EA10 returns null for unit types "01" and "10" when the dollar
                // conversion fails or SingleQuota is empty; then no window opens and nothing is
                // shown.
                var requestModel = this.CreateA0551EA10();
                var docinfo = this.CreateDocumentInfo();
                if (requestModel != null && docinfo != null)
                {
                    // This method sends nothing itself; it passes the request and the snapshot to
                    // BasDocumentConfrimViewModel and reacts only to the window's result.
                    var confirmwindow = new SettlementExchangeConfrimWindow();
                    var model = new BasDocumentConfrimViewModel(requestModel, docinfo);
                    confirmwindow.DataContext = model;
                    var result = confirmwindow.ShowDialog();
                    if (result.HasValue && result.Value)
                    {
                        // After a confirmed order the page is cleared and moved back to the
                        // USD/CNY pair.
                        this.ClearPageEx();
                        if (this.CurrencyPair != "USD/CNY")
                        {
                            this.CurrencyPair = "USD/CNY";
                        }
                        // Called explicitly so accounts and the maximum settlement date are
                        // reloaded even when the pair was already USD/CNY.
                        this.CurrencyPairChange();
                        // Setting NotQuickSkip to true makes later RefreshAccount calls clear both
                        // balances and stops CreateA0551EA10 from attaching the quick lock-price
                        // id.
                        this.NotQuickSkip = true;
                        this.BaseQuickTradeSubmissonEvnet();
                    }
                    
                }

            }
        }
        #endregion

        #region 页面命令的方法
        /// <summary>
        /// 设置预约单据的校验规则
        /// </summary>
        protected  override void SetValidtionRule()
        {
            // Base rules are registered first; this override then adds two named sets. Each When
            // lambda describes the invalid case that its message belongs to.
            base.SetValidtionRule();
            RuleSet(this.SubmissionRule, () =>
            {
                //止盈 买入卖出
                RuleFor(() => this.StopEarningsPice).When(() =>
                {
                    // Order type "02" needs both stop prices, "05" needs only the take-profit
                    // price and "06" needs only the stop-loss price.
                    return this.PdOrdTpCd == "02" && this.StopEarningsPice == null;
                }).WithMessge("止盈不能为空");

                RuleFor(() => this.StopLossPice).When(() =>
                {
                    return this.PdOrdTpCd == "02" && this.StopLossPice == null;
                }).WithMessge("止损不能为空");

                RuleFor(() => this.StopEarningsPice).When(() =>
                {
                    return this.PdOrdTpCd == "05" && this.StopEarningsPice == null;
                }).WithMessge("止盈不能为空");

                RuleFor(() => this.StopLossPice).When(() =>
                {
                    return this.PdOrdTpCd == "06" && this.StopLossPice == null;
                }).WithMessge("止损不能为空");

                //结汇用途判断
                RuleFor(() => this.Purpose).When(() =>
                {
                    // A purpose is required only for direction "01"; FnMkTnDrcCdChange disables
                    // and clears it for other directions.
                    return this.FnMkTnDrcCd == "01" && string.IsNullOrWhiteSpace(this.Purpose);
                }).WithMessge("结汇用途不能为空");

                //余额不足买入卖出
                RuleFor(() => this.InsufficientBalance).When(() =>
                {
                    // The insufficient-balance handling is required only for unit type "10" with
                    // deadline code "39".
                    return this.UnitType == "10" && this.DstlTxnDdlnCd == "39" && string.IsNullOrWhiteSpace(this.InsufficientBalance);
                }).WithMessge("余额不足不能为空");


                //订单类型买入卖出
                RuleFor(() => this.PdOrdTpCd).When(() =>
                {
                    // Order type and cutoff time are required only for unit type "10".
                    return this.UnitType == "10" && string.IsNullOrWhiteSpace(this.PdOrdTpCd);
                }).WithMessge("订单类型不能为空");

                //截止日期买入卖出
                RuleFor(() => this.CutoffTime).When(() =>
                {
                    return this.UnitType == "10" && this.CutoffTime == null;
                }).WithMessge("截止时间不能为空");

                //期望价格锁价
                RuleFor(() => this.IntentionalPrice).When(() =>
                {
                    // An intended price is required only for unit type "06".
                    return this.UnitType == "06" && this.IntentionalPrice == null;
                }).WithMessge("意向价格不能为空");

                //交割日期最晚期限锁定
                RuleFor(() => this.SetlDt).When(() =>
                {
                    // A settlement date is required for unit types "01" and "06", the same two
                    // types for which CreateA0551EA10 fills SetlDt.
                    return (this.UnitType == "01" || this.UnitType == "06") && this.SetlDt == null;
                }).WithMessge("交割日期不能为空");

                // Purposes "005", "006" and "099" require a detailed use; the list is captured by
                // the lambda below.
                var purposelist = new List<string>() { "005", "006", "099" };

                RuleFor(() => this.DetailedUse).When(() =>
                {
                    return purposelist.Contains(this.Purpose) && string.IsNullOrWhiteSpace(this.DetailedUse);
                }).WithMessge("结汇详细用途不能为空");

                // The following fields are required in every case, whatever the unit type or
                // direction.
                RuleFor(() => this.ItemCategory).When(() =>
                {
                    return string.IsNullOrWhiteSpace(this.ItemCategory);
                }).WithMessge("项目类别不能为空");


                RuleFor(() => this.CurrencyPair).When(() =>
                {
                    return string.IsNullOrWhiteSpace(this.CurrencyPair);
                }).WithMessge("货币对不能为空");

                RuleFor(() => this.CurrencyAccount1).When(() =>
                {
                    return string.IsNullOrWhiteSpace(this.CurrencyAccount1);
                }).WithMessge("外币账号不能为空");


                RuleFor(() => this.CurrencyAccount2).When(() =>
                {
                    return string.IsNullOrWhiteSpace(this.CurrencyAccount2);
                }).WithMessge("人民币账号不能为空");

                RuleFor(() => this.DstlTxnDdlnCd).When(() =>
                {
                    return string.IsNullOrWhiteSpace(this.DstlTxnDdlnCd);
                }).WithMessge("交易期限不能为空");
                RuleFor(() => this.TransactionCode).When(() =>
                {
                    return string.IsNullOrWhiteSpace(this.TransactionCode);
                }).WithMessge("交易编码不能为空");
                RuleFor(() => this.StatisticalCode).When(() =>
                {
                    return string.IsNullOrWhiteSpace(this.StatisticalCode);
                }).WithMessge("统计代码不能为空");
                RuleFor(() => this.CorporateName).When(() =>
                {
                    return string.IsNullOrWhiteSpace(this.CorporateName);
                }).WithMessge("统计代码子体不能为空");


                // Risk exposure and qualified pledge are required unless the deadline code is
                // "39".
                RuleFor(() => this.RiskExposure).When(() =>
                {
                    return this.DstlTxnDdlnCd != "39" && string.IsNullOrWhiteSpace(this.RiskExposure);
                }).WithMessge("风险敞口不能为空");

                RuleFor(() => this.QualifiedPledge).When(() =>
                {
                    return this.DstlTxnDdlnCd != "39" && string.IsNullOrWhiteSpace(this.QualifiedPledge);
                }).WithMessge("合格质押品不能为空");

                // The margin account and frozen amount are required only when the deadline code is
                // not "39" and Bondenabled is true.
                RuleFor(() => this.MarginAccount).When(() =>
                {
                    return this.DstlTxnDdlnCd != "39" && this.Bondenabled && string.IsNullOrWhiteSpace(this.MarginAccount);
                }).WithMessge("保证金账号不能为空");

                RuleFor(() => this.Frozen).When(() =>
                {
                    return this.DstlTxnDdlnCd != "39" && this.Bondenabled && (this.Frozen == null);
                }).WithMessge("需冻结金额不能为空");

            });

            // The template rules check only the identifying fields that OnOpenSaveTemplate stores;
            // amounts, accounts and prices are not checked.
            RuleSet(this.newSaveRule, () =>
            {
                RuleFor(() => UnitType).When(() =>
                {
                    return string.IsNullOrWhiteSpace(UnitType);
                }).WithMessge("制单类型不能为空");


                RuleFor(() => ItemCategory).When(() =>
                {
                    return string.IsNullOrWhiteSpace(ItemCategory);
                }).WithMessge("项目类别不能为空");

                RuleFor(() => this.CurrencyPair).When(() =>
                {
                    return string.IsNullOrWhiteSpace(this.CurrencyPair);
                }).WithMessge("货币对不能为空");


                RuleFor(() => this.TransactionCode).When(() =>
                {
                    return string.IsNullOrWhiteSpace(this.TransactionCode);
                }).WithMessge("交易编码不能为空");
                RuleFor(() => this.StatisticalCode).When(() =>
                {
                    return string.IsNullOrWhiteSpace(this.StatisticalCode);
                }).WithMessge("统计代码不能为空");
                RuleFor(() => this.CorporateName).When(() =>
                {
                    return string.IsNullOrWhiteSpace(this.CorporateName);
                }).WithMessge("统计代码子体不能为空");
            });
        }



        /// <summary>
        /// 创建结售汇交易请求实体
        /// </summary>
        /// <returns></returns>
        private Allemex.Communication.VO.P8.A0551EA10.RequestA0551EA10 CreateA0551EA10()
        {
            // Builds the order request from page state. SmyCd takes the text before the first "-"
            // of Abstract, so "0178-结汇" gives "0178". EdDtTm is the cutoff date as yyyyMMdd
            // followed by Hour, Minute and "00", so Hour "15" and Minute "30" add "153000". It is
            // "" when there is no cutoff.
            var result = new Allemex.Communication.VO.P8.A0551EA10.RequestA0551EA10();
            result.CstID = this.CstID;
            // The institution name comes from the current company in Environments.
            result.IPNm = Allemex.Common.Env.Environments.Instance.CurCompany.CompanyNm;

            result.FrCltFxTnPDTpCd = this.FrCltFxTnPDTpCd;
            result.FnMktBsnTpCd = this.FnMkTnDrcCd;
            result.CcyPairEngShtNm = this.CurrencyPair;
            // True when the pair text begins with "CNY"; it decides which side's currency code
            // goes with the amount in the dollar conversion further down.
            var isnczflag = !string.IsNullOrWhiteSpace(this.CurrencyPair)
                   && this.CurrencyPair.StartsWith("CNY");
            if (!string.IsNullOrEmpty(this.CurrencyPair))
            {
                // First throws when CurrencyPairList has no entry for the pair, so the pair must
                // come from that list.
                var ccypair = this.CurrencyPairList.Where(a => a.CcyPairEngShtNm == this.CurrencyPair).First();
                if (ccypair != null)
                {
                    result.CmdtyCcyCd = ccypair.CmdtyCcyCd;
                    result.ValCcyCd = ccypair.ValCcyCd;
                }
            }

            result.FrCltFxTnDlFndsCharCd = this.ItemCategory;
            result.FXPrcDetrModCd = this.UnitType;
            result.DstlTxnDdlnCd = this.DstlTxnDdlnCd;

            //判断是否为人民币发起交易
            string curbechgccycd = "";
            string curbechgccyamt = "";
            // Only one amount side is sent. A non-empty AccountBalance1 fills the foreign amount;
            // otherwise a non-null AccountBalance2 fills the CNY amount. For a pair not starting
            // with "CNY", the first amount goes with the commodity currency code and the second
            // with the value currency code. For a "CNY..." pair it is the reverse.
            if (!string.IsNullOrEmpty(this.AccountBalance1))
            {
                result.ExgSetlFrnCyAmt = GetAccountBalance1();

                    //需求统计核查用
                    curbechgccycd = isnczflag?result.ValCcyCd:result.CmdtyCcyCd;
                curbechgccyamt = GetAccountBalance1();

            }
            else if (this.AccountBalance2 != null)
            {
                result.ExgSetlCNYAmt = GetAccountBalance2();

                //需求统计核查用
                curbechgccycd = isnczflag?result.CmdtyCcyCd:result.ValCcyCd;
                curbechgccyamt = GetAccountBalance2();
            }
            //交易币种账号
            result.ExgSetlFrnCyAccNo = this.CurrencyAccount1;
            // Both account numbers are sent whichever amount side was filled.
            result.ExgSetlCNYAccNo = this.CurrencyAccount2;
            //货币币种现汇账户标记
            result.FxBySlDepCshExCd = this.AccGroup1.CshExCd;
            // AccGroup1 and AccGroup2 are dereferenced directly; UnitTypeChange replaces them with
            // empty AccGroup objects so they are not null after a reset.
            result.FxBySlDrwCshExCd = this.AccGroup2.CshExCd;
            //外汇局交易编码
            result.SAFETxnID = this.TransactionCode;
            //业务号
            result.SAFEBtchPtsIDDsc = this.InstructionsNo;
            //外汇局交结汇用途
            result.SAFEExStUseCd = this.Purpose;
            //外汇局交结汇详细用途
            result.ExStDtlUseDsc = this.DetailedUse;
            //备注
            result.Rmrk = this.Remarks;
            //大额指令标识
            result.EBnkgBigAmtTxnInd = "";
            //账务摘要代码
            result.SmyCd = this.Abstract?.Substring(0, this.Abstract.IndexOf("-"));
            //交易统计代码子体
            result.StatCdNmDsc = this.StatisticalCode?.Substring(0, this.StatisticalCode.IndexOf("-"))
                                       + this.CorporateName.Split('-')[0];
            //订单类型
            result.PdOrdTpCd = this.PdOrdTpCd;
            //止盈委托价
            result.EntrstPrc = ForeignHelper.ForeignHelper.Instance.GetDoubletoString(this.StopEarningsPice);
            //止损委托价
            result.StplsEntrstPrc = ForeignHelper.ForeignHelper.Instance.GetDoubletoString(this.StopLossPice);
            //余额不足的处理标记
            result.BalshrtPcsgTpCd = this.InsufficientBalance;
            //有效期截止时点
            result.EdDtTm = !this.CutoffTime.HasValue ? "" : Convert.ToDateTime(this.CutoffTime).ToString("yyyyMMdd")
                + this.Hour + this.Minute + "00";
            //合格质押品标记
            result.ExecTpInd = this.QualifiedPledge;
            //风险敞口金额
            result.DrvtInlRskEsrAmt = this.GetRiskExposure(false);
            // Both risk fields receive the same GetRiskExposure(false) result.
            result.FnMktOcpLmt = this.GetRiskExposure(false);
            //保证金账号
            result.AccID = this.MarginAccount;
            // AccGroupMargin is dereferenced here without a null check, while the next line uses
            // ?. on it.
            result.CcyCd = this.AccGroupMargin.CcyCd;
            result.MrgnCshExStCd = this.AccGroupMargin.CshExCd;
            // Thousands separators are stripped from the available balance, so "1,234.50" becomes
            // "1234.50".
            result.AvlBal = this.AccGroupMargin?.AvlBal?.Replace(",", "");
            //冻结金额
            result.FnMktFrzAmt = GetFrozen(false);
            result.MblPhNo = this.MoveTelNo;
            result.TxnTrID = Environments.Instance.CurUser.EntpOprId;
            result.AplyEmpeNm = this.UserName;
            result.EMPEIDLANDNM = Environments.Instance.CurUser.EmpeIdLandNm;
            //交割日期
            if (this.UnitType == "01" || this.UnitType == "06")
            {
                if (this.SetlDt.HasValue)
                {
                    // The chosen date is sent as yyyyMMdd; without one, the base value FnMkTnDt is
                    // used.
                    result.SetlDt = Convert.ToDateTime(this.SetlDt).ToString("yyyyMMdd");
                }
                else
                {
                    result.SetlDt = this.FnMkTnDt;
                }
            }
            //获取大额指令
            if (this.UnitType == "01" || this.UnitType == "10")
            {
                // The big-amount flag defaults to "0" for unit types "01" and "10". The traded
                // amount is converted to dollars by the helper, which returns Double.MinValue on
                // failure.
                result.EBnkgBigAmtTxnInd = "0";
                //折算美元
                var value = ForeignHelper.ForeignHelper.Instance.GetDollarAmt(curbechgccycd, curbechgccyamt, "840");
                if (value != Double.MinValue && this.SingleQuota != "")
                {
                    // A converted amount above the single-transaction quota sets "1": 60000
                    // against "50000" gives "1", while exactly 50000 gives "0".
                    result.EBnkgBigAmtTxnInd = value > double.Parse(this.SingleQuota) ? "1" : "0";
                }
                else 
                {
                    // Returning null here makes OnSubmission skip the confirmation window.
                    return null;
                }
            }
            //如果是锁价交易
            else if (this.UnitType == "06")
            {
                // For lock-price orders, the intended price is sent. The quick-entry shortcut id
                // is added only when the page came from the quick path (NotQuickSkip false) and an
                // id exists.
                result.FrCltFxTnCstDstlPrc = ForeignHelper.ForeignHelper.Instance.GetDoubletoString(this.IntentionalPrice);
                //是否为快捷买入卖出
                if (!this.NotQuickSkip && !string.IsNullOrEmpty(this.QuickLockPriceShrctTnArID))
                {
                    result.ShrctTnArID = this.QuickLockPriceShrctTnArID;
                }
            }
            return result;
        }

        /// <summary>
        /// 获取单据确认页面实体
        /// </summary>
        /// <returns></returns>
        private DocumentationInfo CreateDocumentInfo()
        {
            // Snapshot shown by the confirmation window. StatCdNmDsc must already be computed by
            // OnSubmission, and IsQuickSkip is the inverse of NotQuickSkip.
            var doc = new DocumentationInfo()
            {
                FnMkTnTpCd = this.FnMkTnTpCd,
                UnitType = this.UnitType,
                UnitTypeDesc = this.UnitTypeDesc,
                PdOrdTpCd = this.PdOrdTpCd,
                PdOrdTpCdDesc = this.PdOrdTpCdDesc,
                ItemCategory = this.ItemCategory,
                ItemCategoryDesc = this.ItemCategoryDesc,
                CurrencyPair = this.CurrencyPair,
                FnMkTnDrcCd = this.FnMkTnDrcCd,
                FnMkTnDrcCdDesc = this.FnMkTnDrcCdDesc,
                CurrencyAccount1 = this.CurrencyAccount1,
                CurrencyAccount2 = this.CurrencyAccount2,
                AccountBalance1 = this.AccountBalance1,
                AccountBalance2 = this.AccountBalance2,
                FnMktSplLmt = this.FnMktSplLmt,
                AplyAmt = this.AplyAmt,
                StopLossPice = this.StopLossPice.ToNullableDecimal(),
                StopEarningsPice = this.StopEarningsPice.ToNullableDecimal(),
                DstlTxnDdlnCd = this.DstlTxnDdlnCd,
                DstlTxnDdlnCdDesc = this.DstlTxnDdlnCdDesc,
                InsufficientBalance = this.InsufficientBalance,
                InsufficientBalanceDesc = this.InsufficientBalanceDesc,
                CutoffTime = this.CutoffTime,
                CutoffTimeDesc = this.CutoffTimeDesc,
                StatCdNmDsc = this.StatCdNmDsc,
                TransactionCode = this.TransactionCode,
                Purpose = this.Purpose,
                PurposeDesc = this.PurposeDesc,
                DetailedUse = this.DetailedUse,
                InstructionsNo = this.InstructionsNo,
                Abstract = this.Abstract,
                Remarks = this.Remarks,
                IsQuickSkip = !this.NotQuickSkip,
                IntentionalPrice = this.IntentionalPrice.ToNullableDecimal()
            };
            return doc;
        }

        /// <summary>
        /// Runs the base ClearPage, then resets this page's own fields. StatisticalCode and
        /// Abstract are not touched here.
        /// </summary>
        public void ClearPageEx()
        {
            this.ClearPage();
            // If the category is already "01", the ItemCategory setter raises nothing.
            this.ItemCategory = "01";
            this.TransactionCode = "";
            this.InstructionsNo = "";
            this.CorporateName = "";
            this.Purpose = "";
            this.DetailedUse = "";
            this.Remarks = "";
        }
        #endregion

        public void OnOpenSaveTemplate()
        {
            // A template is built only when the template rule set passes.
            if (Validate(newSaveRule))
            {
                var model = new TemplateModel();
                model.UnitType = this.UnitType;
                model.ItemCategory = this.ItemCategory;
                model.CurrencyPair = this.CurrencyPair;
                model.FnMktBsnTpCd = this.FnMkTnDrcCd;
                model.CurrencyAccount1 = this.CurrencyAccount1;
                model.CurrencyAccount2 = this.CurrencyAccount2;
                model.TransactionCode = this.TransactionCode;
                model.StatisticalCode = this.StatisticalCode;
                model.CorporateName = this.CorporateName;
                model.Purpose = this.Purpose;
                model.DetailedUse = this.DetailedUse;
                model.InstructionsNo = this.InstructionsNo;
                model.Remarks = this.Remarks;
                model.Abstract =this.Abstract;
                // The transaction code is stored under both TransactionCode and TranctionCode.
                model.TranctionCode = this.TransactionCode;
                model.FrCltFxTnFndsCharCd = this.FrCltFxTnFndsCharCd;

                // The model is serialized to JSON; a failure yields "", which is what the save
                // dialog then receives.
                var confirmcontent = this.ConvertMsgContent(model);
                var savewindow = new SaveTemplateWindow();
                // The unit type is passed separately so the save dialog can file the template
                // under it.
                var saveViewModel = new SaveTemplateViewModel(this.UnitType, confirmcontent);
                savewindow.DataContext = saveViewModel;
                var result = savewindow.ShowDialog();
            }
        }

        /// <summary>
        /// Serializes a template to JSON; exceptions are logged and turned into an empty string.
        /// </summary>
        private string ConvertMsgContent(TemplateModel model)
        {
            try
            {
                return JsonConvert.SerializeObject(model);
            }
            catch (Exception ex)
            {
                LogHelper.Error("Failed to deserialized edaMsg to entity", ex);
            }
            return "";
        }

        /// <summary>
        /// Reverse of the overload above. It returns null for blank text or for JSON that fails to
        /// deserialize, and the caller checks for null.
        /// </summary>
        private TemplateModel ConvertMsgContent(string eadMsgConetent)
        {
            TemplateModel result = null;
            try
            {
                if (!string.IsNullOrWhiteSpace(eadMsgConetent))
                {
                    result = JsonConvert.DeserializeObject<TemplateModel>(eadMsgConetent);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("Failed to deserialized edaMsg to entity", ex);
            }

            return result;
        }
        /// <summary>
        /// Loads a saved template for the current unit type. The template is applied whenever
        /// TemplateContent is not "", whatever the dialog returned.
        /// </summary>
        public void OnOpenTemplate()
        {
            var model = new TradingTemplateViewModel(this.UnitType);
            var window = new TradingTemplateWindow()
            {
                DataContext = model
            };

            var result = window.ShowDialog();
            if (model.TemplateContent != "")
            {
                var eadMsgConetent = this.ConvertMsgContent(model.TemplateContent);
                if (eadMsgConetent != null)
                {
                    // The page is cleared first so fields absent from the template do not keep old
                    // values.
                    this.ClearPageEx();
                    // Fields are assigned in one batch through SafeLoadOperation; the dependent
                    // refreshes are then run explicitly below.
                    this.SafeLoadOperation(() =>
                    {
                        this.CurrencyPair = eadMsgConetent.CurrencyPair;
                        this.FnMktBsnTpCd = eadMsgConetent.FnMktBsnTpCd;
                        this.FnMkTnDrcCd = eadMsgConetent.FnMktBsnTpCd;
                        this.ItemCategory = eadMsgConetent.ItemCategory;
                        this.FrCltFxTnFndsCharCd = eadMsgConetent.FrCltFxTnFndsCharCd;
                        this.StatisticalCode = eadMsgConetent.StatisticalCode;
                        this.Purpose = eadMsgConetent.Purpose;
                        this.DetailedUse = eadMsgConetent.DetailedUse;
                        this.InstructionsNo = eadMsgConetent.InstructionsNo;
                        this.Remarks = eadMsgConetent.Remarks;
                        this.Abstract = eadMsgConetent.Abstract;
                    });
                    // FnMkTnDrcCdChange clears TransactionCode and CorporateName. For a direction
                    // other than "01", it also clears Purpose and DetailedUse. So the template's
                    // transaction code and corporate name must be assigned after this call.
                    this.FnMkTnDrcCdChange();
                    this.CreateMaxSetlDt();
                    // The accounts are set after FnMkTnDrcCdChange, whose RefreshAccount empties
                    // the account fields.
                    this.CurrencyAccount1 = eadMsgConetent.CurrencyAccount1;
                    this.CurrencyAccount2 = eadMsgConetent.CurrencyAccount2;
                    this.TransactionCode = eadMsgConetent.TransactionCode;
                    // The corporate-name list is requested with the TransactionCode just set, and
                    // the template's CorporateName is selected after the list exists.
                    this.GetCorporateNameDataSource();
                    this.CorporateName = eadMsgConetent.CorporateName;
                }
            }
        }

        /// <summary>
        /// Runs only while the base flag isload is false; purpose options and the abstract list are
        /// set up after the base load.
        /// </summary>
        public override void ViewLoaded()
        {
            if (!isload)
            {
                base.ViewLoaded();
                this.SafeLoadOperation(()=> {
                this.InitPurPoseInfo();  
                this.InitAbstract();
                });
            }
        }
        /// <summary>
        /// Creates the abstract list and fills it for the current direction and category.
        /// </summary>
        private void InitAbstract()
        {
            this.AbstractDataSource = new ObservableCollection<string>();
            this.SetAbstract();
        }
        /// <summary>
        /// Sets the statistical code and its option list together so the bound selection has a
        /// matching list.
        /// </summary>
        public void SetStatisticalCode(string statisticalCode,ObservableCollection<string> statisticalCodeDataSource)
        {
            this.StatisticalCode = statisticalCode;
            this.StatisticalCodeDataSource = statisticalCodeDataSource;
        }
        
        private void InitPurPoseInfo()
        {

            // Uses the same source id as the Purpose setter, so every option has a description for
            // PurposeDesc.
            var list = ParamHandler.Instance.GetParamBySrcEntId("123243");
               this.PurposeDataSource= new ObservableCollection<Param>(list);
         
        }

        private void InitPdOrdTpCdInfo()
        {

            var list = ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyPdOrdTpCd);
               this.PdOrdTpCdList= new ObservableCollection<Param>(list);
         
        }

        private void InitDstlTxnDdlnCdInfo()
        {

            var list = ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyDstlTxnDdlnCd);
               this.DstlTxnDdlnCdList= new ObservableCollection<Param>(list);
         
        }


        #endregion

        #region --构造函数--
        /// <summary>
        /// PageType 2 is the only value for which AuthenticityBtnEnableChange updates the button.
        /// </summary>
        public SettlementExchangeOrderCtrViewModel()
        {
            PageType = 2;
        }
        #endregion

        #region 重载的方法
        /// <summary>
        /// 切换交易方式
        /// </summary>
        protected override void FnMkTnDrcCdChange()
        {
            // Direction "01" enables the purpose inputs; any other direction disables them and
            // clears both purpose fields.
            if (this.FnMkTnDrcCd == "01")
                this.Purposenabled = true;
            else
            {
                this.Purposenabled = false;
                this.Purpose = "";
                this.DetailedUse = "";
            }
            // Every direction change drops the transaction code and the corporate-name choices and
            // rebuilds the abstract list; accounts are reloaded only when a pair is set.
            this.TransactionCode = "";
            this.CorporateNameDataSource = new ObservableCollection<string>();
            this.CorporateName = "";
            this.SetAbstract();
            if (this.CurrencyPair != null)
                this.RefreshAccount();
        }
        /// <summary>
        /// Resets almost every input when the unit type changes. Direction returns to "01", and the
        /// pair, accounts, balances, quota, dates, prices and margin data are emptied.
        /// </summary>
        protected override void UnitTypeChange()
        {
            this.RaisePropertyChanged(() => this.UnitTypeDesc);
            // The deadline code is forced to "39" before the list is rebuilt; for unit types other
            // than "01", "06" and "10" the old list is kept.
            this.DstlTxnDdlnCd = "39";
            if (this.UnitType == "01" || this.UnitType == "06")
            {
                this.DstlTxnDdlnCdList = new ObservableCollection<Param>(ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyDstlTxnDdlnCd));
            }
            else if (this.UnitType == "10")
            {
                // For unit type "10" only the deadline options "39" and "00" are offered.
                this.DstlTxnDdlnCdList = new ObservableCollection<Param>(ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.KeyDstlTxnDdlnCd).Where(a=>a.ParVal=="39"||a.ParVal=="00").ToList());
            }
            // MaxSetlDt is set to DateTime.MinValue.
            this.MaxSetlDt = DateTime.MinValue;

            this.StopEarningsPice = null;
            this.StopLossPice = null;
            this.Bondenabled = false;
            this.Deadlineenabled = false;
            this.EntrstPrcIsEnabled = false;
            this.StplsEntrstPrcIsEnabled = false;

            this.EntrstPrcRedStarVisibility = Visibility.Hidden;
            this.StplsEntrstPrcRedStarVisibility = Visibility.Hidden;
            this.FnMkTnDrcCd = "01";
            this.CurrencyPair = null;
            this.PdOrdTpCd = null;
            this.StopEarningsPice = null;
            this.StopLossPice = null;

            this.CurrencyAccountFstList.Clear();
            this.AccGroup1 = new AccGroup();
            this.CurrencyAccount1 = null;
            this.CurrencyBalance1 = null;

            this.CurrencyAccountSndList.Clear();
            this.AccGroup2 = new AccGroup();
            this.CurrencyAccount2 = null;
            this.AccountBalance1 = null;
            this.AccountBalance2 = null;

            this.SingleQuota = null;
            this.CutoffTime = null;
            this.SetlDt = null;

            this.InsufficientBalance = null;
            this.RiskExposure = null;
            this.RiskExposureCcycd = null;
            this.QualifiedPledge = null;

            this.MarginAccountList.Clear();
            this.AccGroupMargin = new AccGroup();
            this.MarginAccount = null;
            this.Frozen = null;
            this.MarginBalance = null;

            this.IntentionalPrice = null;

            // Same field resets as ClearPageEx, without calling the base ClearPage.
            this.ItemCategory = "01";
            this.TransactionCode = "";
            this.InstructionsNo = "";
            this.CorporateName = "";
            this.Purpose = "";
            this.DetailedUse = "";
            this.Remarks = "";
        }

        /// <summary>
        /// 所在项目变化
        /// </summary>
        protected override void ItemCategoryChange()
        {
            // Same resets as FnMkTnDrcCdChange without the purpose handling; a new category also
            // changes which abstract branch SetAbstract picks.
            this.TransactionCode = "";
            this.CorporateNameDataSource = new ObservableCollection<string>();
            this.CorporateName = "";
            this.SetAbstract();
            if (this.CurrencyPair != null)
            {
                this.RefreshAccount();
            }
        }

        /// <summary>
        /// 货币对发生变化
        /// </summary>
        protected override void CurrencyPairChange()
        {
            // A null pair passes this test, but RefreshAccount then returns at its own guard.
            if (this.CurrencyPair != string.Empty)
            {
                //成交截至时间，到期交割日的联动
                this.CutoffTime = null;
                this.RefreshAccount();
                this.CreateMaxSetlDt();

            }
        }

        /// <summary>
        /// Reloads the account lists and the single-transaction quota for the current pair,
        /// direction and category; it does nothing unless all three are set.
        /// </summary>
        private void RefreshAccount() {
            if (string.IsNullOrEmpty(this.CurrencyPair) || string.IsNullOrEmpty(this.FnMkTnDrcCd) || string.IsNullOrEmpty(this.ItemCategory))
            {
                return;
            }

            //清空原有数据
            this.MarginAccountList.Clear();
            this.CurrencyAccountFstList.Clear();
            this.CurrencyAccountSndList.Clear();
            this.CurrencyAccount1 = string.Empty;
            this.CurrencyBalance1 = string.Empty;
            this.CurrencyAccount2 = string.Empty;
            this.CurrencyBalance2 = string.Empty;
            this.MarginAccount = string.Empty;
            this.MarginBalance = string.Empty;
            this.SingleQuota = string.Empty;
            // Balances are cleared only when NotQuickSkip is true, so amounts carried in from the
            // quick path survive the reload.
            if (this.NotQuickSkip)
            {
                this.AccountBalance1 = string.Empty;
                this.AccountBalance2 = string.Empty;
            }

            // One request serves two lookups: first with the pair's commodity currency, then with
            // its value currency.
            var request = new Allemex.Communication.VO.P8.A0551EA14.RequestA0551EA14
            {
                FXPrcDetrModCd = this.UnitType,
                EnqrInd = this.EnqrInd,
                CstID = this.CstID,
                FnMkTnTpCd = this.FnMkTnTpCd,
                FnMktBsnTpCd = this.FnMkTnDrcCd,
                FrCltFxTnFndsCharCd = this.ItemCategory,
            };
            var cmdtyccycd = string.Empty; ;
            var valccycd = string.Empty;
            if (this.CurrencyPairList == null || this.CurrencyPairList.Count == 0)
            {
                return;
            }
            // The first list entry whose name matches the pair is used.
            var ccypairoupt = this.CurrencyPairList.Where(a => a.CcyPairEngShtNm == this.CurrencyPair).ToList();
            if (ccypairoupt == null || ccypairoupt.Count == 0)
            {
                return;
            }
            var ccypair = ccypairoupt.First();
            cmdtyccycd = ccypair.CmdtyCcyCd;
            valccycd = ccypair.ValCcyCd;
            request.CcyCd = cmdtyccycd;
            Allemex.Communication.VO.P8.A0551EA14.ResponseA0551EA14 response = new Allemex.Communication.VO.P8.A0551EA14.ResponseA0551EA14();
            // On a service exception the error is shown and the method returns. The lists and
            // SingleQuota stay empty, so CreateA0551EA10 later returns null for unit types "01"
            // and "10".
            try
            {
                //调用交易字段查询平台接口
                response = service.LoadA0551EA14(request);
            }
            catch (Exception ex)
            {
                Allemex.Core.Ex.ExManager.ProcessException(ex, "A0551EA14", new ExceptonMessageWindow());
                return;
            }
            if (response != null)
            {
                if (response.AccGroup != null && response.AccGroup.Count > 0)
                {
                    // Service accounts go to the second list when the commodity code is "156",
                    // otherwise to the first.
                    if (cmdtyccycd == "156")
                    {
                        this.CurrencyAccountSndList = new ObservableCollection<AccGroup>(ForeignHelper.ForeignHelper.Instance.SetlAccGroupListtoAccGroupList(response.AccGroup));
                    }
                    else
                    {
                        this.CurrencyAccountFstList = new ObservableCollection<AccGroup>(ForeignHelper.ForeignHelper.Instance.SetlAccGroupListtoAccGroupList(response.AccGroup));
                    }

                }

                //上限
                if (response.PdGroup != null && response.PdGroup.Count > 0
                    && response.PdGroup.Where(a => a.FnMkTnTpCd == this.FnMkTnTpCd && a.ExRtDetrModDsc != "06").Count() > 0)
                {
                    // The quota comes from the first product entry that matches FnMkTnTpCd and
                    // whose ExRtDetrModDsc is not "06".
                    this.SingleQuota = response.PdGroup.Where(a => a.FnMkTnTpCd == this.FnMkTnTpCd && a.ExRtDetrModDsc != "06").First().PerTxnQot;
                }
            }

            request.CcyCd = valccycd;
            // The value-currency lookup fills the other side. With a non-"156" commodity and a
            // "156" value currency, the service fills the first list and the helper fills the
            // second.
            if (valccycd != "156")
            {
                this.CurrencyAccountFstList = ForeignHelper.ForeignHelper.Instance.LoadAccNoList(request);
            }
            else
            {
                this.CurrencyAccountSndList = ForeignHelper.ForeignHelper.Instance.LoadAccNoList(request);
            }

            var sourceList = new List<AccGroup>();
            sourceList.AddRange(CurrencyAccountFstList.ToList());
            sourceList.AddRange(CurrencyAccountSndList.ToList());
            // Margin accounts are the first-list accounts followed by the second-list accounts.
            this.MarginAccountList = new ObservableCollection<AccGroup>(sourceList);


        }

        /// <summary>
        /// Rebuilds the abstract options. Direction "02" gets one fixed, locked entry. Direction
        /// "01" with category "01" gets one locked entry. Direction "01" with category "02" gets
        /// three entries, unlocked, with the first selected. Any other combination leaves the list
        /// empty and keeps the previous Abstract and Abstractenabled.
        /// </summary>
        private void SetAbstract() {
            // Clear empties the existing collection in place, so bindings keep the same instance.
            this.AbstractDataSource.Clear();
            if (this.FnMkTnDrcCd == "02") //售汇摘要
            {
                this.Abstractenabled = false;
                this.AbstractDataSource.Add("0179-售汇");
                this.Abstract = "0179-售汇";
            }
            else if (this.FnMkTnDrcCd == "01" && this.itemCategory == "01")//非贸结汇摘要
            {
                this.Abstractenabled = false;
                this.AbstractDataSource.Add("0178-结汇");
                this.Abstract = "0178-结汇";
            }
            else if (this.FnMkTnDrcCd == "01" && this.itemCategory == "02")//资本结汇摘要
            {
                // Only this branch lets the user choose, and CreateA0551EA10 sends its code part,
                // for example "0472".
                this.Abstractenabled = true;
                this.AbstractDataSource.Add("0472-结汇用于流动资金");
                this.AbstractDataSource.Add("0473-结汇用于工程款");
                this.AbstractDataSource.Add("0474-结汇归还贷款");
                this.Abstract = "0472-结汇用于流动资金";
            }
        }


        #endregion
        #region ---智能鉴权查询部分---


        /// <summary>
        /// 根据交易编码查询结算企业名称
        /// </summary>
        private void GetCorporateNameDataSource()
        {
            // Requests the statistical sub-code entries for the current direction, category and
            // transaction code, so TransactionCode must be set before calling.
            var request = new Allemex.Communication.VO.P8.A0551E666.RequestA0551E666();
            request.FnMktBsnTpCd = this.FnMkTnDrcCd;
            request.FrCltFxTnFndsCharCd = this.ItemCategory;
            request.SAFETxnID = this.TransactionCode;
            request.MnpltInd = "1";

            // The list is replaced before the call, so a failed or empty response leaves no
            // choices.
            this.CorporateNameDataSource = new ObservableCollection<string>();
            List<STATCDNMSBDYCHARCD> list = new List<STATCDNMSBDYCHARCD>();
            try
            {
                list = codeBllService.LoadA0551E666(request);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "A0551E666", true);
                return;
            }

            if (list != null && list.Count() > 0)
            {
                foreach (var item in list)
                {

                    // Same "code-description" format as in OnTranCode, but no entry is preselected
                    // here.
                    var content = item.StatCdNmSBdyCharCd;
                    content += (item.StatCdNmDsc != null ? "-" + item.StatCdNmDsc : "");

                    this.CorporateNameDataSource.Add(content);
                }


            }
        }

        /// <summary>
        /// Fills the page from an authorization record. It follows the template loading order:
        /// clear, batch-assign, run FnMkTnDrcCdChange, then reassign what that call clears.
        /// </summary>
        public void OnAuthenticitySkipPara(FxtnAthLmtMgt skipEntity, string AuthenticityCurrency)
        {
            if (skipEntity != null)
            {
                this.ClearPageEx();
                 // Direction and category are assigned together before FnMkTnDrcCdChange runs on
                 // them.
                 this.SafeLoadOperation(()=> {
                this.CurrencyPair = AuthenticityCurrency;
                this.FnMktBsnTpCd = skipEntity.FnMktBsnTpCd;                
                this.FnMkTnDrcCd = skipEntity.FnMktBsnTpCd;
                this.ItemCategory = skipEntity.FrCltFxTnFndsCharCd;
                this.FrCltFxTnFndsCharCd = skipEntity.FrCltFxTnFndsCharCd;
                 });
                this.FnMkTnDrcCdChange();
                this.SafeLoadOperation(()=> { 
                this.TransactionCode = skipEntity.SAFETxnID;
                // Selection is by substring, so the first statistical entry containing the
                // record's code wins; with no match the code becomes null.
                this.StatisticalCode = this.StatisticalCodeDataSource.Where(n => n.Contains(skipEntity.StatCdNmSbjCharCd)).FirstOrDefault();
                this.CurrencyAccount1 = skipEntity.FrCltFxTnCcy1AccNo;
                // NotSkipBlance is false only while AccountBalance1 is assigned and is set back to
                // true right after.
                this.NotSkipBlance = false;
                this.AccountBalance1 = skipEntity.FrCltFxTnDocAmt;
                this.NotSkipBlance = true;
                // Null when no first-list account has this ACCID.
                this.AccGroup1 = CurrencyAccountFstList.Where(a => a.ACCID == this.CurrencyAccount1).FirstOrDefault();
                });
                this.AuthenticityBtnEnableChange();

                // Purpose is enabled only for direction "01"; direction "02" also clears purpose
                // and detailed use.
                this.Purposenabled = FnMkTnDrcCd == "01";
                if (this.FnMkTnDrcCd == "02")//如果为贸易售汇
                {
                    this.Purpose = "";
                    this.DetailedUse = "";
                }
                // The corporate names are reloaded with the transaction code from the record, and
                // the first entry containing its sub-code is selected.
                this.GetCorporateNameDataSource();
                this.CorporateName = this.CorporateNameDataSource.Where(n => n.Contains(skipEntity.StatCdNmSBdyCharCd)).FirstOrDefault();



            }
        }
        /// <summary>
        /// Backs AuthenticityBtnEnable, which AuthenticityBtnEnableChange updates.
        /// </summary>
        private bool authenticityBtnEnable;
        public bool AuthenticityBtnEnable
        {
            get
            {
                return authenticityBtnEnable;
            }
            set
            {
                this.Set(() => AuthenticityBtnEnable, ref authenticityBtnEnable, value);
            }
        }
        /// <summary>
        /// Enables the intelligent-query button only on page type 2, when pair, category, direction
        /// and first account are all set. Category "01" with direction "01" is excluded. Example:
        /// category "02" with direction "01" gives true. Other page types leave the value
        /// unchanged.
        /// </summary>
        private void AuthenticityBtnEnableChange()
        {
            if (this.PageType == 2)
            {
                if (!string.IsNullOrEmpty(this.CurrencyPair)
                && !string.IsNullOrEmpty(this.ItemCategory)
                && !string.IsNullOrEmpty(this.FnMkTnDrcCd)
                && !string.IsNullOrEmpty(this.CurrencyAccount1)
                )
                {
                    this.AuthenticityBtnEnable = this.ItemCategory == "01" && this.FnMkTnDrcCd == "01" ? false : true;


                }
                else
                {
                    this.AuthenticityBtnEnable = false;
                }
            }
        }
        protected override void PropertyChangedEx(string propertyName)
        {
            base.PropertyChangedEx(propertyName);
            // The names are compared as strings, so renaming any of these four properties requires
            // updating this check.
            if (propertyName == "ItemCategory" || propertyName == "CurrencyPair" || propertyName == "FnMkTnDrcCd" || propertyName == "CurrencyAccount1")
            {
                this.AuthenticityBtnEnableChange();
            }
        }
        /// <summary>
        /// 智能鉴权查询
        /// </summary>
        private void OnAuthenticityQuery()
        {
            //交易编码 统计代码  企业名称


            var queryEntity = new AuthenticityQuotaEntity();
            // The query needs a pair from CurrencyPairList with both currency codes; otherwise the
            // command does nothing.
            var ccyPair = CurrencyPairList.Where(n => n.CcyPairEngShtNm == this.CurrencyPair).FirstOrDefault();
            if (ccyPair == null || string.IsNullOrEmpty(ccyPair.CmdtyCcyCd) || string.IsNullOrEmpty(ccyPair.ValCcyCd))
            {
                return;
            }

            // The currency sent is whichever side of the pair is not "156".
            queryEntity.CcyCd = ccyPair.CmdtyCcyCd == "156" ? ccyPair.ValCcyCd : ccyPair.CmdtyCcyCd;
            queryEntity.BsnTpVal = this.FnMkTnDrcCd;
            queryEntity.FndsCharCd = this.ItemCategory;
            queryEntity.Ccy1AccNo = this.CurrencyAccount1;

            var casefilewindow = new IntelligentQueryWindow();
            var intelligentQueryViewModel
                = new IntelligentQueryViewModel(queryEntity);
            casefilewindow.DataContext = intelligentQueryViewModel;

            var result = casefilewindow.ShowDialog();
            // The selection is read after the dialog closes and used only when the dialog returned
            // true and an entry was chosen.
            var entity = intelligentQueryViewModel.SelectedAuthenticity;
            if (result.HasValue && result.Value && entity != null)
            {
                // SBdyCharCd.Length characters are removed from SbjCharCd, starting at index 2.
                // For example, "ABCDEF" with a two-character sub-code gives "ABEF". SbjCharCd must
                // be at least two characters longer than SBdyCharCd, or Remove throws.
                string ss = entity.SbjCharCd.Remove(2, entity.SBdyCharCd.Length);
                // The first statistical entry containing the shortened code is selected; with no
                // match the code becomes null.
                this.StatisticalCode = StatisticalCodeDataSource.Where(n => n.Contains(ss)).FirstOrDefault();//将匹配的值设置为统计代码的绑定值

                // Only FrCltFxTnFndsCharCd takes the record's category; ItemCategory is left as it
                // was.
                this.FrCltFxTnFndsCharCd = entity.FndsCharCd;//项目类别
                this.TransactionCode = entity.TxnID;

                // The transaction code is set first because GetCorporateNameDataSource sends it;
                // the sub-code is then matched by substring.
                this.GetCorporateNameDataSource();
                this.CorporateName = CorporateNameDataSource.Where(n => n.Contains(entity.SBdyCharCd)).FirstOrDefault();//将匹配的值设置为统计代码子体的绑定值

            }

        }

        #endregion

    }
}
