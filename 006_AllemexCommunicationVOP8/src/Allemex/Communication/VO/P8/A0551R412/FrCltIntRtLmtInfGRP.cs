namespace Allemex.Communication.VO.P8.A0551R412
{
    /// <summary>
    /// 【表A0551R412】 法人客户当日额度数据
    /// </summary>
    public class FrCltIntRtLmtInfDtlInfGRP
    {
        /// <summary>
        /// 金市额度序号
        /// FnMktLmtSN
        /// </summary>
        public string FnMktLmtSN { set; get; }
        /// <summary>
        /// 金市额度占用方式代码
        /// FnMktLmtOcpMtdCd
        /// </summary>
        public string FnMktLmtOcpMtdCd { set; get; }
        /// <summary>
        /// 金市额度类型代码
        /// FnMktLmtTpCd
        /// </summary>
        public string FnMktLmtTpCd { set; get; }
        /// <summary>
        /// 金市占用额度
        /// FnMktOcpLmt
        /// </summary>
        public string FnMktOcpLmt { set; get; }
        /// <summary>
        /// 客户号
        /// CstID
        /// </summary>
        public string CstID { set; get; }
        /// <summary>
        /// 额度名称
        /// LmtNm
        /// </summary>
        public string LmtNm { set; get; }
        /// <summary>
        /// 可用额度金额
        /// AvlLmtAmt
        /// </summary>
        public string AvlLmtAmt { set; get; }
        /// <summary>
        /// 额度占用状态代码
        /// LmtOcpStCd
        /// </summary>
        public string LmtOcpStCd { set; get; }
        /// <summary>
        /// 金市拆分额度
        /// FnMktSplLmt
        /// </summary>
        public string FnMktSplLmt { set; get; }
        /// <summary>
        /// 可用额度币种代码
        /// AvlLmtCcyCd
        /// </summary>
        public string AvlLmtCcyCd { set; get; }
    }

    /// <summary>
    /// 【表A0551R412】 法人客户账户数据
    /// </summary>
    public class FrCltIntRtAccInfGRP
    {
        /// <summary>
        /// 清算账户类型代码
        /// SetlAccTpCd
        /// </summary>
        public string SetlAccTpCd { set; get; }
        /// <summary>
        /// 币种代码
        /// CcyCd
        /// </summary>
        public string CcyCd { set; get; }
        /// <summary>
        /// 账户ID
        /// AccID
        /// </summary>
        public string AccID { set; get; }
        /// <summary>
        /// 存款银行联行号
        /// DpBkInNo
        /// </summary>
        public string DpBkInNo { set; get; }
        /// <summary>
        /// 账户存款银行名称
        /// AccDpBkNm
        /// </summary>
        public string AccDpBkNm { set; get; }
        /// <summary>
        /// 存款账户性质代码
        /// DepAcCharCd
        /// </summary>
        public string DepAcCharCd { set; get; }
        /// <summary>
        /// 保证金账户状态代码
        /// MrgnAccStCd
        /// </summary>
        public string MrgnAccStCd { set; get; }
        /// <summary>
        /// 现汇钞汇标识代码
        /// CshExCd
        /// </summary>
        public string CshExCd { set; get; }
        /// <summary>
        /// 客户账户号及户名
        /// CstAccNoNm
        /// </summary>
        public string CstAccNoNm { set; get; }
        /// <summary>
        /// 存款自由汇兑账户套帐户ID
        /// DepArID
        /// </summary>
        public string DepArID { set; get; }
        /// <summary>
        /// 进帐账户交易控制标识
        /// InrAccTxnUseInd
        /// </summary>
        public string InrAccTxnUseInd { set; get; }
    }

    /// <summary>
    /// 【表A0551R412】 法人客户IRPDCM参数匹配结果序列
    /// </summary>
    public class FrCltIRPDCMRsltGRP
    {
        /// <summary>
        /// 法人客户IRPDCM匹配账户类型代码
        /// PDCstMtchIdxTpCd
        /// </summary>
        public string PDCstMtchIdxTpCd { set; get; }
        /// <summary>
        /// 法人客户IRPDCM匹配结果代码
        /// PDCstMtchRsltCd
        /// </summary>
        public string PDCstMtchRsltCd { set; get; }
    }
}
