/*
 * Code-behind for the dialog window; the constructor only builds the XAML-defined content through
 * InitializeComponent and adds no logic of its own.
 */
using Velritor.Frame;
using Allemex.Common.UIFrame.View;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel.Composition;
using Allemex.Communication.VO.P1.P1030C005;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// ParamSingleSetWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ParamSingleSetWindow : Allemex.Common.UIFrame.View.BaseWindow
    {
        public ParamSingleSetWindow()
        {
            InitializeComponent();
        }
    }
}
