/*
 * Represents one quick lock-price order row for display and selection in an MVVM view. Each raw
 * value sits in a private field and is written through MvvmLight's Set, which raises
 * PropertyChanged for that property only when the value differs. Read-only companion properties
 * turn codes into display text on every read. Most of them look the code up in ParamHandler's
 * parameter table and fall back to the raw code when the lookup returns nothing. The companions
 * raise no notification of their own, so a view sees new text only when it rereads them. Clone
 * returns a shallow member-wise copy.
 */
using GalaSoft.MvvmLight;

namespace Velritor.Plugin.Foreign.Model
{
    /// <summary>
    /// 快速锁价数据实体
    /// </summary>
    public class QuickLockPriceEntity : ObservableObject, System.ICloneable
    {
        /// <summary>
        /// 是否选中
        /// </summary>
        private bool isSelected;
        /// <summary>
        /// 交易编号
        /// </summary>
        private string quickTradingNo;
        /// <summary>
        /// 订单状态
        /// </summary>
        private string status;
        /// <summary>
        /// 产品类型
        /// </summary>
        private string productType;
        /// <summary>
        ///  币种
        /// </summary>
        private string currencyPair;
        /// <summary>
        /// 交易方向
        /// </summary>
        private string tradingDirection;
        /// <summary>
        /// 报价时间
        /// </summary>
        private string dstlTxnDdlnCd;
        /// <summary>
        /// 交易日期
        /// </summary>
        private string tradingDate;
        /// <summary>
        /// 交割日
        /// </summary>
        private string settlementDay;
        /// <summary>
        /// 交易币种
        /// </summary>
        private string tradingCurrency;
        /// <summary>
        /// 交易金额
        /// </summary>
        private string tradingBalace;
        /// <summary>
        /// 平仓价
        /// </summary>
        private string price;
        /// <summary>
        /// 机构
        /// </summary>
        private string branchName;
        /// <summary>
        /// 额度占用类型
        /// </summary>
        private string quotaOccuPancy;
        /// <summary>
        /// 生效时间
        /// </summary>
        private string nrEndTxnDdlnCd;
        /// <summary>
        /// 失效日期
        /// </summary>
        private string nrEndDlvDt;
        /// <summary>
        /// 交易方式(T+1交割)
        /// </summary>
        private string transactionMode;
        /// <summary>
        /// 交易员名称
        /// </summary>
        private string trdrNm;
        /// <summary>
        /// 对象复制
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone creates a new object of the same runtime type and copies every field
            // as is. The declared fields are strings and a bool, so the copy holds the same
            // values. Fields inherited from the base class are copied in the same shallow way.
            return this.MemberwiseClone();
        }
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }

            set
            {
                Set(() => this.IsSelected, ref isSelected, value);
            }
        }
        /// <summary>
        /// 交易编号
        /// </summary>
        public string QuickTradingNo
        {
            get
            {
                return this.quickTradingNo;
            }

            set
            {
                Set(() => this.QuickTradingNo, ref quickTradingNo, value);
            }
        }

        /// <summary>
        /// 订单状态显示
        /// </summary>
        public string StatusShow
        {
            get
            {
                // This starts from the raw Status, so a null Status yields null and an empty one
                // yields an empty string. The other display properties below start from
                // string.Empty instead.
                string showInfo = Status;
                if (!string.IsNullOrEmpty(this.Status))
                {
                    //订单状态
                    showInfo = Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(
                          ParamKeys.KeyFrCltFxTnPcsgStCd, Status);
                    // A status code that the lookup does not know, giving null or empty, is shown
                    // as the code itself. For example, an unmatched "99" displays as "99".
                    if (string.IsNullOrEmpty(showInfo))
                    {
                        showInfo = Status;
                    }
                }
                return showInfo;
            }
        }

        /// <summary>
        /// 订单状态
        /// </summary>
        public string Status
        {
            get
            {
                return this.status;
            }

            set
            {
                // Only Status is announced here. A view bound to StatusShow keeps its old text
                // until it reads the property again.
                Set(() => this.Status, ref status, value);
            }
        }
        /// <summary>
        /// 产品类型
        /// </summary>
        public string ProductType
        {
            get
            {
                return this.productType;
            }

            set
            {
                Set(() => this.ProductType, ref productType, value);
            }
        }
        /// <summary>
        /// 产品类型 显示
        /// </summary>
        public string ProductTypeShow
        {
            get
            {
                // A null or empty ProductType yields an empty string, and no lookup is made.
                string productTypeShow = string.Empty;
                if (!string.IsNullOrEmpty(this.ProductType))
                {
                    productTypeShow = Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(
                         "109606", ProductType);
                    // The literal 109606 is passed as the lookup key in place of a ParamKeys
                    // constant. An unmatched product code falls back to the raw code.
                    if (string.IsNullOrEmpty(productTypeShow))
                    {
                        productTypeShow = ProductType;
                    }
                }
                return productTypeShow;
            }
        }
        /// <summary>
        /// 币种
        /// </summary>
        public string CurrencyPair
        {
            get
            {
                return this.currencyPair;
            }

            set
            {
                Set(() => this.CurrencyPair, ref currencyPair, value);
            }
        }
        /// <summary>
        /// 交易方向 01买入  02卖出
        /// </summary>
        public string TradingDirection
        {
            get
            {
                return this.tradingDirection;
            }

            set
            {
                // Setting the direction does not announce TradingDirectionShow.
                Set(() => this.TradingDirection, ref tradingDirection, value);
            }
        }
        /// <summary>
        /// 交易方向 显示
        /// </summary>
        public string TradingDirectionShow
        {
            get
            {
                string tradingDirectionShow = string.Empty;
                // This follows the same lookup-then-fallback pattern as StatusShow, keyed by
                // ParamKeys.KeyFnMkTnDrcCd. Unlike StatusShow, a null direction returns an empty
                // string rather than null.
                if (!string.IsNullOrEmpty(this.TradingDirection))
                {

                    //交易方向 01买入  02卖出
                    tradingDirectionShow = Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(
                        ParamKeys.KeyFnMkTnDrcCd, TradingDirection);
                    if (string.IsNullOrEmpty(tradingDirectionShow))
                    {
                        tradingDirectionShow = TradingDirection;
                    }

                }
                return tradingDirectionShow;
            }
        }
        /// <summary>
        /// 注销时间
        /// </summary>
        public string DstlTxnDdlnCd
        {
            get
            {
                return this.dstlTxnDdlnCd;
            }

            set
            {
                Set(() => this.DstlTxnDdlnCd, ref dstlTxnDdlnCd, value);
            }
        }
        /// <summary>
        /// 生效时间 显示
        /// </summary>
        public string DstlTxnDdlnDes
        {
            get
            {
                string dscInfo = string.Empty;
                // This uses the same parameter key as NrEndTxnDdlnCdDes, so both deadline codes
                // are turned into text from one table. A null or empty code gives an empty string.
                if (!string.IsNullOrEmpty(DstlTxnDdlnCd))
                {
                    //报价时间
                    dscInfo = Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(
                        ParamKeys.KeyDstlTxnDdlnCdForward, DstlTxnDdlnCd);
                    if (string.IsNullOrEmpty(dscInfo))
                    {
                        dscInfo = DstlTxnDdlnCd;
                    }
                }
                return dscInfo;
            }
        }
        /// <summary>
        /// 交易日期
        /// </summary>
        public string TradingDate
        {
            get
            {
                return this.tradingDate;
            }

            set
            {
                Set(() => this.TradingDate, ref tradingDate, value);
            }
        }
        /// <summary>
        /// 交割日
        /// </summary>
        public string SettlementDay
        {
            get
            {
                return this.settlementDay;
            }

            set
            {
                Set(() => this.SettlementDay, ref settlementDay, value);
            }
        }
        /// <summary>
        /// 交易币种
        /// </summary>
        public string TradingCurrency
        {
            get
            {
                return this.tradingCurrency;
            }

            set
            {
                Set(() => this.TradingCurrency, ref tradingCurrency, value);
            }
        }
        /// <summary>
        /// 交易币种
        /// </summary>
        public string TradingCurrencyDes
        {
            get
            {
                string des = string.Empty;
                if (!string.IsNullOrEmpty(TradingCurrency))
                {
                    // The currency text comes from PairCache rather than ParamHandler, and there
                    // is no fallback: whatever the cache returns is shown. A null or empty
                    // TradingCurrency skips the cache and returns an empty string.
                    des = Allemex.Common.Cache.PairCache.Instance.GetCcycdInfoCcyEnDesc(TradingCurrency, false);
                }
                return des;
            }
        }
        /// <summary>
        /// 交易金额
        /// </summary>
        public string TradingBalace
        {
            get
            {
                return this.tradingBalace;
            }

            set
            {
                Set(() => this.TradingBalace, ref tradingBalace, value);
            }
        }

        /// <summary>
        /// 交易金额 格式化
        /// </summary>
        public string TradingBalaceFormart
        {
            get
            {
                // No null check happens here; the raw TradingBalace string goes straight to
                // ForeignHelper, which decides the output format.
                return ForeignHelper.ForeignHelper.Instance.QueryBalanceToFormat(TradingBalace);
            }
        }

        /// <summary>
        /// 平仓价
        /// </summary>
        public string Price
        {
            get
            {
                return this.price;
            }

            set
            {
                Set(() => this.Price, ref price, value);
            }
        }
        /// <summary>
        /// 机构
        /// </summary>
        public string BranchName
        {
            get
            {
                return this.branchName;
            }

            set
            {
                Set(() => this.BranchName, ref branchName, value);
            }
        }
        /// <summary>
        /// 机构 显示
        /// </summary>
        public string BranchNameShow
        {
            get
            {
                // Like StatusShow, this starts from the raw value, so a null BranchName stays
                // null.
                string showInfo = BranchName;
                if (!string.IsNullOrEmpty(this.BranchName))
                {
                    //所属机构
                    showInfo = Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(
                        "115355", BranchName);
                    // Branch codes are looked up with the literal key 115355. An unmatched code is
                    // shown as it is.
                    if (string.IsNullOrEmpty(showInfo))
                    {
                        showInfo = BranchName;
                    }
                }
                return showInfo;
            }
        }
        /// <summary>
        /// 额度占用类型
        /// </summary>
        public string QuotaOccuPancy
        {
            get
            {
                return this.quotaOccuPancy;
            }

            set
            {
                Set(() => this.QuotaOccuPancy, ref quotaOccuPancy, value);
            }
        }
        /// <summary>
        /// 额度占用类型 显示
        /// </summary>
        public string QuotaOccuPancyDes
        {
            get
            {
                // Returns fixed text whatever QuotaOccuPancy holds; the stored value plays no part
                // in the display.
                return "授信";
            }
        }
        /// <summary>
        /// 生效时间
        /// </summary>
        public string NrEndTxnDdlnCd
        {
            get
            {
                return this.nrEndTxnDdlnCd;
            }

            set
            {
                Set(() => this.NrEndTxnDdlnCd, ref nrEndTxnDdlnCd, value);
            }
        }
        /// <summary>
        /// Display text for NrEndTxnDdlnCd. It uses the same deadline parameter key as
        /// DstlTxnDdlnDes, returns an empty string for an empty code, and falls back to the raw
        /// code when no text is found.
        /// </summary>
        public string NrEndTxnDdlnCdDes
        {
            get
            {
                string dscInfo = string.Empty;
                if (!string.IsNullOrEmpty(this.NrEndTxnDdlnCd))
                {
                    //报价时间
                    dscInfo = Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(
                        ParamKeys.KeyDstlTxnDdlnCdForward, NrEndTxnDdlnCd);
                    if (string.IsNullOrEmpty(dscInfo))
                    {
                        dscInfo = NrEndTxnDdlnCd;
                    }
                }
                return dscInfo;
            }
        }
        /// <summary>
        /// 失效日期
        /// </summary>
        public string NrEndDlvDt
        {
            get
            {
                return this.nrEndDlvDt;
            }

            set
            {
                Set(() => this.NrEndDlvDt, ref nrEndDlvDt, value);
            }
        }
        /// <summary>
        /// 交易方式(T+1交割) 01:标准 02:T+1
        /// </summary>
        public string TransactionMode
        {
            get
            {
                return this.transactionMode;
            }

            set
            {
                Set(() => this.TransactionMode, ref transactionMode, value);
            }
        }
        /// <summary>
        /// Display text for TransactionMode, taken from the ParamKeys.KeyFxFwdTxnModCd table. An
        /// empty mode gives an empty string, and an unmatched mode gives its raw code. Setting
        /// TransactionMode does not announce this property.
        /// </summary>
        public string TransactionModeDes
        {
            get
            {
                string dscInfo = string.Empty;
                if (!string.IsNullOrEmpty(this.TransactionMode))
                {
                    //交易方式
                    dscInfo = Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(
                        ParamKeys.KeyFxFwdTxnModCd, TransactionMode);
                    if (string.IsNullOrEmpty(dscInfo))
                    {
                        dscInfo = TransactionMode;
                    }
                }
                return dscInfo;
            }
        }
        /// <summary>
        /// 交易员名称
        /// </summary>
        public string TrdrNm
        {
            get
            {
                return this.trdrNm;
            }

            set
            {
                Set(() => this.TrdrNm, ref trdrNm, value);
            }
        }
    }
}
