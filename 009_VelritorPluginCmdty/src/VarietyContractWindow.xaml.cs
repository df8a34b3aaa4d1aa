/*
 * Code-behind for the contract filter dialog; the constructor only loads the window's XAML markup
 * through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 品种合约筛选条件
    /// </summary>
    public partial class VarietyContractWindow : BaseWindow
    {
        public VarietyContractWindow()
        {
            InitializeComponent();
        }
    }
}
