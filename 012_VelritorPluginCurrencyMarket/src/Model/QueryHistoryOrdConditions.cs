using System.Collections.Generic;

namespace Velritor.Plugin.CurrencyMarket.Model
{
    /// <summary>
    /// Criteria for the historical deal query. Dates are yyyyMMdd strings. Each multi-select filter
    /// is a list of single-field groups, one entry per chosen value.
    /// </summary>
    public class QueryHistoryOrdConditions
    {
        /// <summary>
        /// 起息开始日期(yyyyMMdd)
        /// </summary>
        public string StrtValDt { get; set; }

        /// <summary>
        /// 起息结束日期(yyyyMMdd)
        /// </summary>
        public string EndValDt { get; set; }

        /// <summary>
        /// 到期开始日期(yyyyMMdd)
        /// </summary>
        public string StrtExDat { get; set; }

        /// <summary>
        /// 到期结束日期(yyyyMMdd)
        /// </summary>
        public string EndExDat { get; set; }

        /// <summary>
        /// 多个交易对手（集合）
        /// </summary>
        public List<TpGrp> TPGRP { get; set; }

        /// <summary>
        /// 多个交易品种（集合）
        /// </summary>
        public List<VrtyGrp> VRTYGRP { get; set; }

        /// <summary>
        /// 下限天数(实际天数)
        /// </summary>
        public string RmanDysLwrLmtVal { get; set; }

        /// <summary>
        /// 上限天数(实际天数)
        /// </summary>
        public string RmanDysUpLmVal { get; set; }

        /// <summary>
        /// 我方机构
        /// </summary>
        public string FnMkTnOpntID { get; set; }
        /// <summary>
        /// 我方机构名称
        /// </summary>
        public string FnMkTnOpntNm { get; set; }
        /// <summary>
        /// 客户号
        /// </summary>
        public string CstID { get; set; }
        /// <summary>
        /// 客户名
        /// </summary>
        public string CstNm { get; set; }

        /// <summary>
        /// 多交易方向
        /// </summary>
        public List<DrcGrp> DRCGRP { get; set; }

        /// <summary>
        /// 多个资金成交订单状态
        /// </summary>
        public List<StGrp> STGRP { get; set; } 

        /// <summary>
        /// 多个交易机构区域
        /// </summary>
        public List<OrgGrp> ORGGRP { get; set; }

        /// <summary>
        /// 多个交易员
        /// </summary>
        public List<TrdrGrp> TRDRGRP { get; set; }

        /// <summary>
        /// 多个客户经理
        /// </summary>
        public List<IdGrp> IDGRP { get; set; }

        /// <summary>
        /// 品牌id
        /// </summary>
        public string PDID { get; set; }
    }

    /// <summary>
    /// Single-field group types, wrapped so each list serializes as an array of objects rather than
    /// plain strings.
    /// </summary>
    public class TpGrp
    {
        /// <summary>
        /// 客户种类
        /// </summary>
        public string CpCtTpCd { get; set; }
    }

    public class VrtyGrp
    {
        /// <summary>
        /// 交易品种编号
        /// </summary>
        public string FnMkTnVrtyCd { get; set; }
    }

    public class DrcGrp
    {
        /// <summary>
        /// 交易方向编号
        /// </summary>
        public string FnMkTnDrcCd { get; set; }
    }

    public class StGrp
    {
        /// <summary>
        /// 资金成交订单状态
        /// </summary>
        public string FndsTxnOrdrStCd { get; set; }
    }

    public class OrgGrp
    {
        /// <summary>
        /// 机构代码
        /// </summary>
        public string OrgInstRgonCd { get; set; }
    }

    public class TrdrGrp
    {
        /// <summary>
        /// 交易员代码
        /// </summary>
        public string TrdrID { get; set; }

        /// <summary>
        /// 交易员名称
        /// </summary>
        public string TrdrNm { get; set; }
    }

    /// <summary>
    /// Account manager filter entry. It carries both the name and the English identifier form of
    /// it.
    /// </summary>
    public class IdGrp
    {
        /// <summary>
        /// 客户经理
        /// </summary>
        public string EMPENM { get; set; }

        /// <summary>
        /// 客户经理员工姓名转换为英文标识名
        /// </summary>
        public string EMPEIDLANDNM { get; set; }
    }
}
