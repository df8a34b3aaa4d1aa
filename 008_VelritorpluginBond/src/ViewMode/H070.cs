namespace Velritor.Plugin.Bond.ViewMode
{
    /// <summary>
    /// Plain data holder with no logic: every field stays a string exactly as mapped from the NB070
    /// reply, so numbers and dates are neither parsed nor validated here and may be null or empty.
    /// It raises no property change notifications, so a bound view does not refresh when a value is
    /// reassigned after binding. The property names keep the reply field spellings, so renaming one
    /// breaks any binding or mapping that refers to it by name.
    /// </summary>
    public class H070
    {
        #region property

        #region Request

        /// <summary>
        /// 小債上櫃申購登錄申請回應訊息
        /// <remark>
        /// Mapping to NB070_REQPARTY.LVL1_HLF_DSTR_OFR_RCRD_ID
        /// 維持申購登錄傳回值
        /// </remark>
        /// </summary>
        public string lvl1HlfDstrOfrRcrdID { get; set; }
        /// <summary>
        /// 小債上櫃申購登錄申請回應訊息
        /// <remark>
        /// Mapping to NB070_RECONTB.SRPS_NUM
        /// 回補號碼
        /// </remark>
        /// </summary>
        public string srpsNum { get; set; }
        /// <summary>
        /// 小債上櫃申購登錄申請回應訊息
        /// <remark>
        /// Mapping to NB070_RECONTB.COST_RET_PCT
        /// 回補費用佣金
        /// </remark>
        /// </summary>
        public string costRetPct { get; set; }
        /// <summary>
        /// 小債上櫃申購登錄申請回應訊息
        /// <remark>
        /// Mapping to NB070_RECONTB.DSTR_EPS_RET_MTD_CD
        /// 配比回補方式
        /// </remark>
        /// </summary>
        public string dstrEpsRetMtdCd { get; set; }
        /// <summary>
        /// 小債上櫃申購登錄申請回應訊息
        /// <remark>
        /// Mapping to NB070_RECONTB.TS_INST_CD
        /// 交易單位
        /// </remark>
        /// </summary>
        public string tsInstCd { get; set; }
        /// <summary>
        /// 小債上櫃申購登錄申請回應訊息
        /// <remark>
        /// Mapping to NB070_RECONTB.FN_MK_TN_VRTY_CD
        /// 最低面額數量
        /// </remark>
        /// </summary>
        public string fnMkTnVrtyCd { get; set; }
        /// <summary>
        /// 小債上櫃申購登錄申請回應訊息
        /// <remark>
        /// Mapping to NB070_RECONTB.FULL_PRC
        /// 全價
        /// </remark>
        /// </summary>
        public string fullPrc { get; set; }
        /// <summary>
        /// 小債上櫃申購登錄申請回應訊息
        /// <remark>
        /// Mapping to NB070_RECONTB.ST_DT_TM
        /// 申購起始日期
        /// </remark>
        /// </summary>
        public string stDtTm { get; set; }
        /// <summary>
        /// 小債上櫃申購登錄申請回應訊息
        /// <remark>
        /// Mapping to NB070_RECONTB.ED_DT_TM
        /// 申購截止日期
        /// </remark>
        /// </summary>
        public string edDtTm { get; set; }
        #endregion

        #endregion
    }
}
