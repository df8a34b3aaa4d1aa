/*
 * Dialog for choosing one OprItem from AuthorizerList. The result is read from SelectUserValue
 * after the dialog returns true.
 */
using System.Windows;
using Velritor.Frame.CommonControl;
using Allemex.Common.UIFrame.View;
using Allemex.Communication.VO.P8.A0551R419;
using ComboBoxEx = Velritor.Frame.CommonControl.ComboBoxEx;

namespace Velritor.Plugin.Rate.View
{
    /// <summary>
    /// 选择授权人
    /// </summary>
    public partial class AuthorizerWindow
    {
        public OprItem SelectUserValue;
        public AuthorizerWindow()
        {
            InitializeComponent();
        }

        private void BtnConfirm_Click(object sender, RoutedEventArgs e)
        {
            AuthorizerList.DisplayMemberPath = "EntpOprNm";
            AuthorizerList.SelectedValuePath = "EntpOprID";

           
            // With nothing selected, confirming does nothing and the dialog stays open. Setting
            // DialogResult to true closes a window shown with ShowDialog.
            if (AuthorizerList.SelectedItem == null)
            {
                return;
            }

            SelectUserValue = ((OprItem)AuthorizerList.SelectedItem);

            DialogResult = true;
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            
        }
    }
}
