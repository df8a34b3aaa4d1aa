/*
 * User control that exposes its view model as a dependency property, so XAML can bind a
 * FiveStageViewModel into it.
 */
using GalaSoft.MvvmLight.Messaging;
using System.Windows.Controls;
using Velritor.Plugin.Cmdty;
using System.Windows;
using Allemex.Common;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 五档报价控件
    /// </summary>
    public partial class FiveStage : System.Windows.Controls.UserControl
    {
        public FiveStageViewModel FiveStageViewModel
        {
            get { return (FiveStageViewModel)GetValue(QuotationListModelProperty); }
            set { SetValue(QuotationListModelProperty, value); }
        }

        /// <summary>
        /// The property is registered under the name "FiveStageViewModel" with a null default.
        /// Bindings go straight to this registration, so the CLR wrapper above must only call
        /// GetValue and SetValue.
        /// </summary>
        public static readonly DependencyProperty QuotationListModelProperty = DependencyProperty.Register("FiveStageViewModel", typeof(FiveStageViewModel), typeof(FiveStage), new PropertyMetadata(null));

        public FiveStage()
        {
            InitializeComponent();
        }
    }
}
