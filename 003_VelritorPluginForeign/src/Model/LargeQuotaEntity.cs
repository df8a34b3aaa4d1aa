/*
 * Holds one quota application row: selection flag, status, application number, currency pair,
 * business and product types, currency accounts and amounts, balances, dates and channel codes.
 * Every stored property raises PropertyChanged through ObservableObject.Set. The Show properties
 * turn codes into labels through ParamHandler lookups and fall back to the raw code when no name
 * is found. The Format properties pass the balances through ForeignHelper. Clone builds an
 * independent copy from the stored values.
 */
using GalaSoft.MvvmLight;
using System;

namespace Velritor.Plugin.Foreign.Model
{
    public class LargeQuotaEntity : ObservableObject,ICloneable
    {
        /// <summary>
        /// Copies all 19 settable properties into a new instance. The Show and Format properties
        /// are computed from these, so they need no copying. All copied values are strings or a
        /// bool, so later edits to either object do not affect the other.
        /// </summary>
        public object Clone()
        {
            //逐个复制属性生成新对象
            return new LargeQuotaEntity
            {
                IsSelected = IsSelected,
                Status = Status,
                ApplicationNumber = ApplicationNumber,
                CurrencyPair = CurrencyPair,
                BusinessType = BusinessType,
                FnMkTnTpCd = FnMkTnTpCd,
                ProductType = ProductType,
                Currency1Direction = Currency1Direction,
                Currency1Account = Currency1Account,
                Currency1Amount = Currency1Amount,
                Currency2Account = Currency2Account,
                Currency2Amount = Currency2Amount,
                RemainingBalance = RemainingBalance,
                ApplicationBalance = ApplicationBalance,
                ApplicationDate = ApplicationDate,
                ExpirationDate = ExpirationDate,
                ProjectType = ProjectType,
                ChnlTpCd = ChnlTpCd,
                FrCltFxTnPDTpCd = FrCltFxTnPDTpCd
            };
        }

        private bool _isselected = false;
        public bool IsSelected
	    {
            get
            {
                return _isselected;
            }
                set
                {
                    Set(() => IsSelected, ref _isselected, value);
                }

	    }

        #region Show
        /// <summary>
        /// Status label from parameter set ParamKeys.KeyFrCltFxTnPcsgStCd.
        /// It is empty when Status is empty. The Show getters raise
        /// no change notification of their own, so the view reads them again only when it rebinds.
        /// </summary>
        public string StatusShow
        {
            get
            {
                string statusdisplay = string.Empty;
                if (!string.IsNullOrEmpty(Status))
                {
                    statusdisplay = Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyFrCltFxTnPcsgStCd, Status);//额度状态
                    if (string.IsNullOrEmpty(statusdisplay))
                    {
                        statusdisplay = Status;
                    }
                }
                return statusdisplay;
            }
        }

        /// <summary>
        /// Looks up parameter set "114551", which is the same literal as ParamKeys.KeyFnMktBsnTpCd.
        /// It returns an empty string for an empty BusinessType and the raw code when the lookup
        /// finds no name.
        /// </summary>
        public string BusinessTypeShow
        {
            get
            {
                string businesstypedisplay = string.Empty;
                if (!string.IsNullOrEmpty(BusinessType))
                {
                    businesstypedisplay = Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("114551", BusinessType);//业务
                    if (string.IsNullOrEmpty(businesstypedisplay))
                    {
                        businesstypedisplay = BusinessType;
                    }
                }
                return businesstypedisplay;
            }
        }

        /// <summary>
        /// The label depends on FnMkTnTpCd. For "00000998" or "00001000", ProductType is looked up
        /// in set "132437". For "00000999" or "00001001", the label is "--". Any other code gives
        /// an empty string.
        /// </summary>
        public string ProductTypeShow
        {
            get
            {
                string producttypedisplay = string.Empty;
                // FnMkTnTpCd must be set before this getter is read, because Equals is called on
                // it directly.
                if (FnMkTnTpCd.Equals("00000998") || FnMkTnTpCd.Equals("00001000"))
                {
                    if (!string.IsNullOrEmpty(ProductType))
                    {
                        // "132437" matches ParamKeys.KeyItemCategory only as a literal; changing
                        // that constant does not change this lookup.
                        producttypedisplay = Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("132437", ProductType);//产品类型
                        if (string.IsNullOrEmpty(producttypedisplay))
                        {
                            producttypedisplay = ProductType;
                        }
                    }
                }
                else if (FnMkTnTpCd.Equals("00000999") || FnMkTnTpCd.Equals("00001001"))
                {
                    producttypedisplay = "--";
                }
                return producttypedisplay;
            }
        }

        /// <summary>
        /// An empty direction gives an empty string. For business type "03", the direction code is
        /// looked up in ParamKeys.KeyFnMkTnDrcCd with a raw-code fallback. Any other business type
        /// shows "--".
        /// </summary>
        public string Ccy1DirectionShow
        {
            get
            {
                string ccy1directiondisplay = string.Empty;
                if (!string.IsNullOrEmpty(Currency1Direction))
                {
                    if (BusinessType == "03")
                    {
                        ccy1directiondisplay = Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyFnMkTnDrcCd, Currency1Direction);
                        if (string.IsNullOrEmpty(ccy1directiondisplay))
                        {
                            ccy1directiondisplay = Currency1Direction;
                        }
                    }
                    else
                    {
                        // Reached for any business type other than "03", including a null
                        // BusinessType.
                        ccy1directiondisplay = "--";
                    }
                }
                return ccy1directiondisplay;
            }
        }
        #endregion

        private string status;
        public string Status
        {
            get
            {
                return status;
            }
            set
            {
                Set(() => Status, ref status, value);
            }
        }
        private string applicationNumber;
        public string ApplicationNumber
        {
            get
            {
                return applicationNumber;
            }
            set
            {
                Set(() => ApplicationNumber, ref applicationNumber, value);
            }
        }
        private string currencyPair;
        public string CurrencyPair
        {
            get
            {
                return currencyPair;
            }
            set
            {
                Set(() => CurrencyPair, ref currencyPair, value);
            }
        }
        private string businessType;
        /// <summary>
        /// 业务类型
        /// </summary>
        public string BusinessType
        {
            get
            {
                return businessType;
            }
            set
            {
                Set(() => BusinessType, ref businessType, value);
            }
        }
        private string fnMkTnTpCd;
        /// <summary>
        /// 市场操作类型
        /// </summary>
        public string FnMkTnTpCd
        {
            get
            {
                return fnMkTnTpCd;
            }
            set
            {
                Set(() => FnMkTnTpCd, ref fnMkTnTpCd, value);
            }
        }
        private string productType;
        public string ProductType
        {
            get
            {
                return productType;
            }
            set
            {
                Set(() => ProductType, ref productType, value);
            }
        }
        private string currency1Direction;
        public string Currency1Direction
        {
            get
            {
                return currency1Direction;
            }
            set
            {
                Set(() => Currency1Direction, ref currency1Direction, value);
            }
        }
        private string currencyAaccount;
        public string Currency1Account
        {
            get
            {
                return currencyAaccount;
            }
            set
            {
                Set(() => Currency1Account, ref currencyAaccount, value);
            }
        }
        private string currency1Amount;
        public string Currency1Amount
        {
            get
            {
                return currency1Amount;
            }
            set
            {
                Set(() => Currency1Amount, ref currency1Amount, value);
            }
        }
        private string currency2Account;
        public string Currency2Account
        {
            get
            {
                return currency2Account;
            }
            set
            {
                Set(() => Currency2Account, ref currency2Account, value);
            }
        }
        private string currency2Amount;
        public string Currency2Amount
        {
            get
            {
                return currency2Amount;
            }
            set
            {
                Set(() => Currency2Amount, ref currency2Amount, value);
            }
        }
        private string remainingBalance;
        public string RemainingBalance
        {
            get
            {
                return remainingBalance;
            }
            set
            {
                Set(() => RemainingBalance, ref remainingBalance, value);
            }
        }
        /// <summary>
        /// Computed from RemainingBalance on each read, with no change notification of its own. A
        /// view sees a new value only when it reads the property again.
        /// </summary>
        public string RemainingBalanceFormat
        {
            get
            {
                return ForeignHelper.ForeignHelper.Instance.QueryBalanceToFormat(RemainingBalance);
            }
        }
        private string applicationBalance;
        public string ApplicationBalance
        {
            get
            {
                return applicationBalance;
            }
            set
            {
                Set(() => ApplicationBalance, ref applicationBalance, value);
            }
        }
        /// <summary>
        /// Like RemainingBalanceFormat, but formats ApplicationBalance.
        /// </summary>
        public string ApplicationBalanceFormat
        {
            get
            {
                return ForeignHelper.ForeignHelper.Instance.QueryBalanceToFormat(ApplicationBalance);
            }
        }
        private string applicationDate;
        public string ApplicationDate
        {
            get
            {
                return applicationDate;
            }
            set
            {
                Set(() => ApplicationDate, ref applicationDate, value);
            }
        }
        private string expirationDate;
        public string ExpirationDate
        {
            get
            {
                return expirationDate;
            }
            set
            {
                Set(() => ExpirationDate, ref expirationDate, value);
            }
        }
        private string projectType;

        public string ProjectType
        {
            get
            {
                return projectType;
            }
            set
            {
                Set(() => ProjectType, ref projectType, value);
            }
        }

        private string chnlTpCd;
        /// <summary>
        /// 渠道类型代码
        /// </summary>
        public string ChnlTpCd
        {
            get { return chnlTpCd; }
            set
            {
                Set(() => ChnlTpCd, ref chnlTpCd, value);
            }
        }
        private string frCltFxTnPDTpCd;
        public string FrCltFxTnPDTpCd
        {
            get
            {
                return frCltFxTnPDTpCd;
            }
            set
            {
                Set(() => FrCltFxTnPDTpCd, ref frCltFxTnPDTpCd, value);
            }
        }

        private string frCltFxTnPDTpCdShow;
        /// <summary>
        /// Computed on each read from set "129562", the same literal as
        /// ParamKeys.KeyFrCltFxTnPDTpCd. An empty code gives an empty string, and a code with no
        /// name found gives the raw code.
        /// </summary>
        public string FrCltFxTnPDTpCdShow
        {
            get
            {
                string showStr = string.Empty;
                if (!string.IsNullOrEmpty(FrCltFxTnPDTpCd))
                {
                    showStr = Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("129562", FrCltFxTnPDTpCd);
                    if (string.IsNullOrEmpty(showStr))
                    {
                        showStr = FrCltFxTnPDTpCd;
                    }
                }
                return showStr;
            }
        }
    }
}
