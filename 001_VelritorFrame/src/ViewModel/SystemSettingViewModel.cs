/*
 * Backs the settings dialog that edits the view scale. On load the stored zoom factor is shown as
 * a percentage. OK saves the edited value through SystemConfigHandler, raises the factor change so
 * listeners can react, and then closes the dialog. Cancel closes without saving.
 */
using Velritor.Frame.Helper;
using Allemex.Common.UIFrame.View;
using GalaSoft.MvvmLight.Command;
using System.Windows.Input;

namespace Velritor.Frame.ViewModel
{
    public class SystemSettingViewModel : BaseViewModel
    {
        #region 属性

        private double viewScale;
        /// <summary>
        /// 视图比例
        /// </summary>
        public double ViewScale
        {
            get
            {
                return viewScale;
            }
            set
            {
                Set(() => ViewScale, ref viewScale, value);
            }
        }

        private ICommand cancelCommand;
        /// <summary>
        /// 取消命令
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                return cancelCommand ?? (cancelCommand = new RelayCommand(Cancel));
            }
        }

        private ICommand oKCommand;
        /// <summary>
        /// 确认命令
        /// </summary>
        public ICommand OKCommand
        {
            get
            {
                return oKCommand ?? (oKCommand = new RelayCommand(OK));
            }
        }
        #endregion

        #region 方法

        public override void ViewLoaded()
        {
            base.ViewLoaded();
            InitSystemConfig();
        }

        /// <summary>
        /// 初始化系统配置信息
        /// </summary>
        private void InitSystemConfig()
        {
            double factor = SystemConfigHandler.Instance.Factor;
            // The factor is shown as a percent, so a stored 1.25 is displayed as 125.
            this.ViewScale = factor * 100;
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void Cancel()
        {
            // Edits to ViewScale are discarded because only OK writes them back.
            this.Window?.Close();
        }

        /// <summary>
        /// 确认
        /// </summary>
        private void OK()
        {
            //保存界面设置
            SystemConfigHandler.Instance.SetFactor(this.ViewScale, true);
            //触发缩放改变事件
            SystemConfigHandler.Instance.TriggerFactorChange();
            // Window is null-conditional, so with no attached window the setting is still saved
            // and only the close is skipped.
            this.Window?.Close();
        }
        #endregion
    }
}
