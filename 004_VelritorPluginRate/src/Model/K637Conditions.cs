namespace Velritor.Plugin.Rate.Model
{
    /// <summary>
    /// K637检索条件
    /// </summary>
    public class K637Conditions
    {
        /// <summary>
        /// 经办ID
        /// </summary>
        public string BrEntrstAprvFormID { get; set; }
        /// <summary>
        /// 客户ID
        /// </summary>
        public string CstID { get; set; }
        /// <summary>
        /// 客户名称
        /// </summary>
        public string CstNm { get; set; }
        /// <summary>
        /// 下一步主管柜员号
        /// </summary>
        public string NextAprvPsnID { get; set; }
        /// <summary>
        /// 当前复核柜员名称
        /// </summary>
        public string NextAprvPsnNm { get; set; }
        /// <summary>
        /// 下一岗位棚首柜员号
        /// </summary>
        public string NxtStepPcsgPsnPID { get; set; }
        /// <summary>
        /// 下一岗位棚首柜员姓名
        /// </summary>
        public string NxtStepPcsgPsnPstNm { get; set; }
        /// <summary>
        /// 当前彻底主管柜员号
        /// </summary>
        public string AprvPsnID { get; set; }
        /// <summary>
        /// 当前主管柜员
        /// </summary>
        public string AprvPsnNm { get; set; }
        /// <summary>
        /// 主管关联人员ID
        /// </summary>
        public string CurAprvPsnPID { get; set; }
        /// <summary>
        /// 当前彻底主管柜员岗位
        /// </summary>
        public string CurAprvPsnPstNm { get; set; }
        /// <summary>
        /// 经办状态
        /// </summary>
        public string FnMktMgTpCd { get; set; }
        /// <summary>
        /// 审批意见
        /// </summary>
        public string ChkOpin { get; set; }

        /// <summary>
        /// 成功信息
        /// </summary>
        public string SuccessMessage { get; set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrMessage { get; set; }
    }
}
