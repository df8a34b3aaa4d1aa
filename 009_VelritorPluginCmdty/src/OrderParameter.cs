using Allemex.Common.Cache.Model;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 报价块跳转成交查询(指定反平)时传递的参数
    /// </summary>
    public class OrderParameter
    {
        /// <summary>
        /// 买卖方向("True"/"False")
        /// </summary>
        public string DirectionBool { get; set; }

        /// <summary>
        /// 合约
        /// </summary>
        public ContractInfo Contract { get; set; }

        /// <summary>
        /// 手数
        /// </summary>
        public string Hands { get; set; }
    }
}
