/*
 * Bindable variety-limit row built on BaseObservableObject. It holds a variety ID, a sub-variety
 * name, and buy and sell position limits as strings, plus a ParentCodeId.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Manage.Model
{
    /// <summary>
    /// 品种限额
    /// </summary>
    public class VrtyLimitModel : BaseObservableObject
    {
        /// <summary>
        /// 父级代码专门用于权限
        /// </summary>
        public string ParentCodeId { get; set; }
        /// <summary>
        /// 品种ID
        /// </summary>
        private string cmdtyARVrtyID;
        /// <summary>
        /// 品种ID
        /// </summary>
        public string CmdtyARVrtyID
        {
            get { return this.cmdtyARVrtyID; }
            // Set comes from BaseObservableObject; ParentCodeId above is a plain auto-property and
            // does not go through it.
            set { Set(() => CmdtyARVrtyID, ref this.cmdtyARVrtyID, value); }
        }

        /// <summary>
        /// 品种子类名称
        /// </summary>
        private string subVarietyItemName;
        /// <summary>
        /// 品种子类名称
        /// </summary>
        public string SubVarietyItemName
        {
            get { return this.subVarietyItemName; }
            set { Set(() => SubVarietyItemName, ref this.subVarietyItemName, value); }
        }

        /// <summary>
        /// 买入持仓限额
        /// </summary>
        private string bullPosQotTNum;
        /// <summary>
        /// 买入持仓限额
        /// </summary>
        public string BullPosQotTNum
        {
            get { return this.bullPosQotTNum; }
            // Limits are strings, so empty or non-numeric text is accepted here, and any numeric
            // comparison must convert first.
            set { Set(() => BullPosQotTNum, ref this.bullPosQotTNum, value); }
        }

        /// <summary>
        /// 卖出持仓限额
        /// </summary>
        private string bearPosQotTNum;
        /// <summary>
        /// 卖出持仓限额
        /// </summary>
        public string BearPosQotTNum
        {
            get { return this.bearPosQotTNum; }
            // The buy and sell limits are set separately; nothing here relates one to the other.
            set { Set(() => BearPosQotTNum, ref this.bearPosQotTNum, value); }
        }
    }
}
