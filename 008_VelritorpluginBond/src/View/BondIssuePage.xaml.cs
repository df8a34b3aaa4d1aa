/*
 * Code-behind for the bond issue page, whose only logic is two input filters that let only digits
 * be typed into the issue-year start and end boxes.
 */
using Velritor.Frame.CommonControl;
using Velritor.Frame.CommonControl.DateRange;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.TabPanel;
using GalaSoft.MvvmLight.Messaging;
using System.ComponentModel.Composition;
using System.Windows.Input;



namespace Velritor.Plugin.Bond.View
{
    /// <summary>
    /// 交易管理/债券天标
    /// 债券发行
    /// </summary>
    public partial class BondIssuePage : BasePage
    {
        public BondIssuePage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting Handled to true cancels the typed text before it reaches the box; the pattern
        /// accepts text only if it starts with an ASCII digit and continues with digits.
        /// </summary>
        private void txtIssueYearSt_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Null or empty input leaves Handled untouched, so that input passes through.
            if (e.Text != null && e.Text != string.Empty)
            {
                System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"^[0-9]\d*$");
                e.Handled = !reg.IsMatch(e.Text);
            }
        }

        /// <summary>
        /// Applies the same digit-only rule to the end-year box.
        /// </summary>
        private void txtIssueYearEd_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (e.Text != null && e.Text != string.Empty)
            {
                System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"^[0-9]\d*$");
                e.Handled = !reg.IsMatch(e.Text);
            }
        }
    }
}
