/*
 * Shows a template's saved fields in a read-only details window, filling bindable properties from
 * a JSON string. The string passed in is template content, not an ID: TradingTemplateViewModel
 * hands over the TplCntnt it fetched. ViewLoaded runs InitTemplateInfo inside SafeLoadOperation;
 * that method deserializes the string through ConvertMsgContent into a TemplateModel and copies
 * each field, turning UnitType, ItemCategory and FnMktBsnTpCd into display names through
 * ParamHandler. Purpose is kept raw, and PurposeDesc computes its display text on demand, with the
 * Purpose setter keeping the two in step.
 */
using System;
using System.Linq;
using Allemex.Common.UIFrame.View;
using GalaSoft.MvvmLight;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using Velritor.Plugin.Foreign.Model;
using Newtonsoft.Json;
using Allemex.Core.Logger;
using Allemex.Common.StaticData;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// Unlike TemplateDetailViewModel it makes no service call; everything comes from the string it
    /// is given.
    /// </summary>
    public class TemplateDetailsViewModel : BaseViewModel
    {
        /// <summary>
        /// Holds the template's JSON text, not an ID; an empty string skips loading and leaves
        /// every property at its default.
        /// </summary>
        string TxnTplID;
        public TemplateDetailsViewModel(string txnTplID)
        {
            this.TxnTplID = txnTplID;
        }

        private string unitType;
        /// <summary>
        /// 资本或者经常项目
        /// </summary>
        public string UnitType
        {
            get
            {
                return unitType;
            }
            set
            {
                Set(() => UnitType, ref unitType, value);
            }
        }
        public string itemCategory;
        /// <summary>
        /// 交易大类
        /// </summary>
        public string ItemCategory
        {
            get
            {
                return itemCategory;
            }
            set
            {
                Set(() => ItemCategory, ref itemCategory, value);
            }
        }
        string _currencypair;
        /// <summary>
        /// 币种SWIFT属性码
        /// </summary>
        public string CurrencyPair
        {
            get
            {
                return _currencypair;
            }
            set
            {
                Set(() => CurrencyPair, ref _currencypair, value);
            }
        }
        /// <summary>
        /// 业务类型
        /// </summary>
        public string fnMktBsnTpCd = "01";
        /// <summary>
        /// Starts as "01" and is overwritten by InitTemplateInfo with whatever ParamHandler returns
        /// for the stored code, so after loading it holds that lookup result rather than the raw
        /// code.
        /// </summary>
        public string FnMktBsnTpCd
        {
            get
            {
                return fnMktBsnTpCd;
            }
            set
            {
                Set(() => FnMktBsnTpCd, ref fnMktBsnTpCd, value);
            }
        }

        private string currencyAccount1;
        /// <summary>
        /// 币种和账户代码1
        /// </summary>
        public string CurrencyAccount1
        {
            get
            {
                return currencyAccount1;
            }
            set
            {
                Set(() => CurrencyAccount1, ref currencyAccount1, value);
            }
        }

        private string currencyAccount2;
        /// <summary>
        /// 币种和账户代码2
        /// </summary>
        public string CurrencyAccount2
        {
            get
            {
                return currencyAccount2;
            }
            set
            {
                Set(() => CurrencyAccount2, ref currencyAccount2, value);
            }
        }

        private string transactionCode;
        /// <summary>
        /// 交易编码
        /// </summary>
        public string TransactionCode
        {
            get
            {
                return transactionCode;
            }
            set
            {
                Set(() => TransactionCode, ref transactionCode, value);
            }
        }

        private string instructionsNo;
        /// <summary>
        /// 国际收支申报号
        /// </summary>
        public string InstructionsNo
        {
            get
            {
                return instructionsNo;
            }
            set
            {
                Set(() => InstructionsNo, ref instructionsNo, value);
            }
        }

        private string statisticalCode;
        /// <summary>
        /// 统计代码
        /// </summary>
        public string StatisticalCode
        {
            get
            {
                return statisticalCode;
            }
            set
            {
                Set(() => StatisticalCode, ref statisticalCode, value);
            }
        }

        private string purpose;
        /// <summary>
        /// 用途
        /// </summary>
        public string Purpose
        {
            get
            {
                return purpose;
            }
            set
            {
                Set(() => Purpose, ref purpose, value);
                // PurposeDesc has no backing field, so the view only learns that it changed
                // through this extra notification.
                RaisePropertyChanged("PurposeDesc");
            }
        }

        /// <summary>
        /// Resolves Purpose through ParamHandler. An unknown code falls back to the raw Purpose,
        /// e.g. a code "X9" with no entry displays as "X9", and an empty or null Purpose yields an
        /// empty string.
        /// </summary>
        public string PurposeDesc
        {
            get
            {
                string desc = string.Empty;
                if (!string.IsNullOrEmpty(Purpose))
                {
                    desc = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("123243", Purpose);
                    if (string.IsNullOrEmpty(desc))
                    {
                        desc = Purpose;
                    }
                }
                return desc;
            }
        }

        private string detailedUse;
        /// <summary>
        /// 详细用途
        /// </summary>
        public string DetailedUse
        {
            get
            {
                return detailedUse;
            }
            set
            {
                Set(() => DetailedUse, ref detailedUse, value);
            }
        }

        private string remarks;
        /// <summary>
        /// 备注
        /// </summary>
        public string Remarks
        {
            get
            {
                return remarks;
            }
            set
            {
                Set(() => Remarks, ref remarks, value);
            }
        }

        private string abstractcode;
        /// <summary>
        /// 摘要
        /// </summary>
        public string Abstract
        {
            get
            {
                return abstractcode;
            }
            set
            {
                Set(() => Abstract, ref abstractcode, value);
            }
        }

        private ICommand closeCommand;
        public ICommand CloseCommand
        {
            get
            {
                return closeCommand ?? (closeCommand = new RelayCommand(OnCloseAction));
            }
        }
        #region 初始化模板数据
        public override void ViewLoaded()
        {
            base.ViewLoaded();

            SafeLoadOperation(() =>
            {

                InitTemplateInfo();

            });
        }
        private void InitTemplateInfo()
        {
            // A null string passes this check, but ConvertMsgContent then returns null for it, so
            // nothing is copied in that case either.
            if (TxnTplID != "")
            {
                TemplateModel detail = ConvertMsgContent(TxnTplID);
                if (detail != null)
                {
                    // These three are replaced by display names looked up in separate parameter
                    // tables; the remaining fields are copied as stored.
                    UnitType = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyFXPrcDetrModCd, detail.UnitType);
                    ItemCategory = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("132437", detail.ItemCategory);
                    CurrencyPair = detail.CurrencyPair;
                    FnMktBsnTpCd = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("114551", detail.FnMktBsnTpCd);
                    CurrencyAccount1 = detail.CurrencyAccount1;
                    CurrencyAccount2 = detail.CurrencyAccount2;
                    TransactionCode = detail.TransactionCode;
                    StatisticalCode = detail.StatisticalCode;
                    // Only a code containing "-" is rewritten. The part before its first "-" is
                    // kept and the part of CorporateName before its first "-" is appended, e.g.
                    // "A1-x" with "B2-y" becomes "A1B2"; a null CorporateName appends nothing.
                    if (!string.IsNullOrEmpty(StatisticalCode))
                    {
                        if (StatisticalCode.Contains("-"))
                        {
                            // If CorporateName lacks "-", the whole name is used.
                            StatisticalCode = detail.StatisticalCode?.Substring(0, detail.StatisticalCode.IndexOf("-")) + detail.CorporateName?.Split('-')[0];
                        }
                    }
                    // Assigning Purpose also refreshes PurposeDesc through its setter.
                    Purpose = detail.Purpose;
                    DetailedUse = detail.DetailedUse;
                    InstructionsNo = detail.InstructionsNo;
                    Remarks = detail.Remarks;
                    Abstract = detail.Abstract;
                }
            }
        }

        /// <summary>
        /// 把Json串转化成实体
        /// </summary>
        /// <param name="eadMsgConetent"></param>
        /// <returns></returns>
        TemplateModel ConvertMsgContent(string eadMsgConetent)
        {
            // Returns null both for blank input and for JSON that fails to parse. Parse errors are
            // only logged, so the caller cannot tell the two cases apart.
            TemplateModel requestEntity = null;
            try
            {
                if (!string.IsNullOrWhiteSpace(eadMsgConetent))
                {
                    requestEntity = JsonConvert.DeserializeObject<TemplateModel>(eadMsgConetent);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("Failed to deserialized edaMsg to entity", ex);
            }
            return requestEntity;
        }
        #endregion

        /// <summary>
        /// The null check lets the command run without error when no window is attached.
        /// </summary>
        private void OnCloseAction()
        {
            if (this.Window != null)
            {
                Window.Close();
            }

        }
    }
}
