/*
 * Code-behind for the settlement account window opened from my delegation trades, which only
 * constructs its XAML view.
 */
using Velritor.Frame.CommonControl;
using Allemex.Common.UIFrame.View;
using GalaSoft.MvvmLight.Messaging;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight;
using Velritor.Plugin.Bond.Model;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame;
using Allemex.Core;
using Allemex.MQ;
using System.Windows.Media.TextFormatting;

namespace Velritor.Plugin.Bond.View
{
    /// <summary>
    /// 我的委托交易/结算账户
    /// </summary>
    public partial class SettleAccountWindow : BaseWindow
    {
        /// <summary>
        /// InitializeComponent builds the window's XAML-declared controls; named elements are
        /// unavailable until it runs.
        /// </summary>
        public SettleAccountWindow()
        {
            InitializeComponent();
        }

    }
}
