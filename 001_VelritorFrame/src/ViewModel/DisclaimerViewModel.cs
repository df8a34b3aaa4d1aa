/*
 * Holds the texts of the disclaimer window as bindable properties. Each setter goes through
 * MvvmLight's Set, which stores the value and raises PropertyChanged only when it differs from the
 * current one. The constructor fixes the title to a constant heading and fills the summary and
 * body from its arguments. SubTitleContent is not set here and stays null until it is assigned.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Frame.ViewModel
{
    /// <summary>
    /// 免责声明 窗体ViewModel
    /// </summary>
    public class DisclaimerViewModel : BaseViewModel
    {
        #region  字段

        private string titleContent;
        private string subTitleContent;
        private string summary;
        private string content;

        #endregion

        #region 属性
        /// <summary>
        /// 大标题
        /// </summary>
        public string TitleContent
        {
            get
            {
                return titleContent;
            }
            set
            {
                // The lambda names the property for the change notification, so the event stays
                // tied to the property even if it is renamed.
                Set(() => TitleContent, ref titleContent, value);
            }
        }

        /// <summary>
        /// 副标题
        /// </summary>
        public string SubTitleContent
        {
            get
            {
                return subTitleContent;
            }
            set
            {
                Set(() => SubTitleContent, ref subTitleContent, value);
            }
        }

        /// <summary>
        /// 摘要
        /// </summary>
        public string Summary
        {
            get
            {
                return summary;
            }
            set
            {
                Set(() => Summary, ref summary, value);
            }
        }

        /// <summary>
        /// 免责内容
        /// </summary>
        public string Content
        {
            get
            {
                return content;
            }
            set
            {
                Set(() => Content, ref content, value);
            }
        }

        #endregion

        #region 构造函数
        /// <summary>
        /// 进行初始化
        /// </summary>
        /// <param name="summary">摘要</param>
        /// <param name="content">内容</param>
        public DisclaimerViewModel(string summary, string content)
        {
            this.TitleContent = "免责声明";
            this.Summary = summary;
            this.Content = content;
        }
        #endregion
    }
}
