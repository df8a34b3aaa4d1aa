namespace Velritor.Plugin.Bond.Model
{
    /// <summary>
    /// Source-entity ids of parameter groups, passed to parameter lookups to fetch code lists; the
    /// values must match the back end's ids exactly.
    /// </summary>
    public class ParamKeys
    {
        /// <summary>
        /// 条线类型代码
        /// </summary>
        public const string Bond_TpCd = "103120"; //债券条线类型

        /// <summary>
        /// 市场代码
        /// </summary>
        public const string Mkt_Cd = "107925";

        /// <summary>
        /// 发行人机构简称
        /// </summary>
        public const string Issu_Inst_Nm = "116876";

        /// <summary>
        /// 付息方式代码
        /// </summary>
        public const string FnMkt_IntRt_TpCd = "117199";

        /// <summary>
        /// 美式投标利率简称代码
        /// </summary>
        public const string BidInvBsIRt_ShrtNm_Cd = "321868";

        /// <summary>
        /// 关联券种
        /// </summary>
        public const string CrsMktInd = "301313";

        /// <summary>
        /// 债券报价券种标识
        /// </summary>
        public const string BondInIsuIssuRcrd_Ind = "321831";


        /// <summary>
        /// 利率交易时的招标面额价格增量单位
        /// </summary>
        public const string Txn_Num_UnCd = "105236";

        /// <summary>
        /// 债券发行_美式投标记录_投标面额价格增量单位
        /// </summary>
        public const string Bid_UnCd = "321865";

        /// <summary>
        /// 群控名(招标标的物的招标方式)
        /// </summary>
        public const string BidInv_Obj_MtdCd = "122069";

        /// <summary>
        /// 群控名(招标方式参数：年度，季度，期限，计息年度)
        /// </summary>
        public const string BidInv_MtdCd = "106856";

        /// <summary>
        /// 债券发行_美式投标记录_应急分销方式
        /// </summary>
        public const string DstrMtdCd = "321866";

        /// <summary>
        /// 群控名(投标记录投标比例限制类型：1504)
        /// </summary>
        public const string DstrEpsRetMtdCd = "321869";

        /// <summary>
        /// 群控名(债券发行_美式投标记录_中标确认状态)
        /// </summary>
        public const string WinBidCfmStInd = "321898";

        /// <summary>
        /// 群控名(托管账户标识代码)
        /// </summary>
        public const string TsInstCd = "117230";

        /// <summary>
        /// 期限代码
        /// </summary>
        public const string FnMkTnVrtyCd = "121535";

        /// <summary>
        /// 分销方式代码
        /// </summary>
        public const string Dstr_MtdCd = "312866";

        /// <summary>
        /// 付息周期代码
        /// </summary>
        public const string YrIntPymtCnt = "117013";


        /// <summary>
        ///债券 现金CT比例
        /// </summary>
        public const string CptlCtRt = "110228";
    }
}
