/*
 * Confirmation window that exposes three string dependency properties, each with a null default,
 * for its XAML to bind to. The constructor fills the customer-name property from the current
 * company in the shared environment before the layout loads, so that name is set without any
 * caller involvement. The account and id properties stay null until a caller assigns them.
 */
using Allemex.Common.Env;
using Allemex.Common.UIFrame.View;
using System.Windows;
namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// SecDepConfirmWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SecDepConfirmWindow : BaseWindow
    {
        /// <summary>
        /// Registered with a null default, so a binding to the account reads null until a caller
        /// sets it.
        /// </summary>
        public static readonly DependencyProperty SecDepAccountProperty =
          DependencyProperty.Register("SecDepAccount", typeof(string), typeof(SecDepConfirmWindow), new PropertyMetadata(null));
        public string SecDepAccount
        {
            get { return (string)GetValue(SecDepAccountProperty); }
            set { SetValue(SecDepAccountProperty, value); }
        }

        public static readonly DependencyProperty SecDepIdProperty =
         DependencyProperty.Register("SecDepId", typeof(string), typeof(SecDepConfirmWindow), new PropertyMetadata(null));
        public string SecDepId
        {
            get { return (string)GetValue(SecDepIdProperty); }
            set { SetValue(SecDepIdProperty, value); }
        }

        public static readonly DependencyProperty SecDepCstNameProperty =
         DependencyProperty.Register("SecDepCstName", typeof(string), typeof(SecDepConfirmWindow), new PropertyMetadata(null));
        public string SecDepCstName
        {
            get { return (string)GetValue(SecDepCstNameProperty); }
            set { SetValue(SecDepCstNameProperty, value); }
        }
        public SecDepConfirmWindow()
        {
            // Assigned before InitializeComponent, so a value the XAML itself sets on this
            // property would replace the company name.
            SecDepCstName = Environments.Instance.CurCompany.CompanyNm;
            this.InitializeComponent();
        }
    }
}
