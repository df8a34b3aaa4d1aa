using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Rate.Model
{
    /// <summary>
    /// Inherits BaseViewModel but the properties are plain auto-properties without notification.
    /// </summary>
    public class BondCdGroupModel : BaseViewModel
    {
        /// <summary>
        /// 交易方代码
        /// </summary>
        public string FnMkImtECD { get; set; }
        /// <summary>
        /// 交易方名称
        /// </summary>
        public string FnMkImtShrtNm { get; set; }
        /// <summary>
        /// 债券代码
        /// </summary>
        public string BondCd { get; set; }
        /// <summary>
        /// 场所名称
        /// </summary>
        public string MktCd { get; set; }
        /// <summary>
        /// 债券类型
        /// </summary>
        public string BondTpCd { get; set; }
    }
}
