namespace Velritor.Plugin.Cmdty
{     
    /// <summary>
    /// 保存至本地参数信息
    /// </summary>
    public enum EnumParamSavedLocalInfo
    {
        /// <summary>
        /// Numbered implicitly from 0 by order, so adding members in the middle shifts the later
        /// values.
        /// </summary>
        A0551C450, //本地保存交易员信息
        IsReadedRiskWarningMess, //风险提示框信息
        AtchVNo, //04当前,改单刷新后的8位附件编号  
        OldAtchVNo //改单前的8位附件编号
    }
}
