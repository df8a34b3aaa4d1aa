namespace Velritor.Plugin.Foreign.Model
{
    /// <summary>
    /// This is a plain data holder with no notification or validation. Every value is carried as a
    /// string code.
    /// </summary>
    public class TemplateModel
    {
        /// <summary>
        /// 组合类型
        /// </summary>
        public string UnitType { get; set; }

        /// <summary>
        /// 商品类别
        /// </summary>
        public string ItemCategory { get; set; }  //商品类别

        /// <summary>
        /// 货币对(外汇交易品种代码)
        /// </summary>
        public string CurrencyPair { get; set; } //货币对

        /// <summary>
        /// 业务类型(外汇交易业务类型代码)
        /// </summary>
        public string FnMktBsnTpCd { get; set; }

        /// <summary>
        /// 币种1(外客户外汇账户种类代码1)	
        /// </summary>
        public string CurrencyAccount1 { get; set; }// 币种1

        /// <summary>
        /// 币种2(外客户外汇账户种类代码2)	
        /// </summary>
        public string CurrencyAccount2 { get; set; }  //币种2

        /// <summary>
        /// 交易编码(外汇交易编码)
        /// </summary>
        public string TransactionCode { get; set; }  //交易编码

        /// <summary>
        /// 统计代码(外汇统计代码)
        /// </summary>
        public string StatisticalCode { get; set; }  //统计代码

        /// <summary>
        /// 交易目的
        /// </summary>
        public string Purpose { get; set; }

        /// <summary>
        /// 细分用途
        /// </summary>
        public string DetailedUse { get; set; }

        /// <summary>
        /// 交易指示序号
        /// </summary>
        public string InstructionsNo { get; set; }

        /// <summary>
        /// 备注(非重要交易依据简要说明)
        /// </summary>
        public string Remarks { get; set; }

        /// <summary>
        /// 摘要(外汇交易摘要)
        /// </summary>
        public string Abstract { get; set; }

        /// <summary>
        /// 客户名称(外汇交易客户公司名称)
        /// </summary>
        public string CorporateName { get; set; }

        /// <summary>
        /// 交易代码(外汇交易代码)
        /// </summary>
        public string TranctionCode { get; set; }


        /// <summary>
        /// 交易单位属性代码
        /// </summary>
        public string FrCltFxTnFndsCharCd { get; set; }
    }
}
