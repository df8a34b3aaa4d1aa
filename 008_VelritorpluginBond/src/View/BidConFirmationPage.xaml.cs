/*
 * Code-behind for a tab page that builds its XAML content and filters keyboard input on two text
 * boxes so that only digits can be typed into them.
 */
using System.Windows;
using Velritor.Plugin.Bond.ViewMode;
using Allemex.Common.UIFrame.TabPanel;
using System.Windows.Controls;
using System.Text.RegularExpressions;
using System.Windows.Input;

namespace Velritor.Plugin.Bond.View
{
    /// <summary>
    /// BidConFirmationPage.xaml 的交互逻辑
    /// </summary>
    public partial class BidConFirmationPage : BasePage
    {
        public BidConFirmationPage()
        {
            InitializeComponent();
        }

        #region//数字输入格式验证
        private void txtIssueYearSt_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Empty composition text returns early and leaves Handled false, so the input goes
            // through.
            if (e.Text == null || e.Text == string.Empty)
            {
                return;
            }

            // The pattern needs one or more digits, so "7" or "42" passes while "a" or "-" sets
            // Handled to true and the character never reaches the box.
            Regex reg = new Regex(@"^[0-9]\d*$");
            e.Handled = !reg.IsMatch(e.Text);
        }

        private void txtIssueYearEd_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (e.Text == null || e.Text == string.Empty)
            {
                return;
            }

            // This is the same digit-only check as the other box's handler, so a change to one
            // pattern should go into both.
            Regex reg = new Regex(@"^[0-9]\d*$");
            e.Handled = !reg.IsMatch(e.Text);
        }
        #endregion
    }
}
