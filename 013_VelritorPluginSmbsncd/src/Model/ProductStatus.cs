namespace Velritor.plugin.Smbsncd.Model
{
    /// <summary>
    /// 存单行市状态(SMBSNCTFOFDEPOFRANCVoEx.State)
    /// </summary>
    public enum ProductStatus
    {
        /// <summary>
        /// 可认购
        /// </summary>
        CanBeClick = 1,

        /// <summary>
        /// 无剩余可认购数量，不可认购
        /// </summary>
        CanBeClickNoRemain = 2,

        /// <summary>
        /// 行情关闭，不可认购
        /// </summary>
        AlreadyClicked = 3
    }
}
