namespace Velritor.Plugin.Rate.Model
{
    /// <summary>
    /// 复核信息
    /// </summary>
    public class AprvInfGRP
    {
        /// <summary>
        /// 下一步主管柜员ID
        /// </summary>
        public string NextAprvPsnID { get; set; }

        /// <summary>
        /// 下一步主管柜员名称
        /// </summary>
        public string NextAprvPsnNm { get; set; }

        /// <summary>
        /// 下一步棚首柜员ID
        /// </summary>
        public string NxtStepPcsgPsnPID { get; set; }

        /// <summary>
        /// 下一步棚首柜员姓名
        /// </summary>
        public string NxtStepPcsgPsnPstNm { get; set; }

        /// <summary>
        /// 三级分类状态
        /// </summary>
        public string FnMktMgTpCd { get; set; }

        /// <summary>
        /// 复核意见
        /// </summary>
        public string ChkOpin { get; set; }
    }
}
