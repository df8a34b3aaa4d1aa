/*
 * Code-behind for the trustee account window opened from my delegation trades, which only
 * constructs its XAML view.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Bond.Model;
using Allemex.Common.UIFrame.View;
using GalaSoft.MvvmLight.Messaging;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame;
using System.Windows.Media.TextFormatting;

namespace Velritor.Plugin.Bond.View
{
    /// <summary>
    /// 我的委托交易/托管账户
    /// </summary>
    public partial class TrusteeAccountWindow : BaseWindow
    {
        /// <summary>
        /// InitializeComponent builds the XAML-declared controls, and must precede any access to
        /// them.
        /// </summary>
        public TrusteeAccountWindow()
        {
            InitializeComponent();
        }
    }
}
