using GalaSoft.MvvmLight;

namespace Velritor.Plugin.Manage.Model
{
    /// <summary>
    /// 关系模型
    /// </summary>
    public class RelationModel : ObservableObject
    {
        /// <summary>
        /// 名称
        /// </summary>
        private string name;
        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            // A generic name/value pair whose properties notify on change.
            get { return this.name; }
            set { Set(() => Name, ref this.name, value); }
        }

        /// <summary>
        /// 值
        /// </summary>
        private string values;
        /// <summary>
        /// 值
        /// </summary>
        public string Values
        {
            // Values is a single string despite its plural name.
            get { return this.values; }
            set { Set(() => Values, ref this.values, value); }
        }
    }
}
