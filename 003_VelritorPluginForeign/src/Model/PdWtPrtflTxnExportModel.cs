namespace Velritor.Plugin.Foreign.Model
{
    /// <summary>
    /// Export row for product portfolio deals. Every field is text, and the meaning of several
    /// fields depends on the business type in PdWtBsnTp.
    /// </summary>
    public class PdWtPrtflTxnExportModel
    {
        /// <summary>
        /// 外汇货币对英文短名称
        /// </summary>
        public string CcyPairEngShtNm { get; set; }


        /// <summary>
        /// 产品组合次数
        /// </summary>
        public string PdWtPrtflCt { get; set; }
        #region FX4B0014
        /// <summary>
        /// 主键
        /// </summary>
        public string RowID { get; set; }

        /// <summary>
        /// 交易编号
        /// 组合产品业务类型
        /// 0012 外汇组合产品价格计算
        /// 0008 外汇产品组合交易
        /// 0011 外汇组合产品交易签约
        /// </summary>
        public string PdWtBsnTp { get; set; }

        /// <summary>
        /// 买卖方向
        /// 买卖方向取值：
        ///0201 买入
        ///0202 卖出
        /// 外汇行情交易方向
        /// </summary>
        public string FnMkTnDrc { get; set; }

        /// <summary>
        /// //如果是0008，生成订单的交易日，
        //如果是0012，是提交试算前，选择的交易日，默认为上一个交易日，
        //0011生成订单的交易日
        /// //交易日期
        /// </summary>
        public string TXNDT { get; set; }

        /// <summary>
        /// 期满日，即该产品在产品组合中持有的最早期满日
        /// 没有延期，但有期限产品，期满日计算规则:在组合合成时，为交易日+签约银行货币对组合产品计算的合约期限
        /// 有延期，产品期满日计算规则:在组合合成时，从外汇货币对远端到期日信息中分析出期限，期满日为交易日+期限
        /// 无期限产品，期满日计算规则:在组合合成时，为交易日+接口中货币对配置的最大期限
        /// </summary>
        public string PrdWgtExpDt { get; set; }

        /// <summary>
        /// 如果0008，0011，是近端现汇的金额
        /// 如果0012,是持有外汇数量
        /// 外汇现钞数量1
        /// 外汇现钞数量2
        /// </summary>
        public string FrCltFxTnCcy1Amt { get; set; }
        /// <summary>
        /// 如果0008，0011，是远端外币金额
        /// 如果0012,是远端外币金额
        /// </summary>
        public string FrCltFxTnCcys2Amt { get; set; }

        /// <summary>
        /// //如果0008，0011，从货币对信息中取即时价
        //如果0012,是持有价格
        /// 交易时外汇的即期成交价
        /// </summary>
        public string SpotPrc { get; set; }

        /// <summary>
        /// 如果0008，0011，是远端价格
        //如果0012,是远期价格
        /// 远端价格
        /// </summary>
        public string ExecPrc { get; set; }

        /// <summary>
        /// 远端最高锁定金额
        /// </summary>
        public string PdWtFeeAmt { get; set; }

        /// <summary>
        /// 费用折合点
        /// </summary>
        public string CstPdWtFeePnt { get; set; }
        #endregion

    }
}
