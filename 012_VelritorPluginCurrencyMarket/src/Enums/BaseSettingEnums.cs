namespace Velritor.Plugin.CurrencyMarket.Enums
{
    /// <summary>
    /// 操作标识
    /// </summary>
    public enum MnpltIndEnums
    {
        /// <summary>
        /// 新增
        /// </summary>
        [System.ComponentModel.Description("新增")]
        Add = 0,

        /// <summary>
        /// 修改
        /// </summary>
        [System.ComponentModel.Description("修改")]
        Update = 1,
    }

    /// <summary>
    /// 服务Id
    /// </summary>
    public enum ServiceIdEnums
    {
        /// <summary>
        /// 获取客户所属分社下的基本信息
        /// </summary>
        [System.ComponentModel.Description("A0541H200")]
        A0541H200 = 0,
        /// <summary>
        /// 获取客户产品列表信息
        /// </summary>
        [System.ComponentModel.Description("A0541H214")]
        A0541H214 = 1,
        /// <summary>
        /// 根据资金报价服务查询指定的报价交易信息
        /// </summary>
        [System.ComponentModel.Description("A0541H217")]
        A0541H217 = 2,
        /// <summary>
        /// 查询历史订单
        /// </summary>
        [System.ComponentModel.Description("A0541H234")]
        A0541H234 = 3,
        /// <summary>
        /// 查询报价交易
        /// </summary>
        [System.ComponentModel.Description("A0541H236")]
        A0541H236 = 4,
        /// <summary>
        /// 做一笔新报价或者修改报价交易信息
        /// </summary>
        [System.ComponentModel.Description("A0541H237")]
        A0541H237 = 5,
        /// <summary>
        /// 撤销报价交易
        /// </summary>
        [System.ComponentModel.Description("A0541H238")]
        A0541H238 = 6,
        /// <summary>
        /// 资金交易历史订单导出为Excel服务
        /// </summary>
        [System.ComponentModel.Description("A0541H239")]
        A0541H239 = 7,
        /// <summary>
        /// 获取当前客户的额度
        /// </summary>
        [System.ComponentModel.Description("A0541H242")]
        A0541H242 = 8,
        /// <summary>
        /// 获取客户所属机构下的交易员列表信息
        /// </summary>
        [System.ComponentModel.Description("A0541ET13")]
        A0541ET13 = 9,
        /// <summary>
        /// 文件下载
        /// </summary>
        [System.ComponentModel.Description("A0541PD01")]
        A0541PD01 = 10,
    }
}
