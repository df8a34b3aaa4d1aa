/*
 * Represents one reminder method as bindable state: ID and value strings, two separate delivery
 * flags for SMS and system pop-up, and an IsAllowChanged switch that starts as true.
 */
using GalaSoft.MvvmLight;

namespace Velritor.Plugin.Manage.Model
{
    /// <summary>
    /// 提醒方式
    /// </summary>
    public class RmndrTpModel : ObservableObject
    {
        /// <summary>
        /// 提醒方式ID
        /// </summary>
        private string rmndrTpId;
        /// <summary>
        /// 提醒方式ID
        /// </summary>
        public string RmndrTpId
        {
            get { return this.rmndrTpId; }
            // Raises PropertyChanged only when the ID actually changes.
            set { Set(() => RmndrTpId, ref this.rmndrTpId, value); }
        }

        /// <summary>
        /// 提醒方式值
        /// </summary>
        private string rmndrTpVal;
        /// <summary>
        /// 提醒方式值
        /// </summary>
        public string RmndrTpVal
        {
            get { return this.rmndrTpVal; }
            set { Set(() => RmndrTpVal, ref this.rmndrTpVal, value); }
        }

        /// <summary>
        /// 使用手机短信联络标志
        /// </summary>
        private bool shortMsgFlag;
        /// <summary>
        /// 使用手机短信联络标志
        /// </summary>
        public bool ShortMsgFlag
        {
            get { return this.shortMsgFlag; }
            // ShortMsgFlag and SystemAlterFlag are separate booleans, both false by default;
            // nothing here requires at least one of them to be set or prevents both being set.
            set { Set(() => ShortMsgFlag, ref this.shortMsgFlag, value); }
        }

        /// <summary>
        /// 系统弹屏标识
        /// </summary>
        private bool systemAlterFlag;
        /// <summary>
        /// 系统弹屏标识
        /// </summary>
        public bool SystemAlterFlag
        {
            get { return this.systemAlterFlag; }
            set { Set(() => SystemAlterFlag, ref this.systemAlterFlag, value); }
        }

        /// <summary>
        /// 是否允许更改
        /// </summary>
        private bool isAllowChanged = true;
        /// <summary>
        /// 是否允许更改
        /// </summary>
        public bool IsAllowChanged
        {
            get { return this.isAllowChanged; }
            // Defaults to true, so a new instance is editable until a caller sets it to false. The
            // class itself does not check this flag before accepting changes to the other
            // properties.
            set { Set(() => IsAllowChanged, ref this.isAllowChanged, value); }
        }
    }
}
