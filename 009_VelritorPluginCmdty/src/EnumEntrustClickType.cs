namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 委托方式点击类型
    /// </summary>
    public enum EnumEntrustClickType
    {
        /// <summary>
        /// None is 0, so an unset field means no click type is chosen.
        /// </summary>
        None =0, //无
        SingleClick =1, //单笔委托
        DoubleClick =2 //双笔报价
    }
}
