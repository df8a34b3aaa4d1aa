namespace Allemex.Common.Handle
{
    /// <summary>
    /// Names of the cached tables. The member names match the interface ids used in the VO
    /// namespaces.
    /// </summary>
    public enum CacheTables
    {
        P1030C004,//功能模块
        P1030C005,//参数表
        A0541ET19,//产品表
        A0541ET26,//产品参与人表
        A0541ET04,//签约信息查询
        A0541ET62,//产品合约
        A0541ET53,//交易限制
        A0551PD01,//底层生成产品
        A0551EA27,//行业
        A0551EA21,//币对
        A0541H018,//发行期数
        /// <summary>
        /// Excludes the morning time point, the current date and T-1.
        /// </summary>
        P1551PC03,//市场业务查询_获取除了上午时点、当前日期和T-1个工作日外的所有业务阶段
        A0551C445 //获取商品合约数据
    }
}
