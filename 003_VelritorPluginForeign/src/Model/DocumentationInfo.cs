namespace Velritor.Plugin.Foreign.Model
{
    using System;
    #region using others
    using Allemex.Common.StaticData;
    using Allemex.Communication.VO.P1.P1030C014;
    #endregion
    /// <summary>
    /// 单证信息
    /// </summary>
    public class DocumentationInfo
    {
        /// <summary>
        /// 金融市场交易类型代码
        /// </summary>
        public string FnMkTnTpCd { get; set; }

        /// <summary>
        /// 交易端Unit类型
        /// </summary>
        public string UnitType { get; set; }
        /// <summary>
        /// 交易端Unit类型描述
        /// </summary>
        public string UnitTypeDesc { get; set; }
        /// <summary>
        /// 产品订单类型代码
        /// </summary>
        public string PdOrdTpCd { get; set; }
        /// <summary>
        /// 产品订单类型描述
        /// </summary>
        public string PdOrdTpCdDesc { get; set; }
        /// <summary>
        /// 商品种类
        /// </summary>
        public string ItemCategory { get; set; }
        /// <summary>
        /// 商品种类描述
        /// </summary>
        public string ItemCategoryDesc { get; set; }
        /// <summary>
        /// 币种对
        /// </summary>
        public string CurrencyPair { get; set; }


        /// <summary>
        /// 外汇交易方向代码
        /// </summary>
        public string FnMkTnDrcCd { get; set; }
        /// <summary>
        /// 外汇交易方向代码描述
        /// </summary>
        public string FnMkTnDrcCdDesc { get; set; }
        /// <summary>
        /// 币种帐号1
        /// </summary>
        public string CurrencyAccount1 { get; set; }
        /// <summary>
        /// 币种帐号2
        /// </summary>
        public string CurrencyAccount2 { get; set; }
        /// <summary>
        /// 账户余额1
        /// </summary>
        public string AccountBalance1 { get; set; }
        /// <summary>
        /// 账户余额2
        /// </summary>
        public string AccountBalance2 { get; set; }

        /// <summary>
        /// 意向价格
        /// </summary>
        public Decimal? IntentionalPrice { get; set; }

        /// <summary>
        /// 外汇市场约定方式
        /// </summary>
        public string FnMktSplLmt { get; set; }

        /// <summary>
        /// 外汇申请金额
        /// </summary>
        public string AplyAmt { get; set; }

        /// <summary>
        /// 止损价格
        /// </summary>
        public Decimal? StopLossPice { get; set; }

        /// <summary>
        /// 止盈价格
        /// </summary>
        public Decimal? StopEarningsPice { get; set; }

        /// <summary>
        /// 交易下单约定到期方式代码 1:撤单 2:改单
        /// </summary>
        public string DstlTxnDdlnCd { get; set; }
        /// <summary>
        /// 撤单/改单
        /// </summary>
        public string DstlTxnDdlnCdDesc { get; set; }
        /// <summary>
        /// 余额不足
        /// </summary>
        public string InsufficientBalance { get; set; }
        /// <summary>
        /// 余额不足描述
        /// </summary>
        public string InsufficientBalanceDesc { get; set; }
        /// <summary>
        /// 截止时间
        /// </summary>
        public Nullable<DateTime> CutoffTime { get; set; }
        /// <summary>
        /// 截止时间
        /// </summary>
        public string CutoffTimeDesc { get; set; }

        /// <summary>
        /// 业务办理性质说明
        /// </summary>
        public string StatCdNmDsc { get; set; }

        /// <summary>
        /// 交易代码
        /// </summary>
        public string TransactionCode { get; set; }
        /// <summary>
        /// 交易目的  交易目的代码
        /// </summary>
        public string Purpose { get; set; }
        /// <summary>
        /// 交易目的  交易目的代码描述
        /// </summary>
        public string PurposeDesc { get; set; }
        /// <summary>
        /// 外汇局的交易附言代码
        /// </summary>
        public string DetailedUse { get; set; }

        /// <summary>
        /// 指示方
        /// </summary>
        public string InstructionsNo { get; set; }
        /// <summary>
        /// 摘要
        /// </summary>
        public string Abstract { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remarks { get; set; }
        /// <summary>
        /// 是否使用快捷点
        /// </summary>
        public bool IsQuickSkip { get; set; }

        /// <summary>
        /// 交易方式_交割方式
        /// </summary>
        public string TransactionMode { get; set; }
        /// <summary>
        /// 交易方式_交割方式 描述
        /// </summary>
        public string TransactionModeDesc { get; set; }
        /// <summary>
        /// 近端期限
        /// </summary>
        public string ProximalTermCd { get; set; }
        /// <summary>
        /// 近端期限描述
        /// </summary>
        public string ProximalTermCdDesc { get; set; }
        /// <summary>
        /// 远端期限
        /// </summary>
        public string RemoteTermCd { get; set; }
        /// <summary>
        /// 远端期限描述
        /// </summary>
        public string RemoteTermCdDesc { get; set; }
        /// <summary>
        /// 近端结算日
        /// </summary>
        public string ProximalSetlDt { get; set; }
        /// <summary>
        /// 远端结算日
        /// </summary>
        public string RemoteSetlDt { get; set; }
        /// <summary>
        /// 结售汇交易统一订单号
        /// </summary>
        public string Sddt { get; set; }
        /// <summary>
        /// 关联线下合同协议流水号
        /// </summary>
        public string WrntOflnAgrmBTLNNUM { get; set; }
        /// <summary>
        /// 理财产品账户编号
        /// </summary>
        public string BondAccId { get; set; }
        /// <summary>
        /// 提示音设置
        /// </summary>
        public string FrCltFxTnCstTlrnNVal { get; set; }
    }
}
