/*
 * Holds one reminder-type row of the Smbsncd alert setting: the type id and display value, the SMS
 * and system-alert flags, and the single product the alert applies to. TPSmbsncdSettingViewModel
 * creates one per reminder type with both flags on. On save it turns the flag pair into a
 * MSGEMAILTP code and ProductInfo's PdId into the request's product group. Properties use
 * MvvmLight's Set, so PropertyChanged fires only on a real change.
 */
using Allemex.Common.Cache.Model;
using GalaSoft.MvvmLight;

namespace Velritor.Plugin.Manage.Model
{
    /// <summary>
    /// 同业存单预警设置提示属性Model
    /// </summary>
    public class SmbsncdRmndrTpModel : ObservableObject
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
        private ProductInfo productInfo;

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
        public ProductInfo ProductInfo
        {
            get
            {
                // Unlike the FX model, this holds one ProductInfo rather than a list or a
                // selection. It is null when the product cache has no entry, and the save then
                // sends no product group for this type.
                return productInfo;
            }
            set
            {
                Set(() => ProductInfo, ref productInfo, value);
            }
        }
        #endregion 属性
    }
}
