/*
 * A modal dialog that lets the caller pick how orders are placed: the common block, or a quick
 * block with single or double click. The button handlers write the choice to BlockType and
 * ClickType and set DialogResult, so the caller reads both properties once the dialog returns
 * true. A check box enables or disables the quick controls as a group. The blue or white image
 * sets are swapped to match the current skin at construction and on every theme change.
 */
using System.Windows;
using System.Windows.Controls;
using Allemex.Common.UIFrame.View;
using Allemex.Core.Skin;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 弹出窗委托方式设置button
    /// </summary>
    public partial class EntrustBlockTypeSetWindow : BaseWindow
    {
        /// <summary>
        /// Set only by the two button handlers, so it is meaningful only after the dialog returns
        /// true.
        /// </summary>
        public EnumEntrustBlockType BlockType { get; set; }

        /// <summary>
        /// None for the common block; SingleClick or DoubleClick for the quick block, taken from
        /// the radio buttons.
        /// </summary>
        public EnumEntrustClickType ClickType { get; set; }

        public EntrustBlockTypeSetWindow()
        {
            InitializeComponent();

            // Applies the current skin before first display; the subscription below keeps the
            // images in step with later theme changes.
            ChangeImage();
            ThemeManager.Instance.ThemeChangeEvent += new ThemeManager.ThemeChange(Instance_ThemeChangeEvent);
        }

        void Instance_ThemeChangeEvent()
        {
            ChangeImage();
        }

        private void ChangeImage()
        {
            // Only DarkBlue shows the blue images. Every other skin shows the white set.
            if (ThemeManager.Instance.CurrentSkin == SkinEnum.DarkBlue.ToString())
            {
                this.blueNormalOrderSet.Visibility = Visibility.Visible;
                this.blueQuickOrderSet.Visibility = Visibility.Visible;
                this.whiteNormalOrderSet.Visibility = Visibility.Collapsed;
                this.whiteQuickOrderSet.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.blueNormalOrderSet.Visibility = Visibility.Collapsed;
                this.blueQuickOrderSet.Visibility = Visibility.Collapsed;
                this.whiteNormalOrderSet.Visibility = Visibility.Visible;
                this.whiteQuickOrderSet.Visibility = Visibility.Visible;
            }
        }

        private void btnCommon_Click(object sender, RoutedEventArgs e)
        {
            this.BlockType = EnumEntrustBlockType.Common;
            this.ClickType = EnumEntrustClickType.None;
            // On a window opened with ShowDialog, setting DialogResult closes it and makes
            // ShowDialog return true.
            this.DialogResult = true;
        }

        private void btnQuick_Click(object sender, RoutedEventArgs e)
        {
            this.BlockType = EnumEntrustBlockType.Quick;
            // IsChecked is a nullable bool, so an unset state is treated as not single and falls
            // through to DoubleClick.
            if (radBtnSigle.IsChecked == true)
            {
                this.ClickType = EnumEntrustClickType.SingleClick;
            }
            else
            {
                this.ClickType = EnumEntrustClickType.DoubleClick;
            }
            this.DialogResult = true;
        }

        private void chkQuickStart_Checked(object sender, RoutedEventArgs e)
        {
            // The quick button and both click-mode radios are enabled together, so a quick choice
            // always comes with a click mode.
            this.btnQuick.IsEnabled = true;
            this.radBtnSigle.IsEnabled = true;
            this.radBtnDouble.IsEnabled = true;
        }

        private void chkQuickStart_Unchecked(object sender, RoutedEventArgs e)
        {
            this.btnQuick.IsEnabled = false;
            this.radBtnSigle.IsEnabled = false;
            this.radBtnDouble.IsEnabled = false;
        }

        public void SetCommonButtonEnable()
        {
            // Disables the common-block button, leaving only the quick choice open to the user.
            this.btnCommon.IsEnabled = false;
        }
    }
}
