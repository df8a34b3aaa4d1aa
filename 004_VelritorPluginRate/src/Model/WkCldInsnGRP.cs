namespace Velritor.Plugin.Rate.Model
{
    /// <summary>
    /// Links a pay or receive side, given by PySdDrwSdInd, to a work-calendar ID and the purpose
    /// that calendar serves.
    /// </summary>
    public class WkCldInsnGRP
    {
        /// <summary>
        /// 收付息方向
        /// </summary>
        public string PySdDrwSdInd { get; set; }

        /// <summary>
        /// 工作日历
        /// </summary>
        public string DrvtWkCldID { get; set; }

        /// <summary>
        /// 工作日历 用途
        /// </summary>
        public string DrvtWkCldUseTpCd { get; set; }
    }
}
