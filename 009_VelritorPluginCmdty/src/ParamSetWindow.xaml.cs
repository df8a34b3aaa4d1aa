//-----------------------------------------------------------------------
// 文件名：ParamSetWindow.cs
// 文件功能描述：设置交易参数
//-----------------------------------------------------------------------
using System.Windows;
using System.Windows.Controls;
using Allemex.Communication.Msg;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 设置交易参数窗口
    /// </summary>
    public partial class ParamSetWindow : BaseWindow
    {
        public ParamSetWindow()
        {
            // Builds the controls declared in ParamSetWindow.xaml; the constructor sets no
            // DataContext, so the binding source must come from the XAML or from whoever opens the
            // window.
            InitializeComponent();
        }
    }
}
