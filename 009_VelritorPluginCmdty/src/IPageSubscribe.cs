using Velritor.Plugin.Cmdty.Model;
using GalaSoft.MvvmLight.Messaging;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 订阅
    /// </summary>
    public interface  IPageSubscribe
    {
        /// <summary>
        /// 订阅主题
        /// </summary>
        void Subscribe();

        /// <summary>
        /// 是否已激活
        /// </summary>
        bool IsActive { get; set; }

        /// <summary>
        /// 是否已订阅
        /// </summary>
        bool IsSubscribed { get; set; }
    }
}
