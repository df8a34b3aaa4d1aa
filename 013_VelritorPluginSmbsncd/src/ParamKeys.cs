namespace Velritor.plugin.Smbsncd
{
    /// <summary>
    /// Parameter lookup keys for code tables; each value must match the key the lookup expects.
    /// </summary>
    public class ParamKeys
    {
        /// <summary>
        /// 投资平台存单期安排状态代码
        /// </summary>
        public const string KeyInvtPltfrmPDAncStCd = "156801";

        /// <summary>
        /// 债券付息方式
        /// </summary>
        public const string KeyBondCpnTpCd = "118167";

        /// <summary>
        /// 债券期限类型
        /// </summary>
        public const string KeyBondDdlnTpCd = "141202";
        /// <summary>
        /// 产品付息频率
        /// </summary>
        public const string KeyIntPymtFrq = "301698";

        /// <summary>
        /// 小金博客户认购订单状态
        /// </summary>
        public const string KeyCstBidOrdrStCd = "321870";
        /// <summary>
        /// 基准利率类型
        /// </summary>
        public const string KeyBsIRtTpCd = "117229";
    }
}
