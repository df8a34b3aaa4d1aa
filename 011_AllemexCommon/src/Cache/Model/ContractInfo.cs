namespace Allemex.Common.Cache.Model
{
    /// <summary>
    /// Every field, including volumes, prices and dates, is held as a string exactly as received,
    /// so callers must parse and validate values themselves; an unset field stays null rather than
    /// zero or an empty date.
    /// </summary>
    public class ContractInfo
    {
        /// <summary>
        /// 略付代理人标识
        /// </summary>
        public string ASPDID { get; set; }

        /// <summary>
        /// 略付代理人名称
        /// </summary>
        public string ASPDNM { get; set; }

        /// <summary>
        /// 大宗商品种类大类代码
        /// </summary>
        public string CmdtyLrgClssCd { get; set; }

        /// <summary>
        /// 大宗商品种类大类
        /// </summary>
        public string CmdtyLrgClssCdasShow { get; set; }

        /// <summary>
        /// 交易品种代码
        /// </summary>
        public string TxnVrtyECD { get; set; }

        /// <summary>
        /// 交易品种名
        /// </summary>
        public string TxnVrtyNm { get; set; }

        /// <summary>
        /// 略付代理人类型代码
        /// </summary>
        public string ASPDTpCd { get; set; }

        /// <summary>
        /// 略付代理人优先权标识
        /// </summary>
        public string CmdtyARVrtyID { get; set; }

        /// <summary>
        /// 略付品种名
        /// </summary>
        public string VrtyNm { get; set; }

        /// <summary>
        /// 交易所代码
        /// </summary>
        public string FtrsExOCd { get; set; }

        /// <summary>
        /// 保证标的物计算合约价格单位代码
        /// </summary>
        public string PrcUnCd { get; set; }

        /// <summary>
        /// 币种代码
        /// </summary>
        public string CcyCd { get; set; }

        /// <summary>
        /// 合约价格单位计量单位代码
        /// </summary>
        public string WghtUnCd { get; set; }

        /// <summary>
        /// 最小交易量
        /// </summary>
        public string MinTxnWght { get; set; }

        /// <summary>
        /// 单节点上限交易量
        /// </summary>
        public string StrThgPerUpLmTxnAmt { get; set; }

        /// <summary>
        /// 略付币型代码
        /// </summary>
        public string CdrNValCd { get; set; }

        /// <summary>
        /// 略付优先标识符
        /// </summary>
        public string CmdtyARID { get; set; }

        /// <summary>
        /// 略付名称
        /// </summary>
        public string ArNm { get; set; }

        /// <summary>
        /// ASSIGNMENTDID 保证标的物对应的交易方标识ord=2
        /// </summary>
        public string ToCusOfrID { get; set; }

        /// <summary>
        /// 略付生效日期
        /// </summary>
        public string AREfDt { get; set; }

        /// <summary>
        /// 略付失效日期
        /// </summary>
        public string ARExDat { get; set; }

        /// <summary>
        /// 略付价格开始日期
        /// </summary>
        public string ARPrcEfDt { get; set; }

        /// <summary>
        /// 略付价格失效日期
        /// </summary>
        public string ArPrcExpDt { get; set; }

        /// <summary>
        /// 约定买入卖出截止日节点指示
        /// </summary>
        public string DrtArBgDy { get; set; }

        /// <summary>
        /// 约定买入卖出生效日节点指示
        /// </summary>
        public string DrtArExDy { get; set; }

        /// <summary>
        /// 约定买入卖出冻结指示
        /// </summary>
        public string DrtArPrcgDay { get; set; }

        /// <summary>
        /// 价格生成方式代码
        /// </summary>
        public string SDMtdCd { get; set; }

        /// <summary>
        /// 大宗交易SPOT买卖价格生成方式代码
        /// </summary>
        public string BulkCmdtyBsnSPrcMtdCd { get; set; }

        /// <summary>
        /// 选择交割节点类型代码
        /// </summary>
        public string SDDdlnTpCd { get; set; }

        /// <summary>
        /// 非历史交易指示
        /// </summary>
        public string WthrSpTxnInd { get; set; }

        /// <summary>
        /// 非历史交易EC开放指示
        /// </summary>
        public string WthrSprtECOpnInd { get; set; }

        /// <summary>
        /// 非历史交易3个标准月指示
        /// </summary>
        public string WthrStd3MARInd { get; set; }

        /// <summary>
        /// 给大宗保证金管理人的经纪人交易标识，固定填经纪对手标识
        /// </summary>
        public string BrkID { get; set; }

        /// <summary>
        /// 最小变更价格单位
        /// </summary>
        public string MinPrcChgUt { get; set; }

        /// <summary>
        /// 大宗商品类型
        /// </summary>
        public string FutrsExgARID { get; set; }

        /// <summary>
        /// BIO指示
        /// </summary>
        public string BIOInd { get; set; }

        /// <summary>
        /// This property has no description of its own; its meaning is not set out by this class,
        /// so check its producers before relying on particular values.
        /// </summary>
        public string FlrOTCIndCd { get; set; }

        /// <summary>
        /// 时区
        /// </summary>
        public string Tmzon { get; set; }

        /// <summary>
        /// 允许报价的截止时间
        /// </summary>
        public string ClsQtDt { get; set; }

        /// <summary>
        /// 深拷贝：字段均为字符串，逐字段复制即得独立副本
        /// </summary>
        public ContractInfo DeepClone()
        {
            return (ContractInfo)this.MemberwiseClone();
        }
    }
}
