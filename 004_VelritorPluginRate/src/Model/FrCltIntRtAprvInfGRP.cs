namespace Velritor.Plugin.Rate.Model
{
    /// <summary>
    /// 客户利率复核信息
    /// </summary>
    public class FrCltIntRtAprvInfGRP
    {
        /// <summary>
        /// 复核信息序号
        /// </summary>
        public string AprvSN { get; set; }

        /// <summary>
        /// 复核柜员或系统代码
        /// </summary>
        public string AprvPsnID { get; set; }

        /// <summary>
        /// 主管经办人
        /// </summary>
        public string AprvPsnNm { get; set; }

        /// <summary>
        /// 客户经理号
        /// </summary>
        public string WFEXTRPID { get; set; }

        /// <summary>
        /// 柜员姓名
        /// </summary>
        public string WFEXTRPSTNM { get; set; }

        /// <summary>
        /// 查询交易柜员机构ID
        /// </summary>
        public string ChkPsnWbtInstECD { get; set; }

        /// <summary>
        /// 柜员机构名称
        /// </summary>
        public string TELTEVANInsNm { get; set; }

        /// <summary>
        /// 审核类型
        /// </summary>
        public string FnMktAprvStCd { get; set; }

        /// <summary>
        /// 复核意见
        /// </summary>
        public string ChkOpin { get; set; }

        /// <summary>
        /// 总行风险复核结果描述
        /// </summary>
        public string HdgAfmRsltDsc { get; set; }

        /// <summary>
        /// 风险审计意见
        /// </summary>
        public string RskAdtOpin { get; set; }

        /// <summary>
        /// 收付息方向
        /// </summary>
        public string PySdDrwSdInd { get; set; }

        /// <summary>
        /// 需补充材料说明
        /// </summary>
        public string NdSplmtMtrlDsc { get; set; }

        /// <summary>
        /// 转Rtf日期
        /// </summary>
        public string RtfdDt { get; set; }

        /// <summary>
        /// 复核时间
        /// </summary>
        public string AprvTm { get; set; }
    }
}
