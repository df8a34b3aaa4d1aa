/*
 * Modal dialog that shows one valuation figure, bound through the WorthValue dependency property,
 * and closes from its button.
 */
using Allemex.Common.UIFrame.View;
using Allemex.Core.Extension;
using Allemex.Communication;
using System.Data;
using System.Windows;
using System.Windows.Controls;

namespace Velritor.Plugin.Foreign
{
    /// <summary>
    /// ValuationReportWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ValuationReportWindow : BaseWindow
    {
        public ValuationReportWindow()
        {
            InitializeComponent();
        }

        

        public string WorthValue
        {
            get { return (string)this.GetValue(WorthValueProperty); }
            set { this.SetValue(WorthValueProperty, value); }
        }

        /// <summary>
        /// Registered with a null default, so the bound display stays empty until Show sets a
        /// value.
        /// </summary>
        public static readonly DependencyProperty WorthValueProperty = DependencyProperty.Register("WorthValue", typeof(string), typeof(ValuationReportWindow), new PropertyMetadata(null));



        /// <summary>
        /// Formats the figure through ToNumberStrFormat with the N2 pattern, then blocks in
        /// ShowDialog and returns its result.
        /// </summary>
        public bool? Show(string worthValue)
        {
            this.WorthValue = worthValue.ToNumberStrFormat("N2");

            return this.ShowDialog();
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }



    }
}
