using GalaSoft.MvvmLight.Messaging;

namespace Velritor.Plugin.CurrencyMarket.ViewModel
{
        /// <summary>
    /// 执行更新对象的属性时
    /// </summary>
    public delegate void HasUpdate();
}
namespace Velritor.Plugin.CurrencyMarket.Model
{
    /// <summary>
    /// 选择订单列表中元素时
    /// </summary>
    public delegate void HasCheckedChanged();

}
