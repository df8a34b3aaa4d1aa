namespace Velritor.Plugin.Cmdty
{   
    /// <summary>
    /// 快速交易操作类型
    /// </summary>
    public enum EnumQuickOpType
    {
        /// <summary>
        /// ParamSet is 0, so it is the default value of this enum.
        /// </summary>
        ParamSet=0, //参数设置
        QtnShow = 1,//报价展示
        KLineShow = 2,  //开平展示
        ClickTypeShow = 3,//点择展示
        BlockTypeShow = 4, //快速交易展示
        LockBlock = 5 //锁定委托块
    }    
}
