/*
 * Read-only style row model for a foreign-exchange transaction in list views. Raw codes are stored
 * as plain strings, and the *Desc properties turn them into display names through ParamHandler on
 * every read. Date-like fields keep the raw input and reformat it with ParseExactValueToStr when
 * read. Only some properties go through MvvmLight's Set, which raises PropertyChanged when the
 * value differs; auto-properties and computed descriptions never notify.
 */
using System;
using Allemex.Core.Extension;
using Allemex.Common.StaticData;
using System.Globalization;
using GalaSoft.MvvmLight;

namespace Velritor.Plugin.Foreign.Model
{
    public class TransactionEx : ObservableObject
    {
        /// <summary>
        /// Holds a zh-CN culture with user overrides enabled; no property in this class reads it.
        /// </summary>
        public IFormatProvider ifp = new CultureInfo("zh-CN", true);
        private string txndt;
        private string dstlDlvDt;
        private string remoteDstlDlvDt;
        private string transactionMode;
        private string txnPpsCdDesc;
        private string quotaOccupation;
        private string depositOccupation;
        private string marketRevaluation;
        private string marketRevaluationDesc;
        private string expDt;

        /// <summary>
        /// 外汇交易ARID
        /// </summary>
        public string FxTnARID
        {
            get;
            set;
        }

        /// <summary>
        /// 客户外汇交易处理状态代码
        /// </summary>
        public string FrCltFxTnPcsgStCd
        {
            get;
            set;
        }

        /// <summary>
        /// 客户外汇交易处理状态代码
        /// </summary>
        public string FrCltFxTnPcsgStCdDesc
        {
            // Evaluated on each read and not cached. Changing FrCltFxTnPcsgStCd raises no
            // notification for this description, so bound views refresh it only when the whole row
            // is rebound.
            get
            {
                return ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyFrCltFxTnPcsgStCd, FrCltFxTnPcsgStCd);
            }
        }

        /// <summary>
        /// 客户外汇保兑交易属性代码
        /// </summary>
        public string FrCltFxTnPDTpCd
        {
            get;
            set;
        }

        /// <summary>
        /// 客户外汇保兑交易属性代码
        /// </summary>
        public string FrCltFxTnPDTpCdDesc
        {
            get
            {
                // Uses a literal key string where the other descriptions use ParamKeys constants.
                return ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("129562", FrCltFxTnPDTpCd);
            }
        }

        /// <summary>
        /// 外汇远期价格决定方式代码
        /// </summary>
        public string FXPrcDetrModCd
        {
            get;
            set;
        }

        /// <summary>
        /// 外汇远期价格决定方式代码
        /// </summary>
        public string FXPrcDetrModCdDesc
        {
            get
            {
                return ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyFXPrcDetrModCd, FXPrcDetrModCd);
            }
        }

        /// <summary>
        /// 外汇交易业务类型代码
        /// </summary>
        public string FnMktBsnTpCd
        {
            get;
            set;
        }

        /// <summary>
        /// 外汇交易业务类型代码
        /// </summary>
        public string FnMktBsnTpCdDesc
        {
            get
            {
                // Also looked up by a literal key rather than a ParamKeys constant.
                return ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("114551", FnMktBsnTpCd);
            }
        }

        /// <summary>
        /// 货币对名称
        /// </summary>
        public string CcyPairEngShtNm
        {
            get;
            set;
        }

        /// <summary>
        /// 外汇交易交易方向代码
        /// </summary>
        public string FnMkTnDrcCd
        {
            get;
            set;
        }

        /// <summary>
        /// 外汇交易交易方向代码
        /// </summary>
        public string FnMkTnDrcCdDesc
        {
            get
            {
                return ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyFnMkTnDrcCd, FnMkTnDrcCd);
            }
        }

        /// <summary>
        /// 外币名义兑换额
        /// </summary>
        public string FrCltFxTnCcy1DstlAmt { get; set; }

        /// <summary>
        /// 本币名义兑换额
        /// </summary>
        public string FrCltFxTnCcy2DstlAmt { get; set; }

        /// <summary>
        /// 交易审批状态代码
        /// </summary>
        public string AprvStCd
        {
            get;
            set;
        }

        /// <summary>
        /// 交易审批状态代码
        /// </summary>
        public string AprvStCdDesc
        {
            get
            {
                return ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyAprvStCd, AprvStCd);
            }
        }

        /// <summary>
        /// 下一步处理柜员姓名
        /// </summary>
        public string NxtStepPcsgStffNm { get; set; }

        /// <summary>
        /// 工作单下一处理人ID
        /// </summary>
        public string WrkOrdrNextPcsgPsnID { get; set; }

        /// <summary>
        /// 交易日期
        /// </summary>
        public string TxnDt
        {
            get
            {
                // The raw value set below is stored as-is; each read reformats it with the
                // yyyy/MM/dd pattern. Reading and writing back therefore stores the formatted
                // text.
                return this.txndt.ParseExactValueToStr(null, "yyyy/MM/dd");
            }
            set { this.txndt = value; }
        }

        /// <summary>
        /// 处置交割日
        /// </summary>
        public string DstlDlvDt
        {
            get
            {
                return this.dstlDlvDt.ParseExactValueToStr(null, "yyyy/MM/dd");
            }
            set { this.dstlDlvDt = value; }
        }

        /// <summary>
        /// 近端交割日
        /// </summary>
        public string ProximalSetlDt
        {
            get
            {
                // This backing field starts as an empty string rather than null, unlike the other
                // date fields.
                return this.proximalSetlDt.ParseExactValueToStr(null, "yyyy/MM/dd");
            }
            set
            {
                // The notification compares raw values, so it fires when the stored input changes,
                // even if the formatted result stays the same.
                Set(() => this.ProximalSetlDt, ref this.proximalSetlDt, value);
            }
        }

        /// <summary>
        /// 远端交割日
        /// </summary>
        public string RemoteDstlDlvDt
        {
            get
            {
                return this.remoteDstlDlvDt.ParseExactValueToStr(null, "yyyy/MM/dd");
            }
            set
            {
                Set(() => this.RemoteDstlDlvDt, ref this.remoteDstlDlvDt, value);
            }
        }

        /// <summary>
        /// 交易模式
        /// </summary>
        public string TransactionMode
        {
            get { return transactionMode; }
            set { Set(() => this.TransactionMode, ref this.transactionMode, value); }
        }

        /// <summary>
        /// 交易后处理状态编码
        /// </summary>
        public string TxnPpsCd
        {
            get;
            set;
        }

        /// <summary>
        /// 交易后处理状态编码
        /// </summary>
        public string TxnPpsCdDesc
        {
            get { return txnPpsCdDesc; }
            // Uses the name-string overload of Set, so renaming the property requires updating the
            // literal, or the notification will carry the wrong name.
            set { Set("TxnPpsCdDesc", ref txnPpsCdDesc, value); }
        }

        /// <summary>
        /// 占用额度
        /// </summary>
        public string QuotaOccupation
        {
            get { return quotaOccupation; }
            set { Set(() => this.QuotaOccupation, ref this.quotaOccupation, value); }
        }

        /// <summary>
        /// 占用保证金
        /// </summary>
        public string DepositOccupation
        {
            get { return depositOccupation; }
            set { Set(() => this.DepositOccupation, ref this.depositOccupation, value); }
        }

        /// <summary>
        /// 市场重估值
        /// </summary>
        public string MarketRevaluation
        {
            get { return marketRevaluation; }
            set { Set(() => this.MarketRevaluation, ref this.marketRevaluation, value); }
        }
        /// <summary>
        /// 市场重估值描述
        /// </summary>
        public string MarketRevaluationDesc
        {
            get { return marketRevaluationDesc; }
            set { Set(() => this.MarketRevaluationDesc, ref this.marketRevaluationDesc, value); }
        }

        /// <summary>
        /// 渠道大类型
        /// </summary>
        public string ChnlLrgClssCd
        {
            get;
            set;
        }

        /// <summary>
        /// 渠道大类型
        /// </summary>
        public string ChnlLrgClssCdDesc
        {
            get;
            set;
        }

        /// <summary>
        /// 渠道类型
        /// </summary>
        public string ChnlTpCd
        {
            get;
            set;
        }

        /// <summary>
        /// 渠道类型
        /// </summary>
        public string ChnlTpCdDesc
        {
            get;
            set;
        }

        /// <summary>
        /// 交易员
        /// </summary>
        public string TxnTrID
        {
            get;
            set;
        }

        /// <summary>
        /// 复核员
        /// </summary>
        public string RvwTrID
        {
            get;
            set;
        }

        /// <summary>
        /// 授权人ID
        /// </summary>
        public string AhnTrID
        {
            get;
            set;
        }

        /// <summary>
        /// 有效期限
        /// </summary>
        public string TrmOfVld
        {
            get;
            set;
        }

        /// <summary>
        /// Initialised to an empty string, so ParseExactValueToStr never receives null for this
        /// field unless the setter assigns null.
        /// </summary>
        private string proximalSetlDt = "";

        /// <summary>
        /// 本表数据有效截至日期
        /// </summary>
        public string ExpDt
        {
            // Same pattern as the other date fields: the raw value is stored on set and
            // reformatted to yyyy/MM/dd on each get.
            get { return this.expDt.ParseExactValueToStr(null, "yyyy/MM/dd"); }
            set { this.expDt = value; }
        }

        /// <summary>
        /// 外汇交易最后一次汇率输入日期
        /// </summary>
        public string ExRtInptDt
        {
            get;
            set;
        }

        /// <summary>
        /// 交易用途
        /// </summary>
        public string TradingPurposeCd
        {
            get;
            set;
        }

        /// <summary>
        /// 交易用途
        /// </summary>
        public string TradingPurposeDesc
        {
            get {
                // A blank or whitespace code does not trigger a lookup and returns the fixed
                // new-trade label; any other code is resolved through the parameter table.
                if (!string.IsNullOrWhiteSpace(this.TradingPurposeCd))
                {
                    return ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyFxTnPpsCd, TradingPurposeCd);
                }
                else
                {
                    return "新签交易";
                }
            }
        }

        /// <summary>
        /// 外汇交易类型代码 
        /// </summary>
        public string FnMkTnTpCd
        {
            get;
            set;
        }

        /// <summary>
        /// 外币名义兑换额
        /// </summary>
        public string FrCltFxTnCcy1Amt
        {
            get;
            set;
        }

        /// <summary>
        /// 本币名义兑换额
        /// </summary>
        public string FrCltFxTnCcy2Amt
        {
            get;
            set;
        }
    }
}
