/*
 * Holds one reminder-type row of the FX alert setting: the type id and display value, the SMS and
 * system-alert flags, a product source list and two selection properties, a single product id and
 * a multi-selection. Each property goes through MvvmLight's Set, which raises PropertyChanged only
 * when the new value differs; for collections it compares references. No logic here links the
 * properties, so keeping the selections consistent with ProductDataSource is left to whoever fills
 * them.
 */
using Allemex.Common.Cache.Model;
using GalaSoft.MvvmLight;
using System.Collections.ObjectModel;

namespace Velritor.Plugin.Manage.Model
{
    /// <summary>
    /// 外汇预警设置提示属性Model
    /// </summary>
    public class FxRateRmndrTpModel : ObservableObject
    {
        #region 私有字段

        /// <summary>
        /// 提醒类型
        /// </summary>
        private string rmndrTpId;

        /// <summary>
        /// 提醒类型值
        /// </summary>
        private string rmndrTpVal;

        /// <summary>
        /// 短信提醒标志
        /// </summary>
        private bool shortMsgFlag;

        /// <summary>
        /// 系统提醒标志
        /// </summary>
        private bool systemAlterFlag;

        /// <summary>
        /// 产品数据源
        /// </summary>
        private ObservableCollection<ProductInfo> productDataSource;

        /// <summary>
        /// 选中的品种
        /// </summary>
        private string selectedProductId;

        /// <summary>
        /// 选中的产品ids
        /// </summary>
        private ObservableCollection<object> selectedProducts;
        #endregion 私有字段

        #region 属性

        /// <summary>
        /// 提醒类型
        /// </summary>
        public string RmndrTpId
        {
            get
            {
                return rmndrTpId;
            }
            set
            {
                Set(() => RmndrTpId, ref rmndrTpId, value);
            }
        }

        /// <summary>
        /// 提醒类型值
        /// </summary>
        public string RmndrTpVal
        {
            get
            {
                return rmndrTpVal;
            }
            set
            {
                Set(() => RmndrTpVal, ref rmndrTpVal, value);
            }
        }

        /// <summary>
        /// 短信提醒标志
        /// </summary>
        public bool ShortMsgFlag
        {
            get
            {
                return shortMsgFlag;
            }
            set
            {
                // The two flags are separate booleans, and both may be true at once.
                Set(() => ShortMsgFlag, ref shortMsgFlag, value);
            }
        }

        /// <summary>
        /// 系统提醒标志
        /// </summary>
        public bool SystemAlterFlag
        {
            get
            {
                return systemAlterFlag;
            }
            set
            {
                Set(() => SystemAlterFlag, ref systemAlterFlag, value);
            }
        }

        /// <summary>
        /// 产品数据源
        /// </summary>
        public ObservableCollection<ProductInfo> ProductDataSource
        {
            get
            {
                // Starts null. Replacing it leaves SelectedProductId and SelectedProducts
                // untouched.
                return productDataSource;
            }
            set
            {
                Set(() => ProductDataSource, ref productDataSource, value);
            }
        }

        /// <summary>
        /// 选中的品种
        /// </summary>
        public string SelectedProductId
        {
            get
            {
                return selectedProductId;
            }
            set
            {
                // Independent of SelectedProducts: setting one does not update the other.
                Set(() => SelectedProductId, ref selectedProductId, value);
            }
        }

        /// <summary>
        /// 选中的产品ids
        /// </summary>
        public ObservableCollection<object> SelectedProducts
        {
            get
            {
                return selectedProducts;
            }
            set
            {
                // Items are typed as object, so readers must cast them. Adding to the existing
                // collection does not raise PropertyChanged for this property; only assigning a
                // different instance does.
                Set(() => SelectedProducts, ref selectedProducts, value);
            }
        }
        #endregion 属性
    }
}
