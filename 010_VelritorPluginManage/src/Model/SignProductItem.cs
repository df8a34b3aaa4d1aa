/*
 * Groups one product type's signing details for a trader: two observable lists of SignProductInfo
 * rows, one for the trader's own signings and one for signings made through an agent, plus a
 * visibility flag and an enabled flag. The lists start as empty collections, so bindings see no
 * null unless a caller assigns one.
 */
using GalaSoft.MvvmLight;
using System.Collections.ObjectModel;
using System.Windows;

namespace Velritor.Plugin.Manage.Model
{
    /// <summary>
    /// 签约信息
    /// </summary>
    public class SignProductItem : ObservableObject
    {
        /// <summary>
        /// 产品类别
        /// </summary>
        private string productType;
        /// <summary>
        /// 产品类别
        /// </summary>
        public string ProductType
        {
            get { return this.productType; }
            // Set raises a notification only when the type string changes.
            set { Set(() => ProductType, ref this.productType, value); }
        }

        /// <summary>
        /// 产品Id
        /// </summary>
        private string productId;
        /// <summary>
        /// 产品Id
        /// </summary>
        public string ProductId
        {
            get { return this.productId; }
            set { Set(() => ProductId, ref this.productId, value); }
        }

        /// <summary>
        /// 交易员签约信息
        /// </summary>
        private ObservableCollection<SignProductInfo> signProductDataSource = new ObservableCollection<SignProductInfo>();
        /// <summary>
        /// 交易员签约信息
        /// </summary>
        public ObservableCollection<SignProductInfo> SignProductDataSource
        {
            get { return this.signProductDataSource; }
            // Replacing the collection raises PropertyChanged, so bindings switch to the new list;
            // adding or removing items raises only the collection's own CollectionChanged.
            set { Set(() => SignProductDataSource, ref this.signProductDataSource, value); }
        }

        /// <summary>
        /// 交易员代理签约信息
        /// </summary>
        private ObservableCollection<SignProductInfo> signProductValetDataSource = new ObservableCollection<SignProductInfo>();
        /// <summary>
        /// 交易员代理签约信息
        /// </summary>
        public ObservableCollection<SignProductInfo> SignProductValetDataSource
        {
            get { return this.signProductValetDataSource; }
            // Follows the same rules as SignProductDataSource. The two lists are separate
            // instances, and the same item can be added to both.
            set { Set(() => SignProductValetDataSource, ref this.signProductValetDataSource, value); }
        }

        /// <summary>
        /// 是否可编辑
        /// </summary>
        private Visibility isShow = Visibility.Collapsed;
        /// <summary>
        /// 是否可编辑
        /// </summary>
        public Visibility IsShow
        {
            get { return this.isShow; }
            // Starts Collapsed, so the editable parts stay hidden until it is set to Visible.
            set { Set(() => IsShow, ref this.isShow, value); }
        }

        /// <summary>
        /// 交易员授权状态
        /// </summary>
        private bool isEnabled;
        /// <summary>
        /// 交易员授权状态
        /// </summary>
        public bool IsEnabled
        {
            get { return this.isEnabled; }
            // Defaults to false; nothing in this class links it to IsShow.
            set { Set(() => IsEnabled, ref this.isEnabled, value); }
        }
    }
}
