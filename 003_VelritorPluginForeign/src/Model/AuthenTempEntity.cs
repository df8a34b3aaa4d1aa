namespace Velritor.Plugin.Foreign.Model
{
    /// <summary>
    /// Plain holder for the fields of one trade-document entry; it raises no change notifications.
    /// </summary>
    public class AuthenTempEntity
    {
        /// <summary>
        /// 本金融机构交易钞汇标志
        /// </summary>
        public string FrCltFxTnFndsCharCd { get; set; }
        /// <summary>
        /// 交易单证币种
        /// </summary>
        public string FrCltFxTnDocCcyCd { get; set; }
        /// <summary>
        /// 交易单证币种
        /// </summary>
        public string FrCltFxTnDocCcyCdVal { get; set; }
        /// <summary>
        /// 金融市场业务类型
        /// </summary>
        public string FnMktBsnTpCd { get; set; }
        /// <summary>
        /// 交易币种1账号
        /// </summary>
        public string FrCltFxTnCcy1AccNo { get; set; }
        /// <summary>
        /// 交易ID
        /// </summary>
        public string SAFETxnID { get; set; }
        /// <summary>
        /// 交易性质说明科目代码
        /// </summary>
        public string StatCdNmSbjCharCd { get; set; }
        /// <summary>
        /// 交易性质说明子目代码
        /// </summary>
        public string StatCdNmSBdyCharCd { get; set; }
        /// <summary>
        /// 交易性质说明子目代码描述
        /// </summary>
        public string StatCdNmSBdyCharCdDesc { get; set; }
        /// <summary>
        /// 交易外汇局使用码
        /// </summary>
        public string SAFEExStUseCd { get; set; }
        /// <summary>
        /// 交易外汇局使用码详细说明
        /// </summary>
        public string ExStDtlUseDsc { get; set; }
        /// <summary>
        /// 交易外汇局银行收付汇业务编号
        /// </summary>
        public string EBnkgSetlBsnID { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Rmrk { get; set; }
        /// <summary>
        /// 单证金额
        /// </summary>
        public string DocAmount { get; set; }

        /// <summary>
        /// 合同编号
        /// </summary>
        public string ContractNo { get; set; }
    }
}
