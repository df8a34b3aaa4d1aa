namespace Velritor.Plugin.Cmdty
{   
    /// <summary>
    /// 委托报价块类型
    /// </summary>
    public enum EnumEntrustBlockType
    {
        /// <summary>
        /// Common is 0, so it is the default for an uninitialised field.
        /// </summary>
        Common = 0, //传统报价
        Quick = 1 //快速交易
    }
}
