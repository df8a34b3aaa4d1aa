/*
 * Window shell on the framework's BaseWindow that only loads its XAML layout and adds no
 * behaviour.
 */
using System.Windows;
using System.Windows.Controls;
using Allemex.Common.Cache.Model;
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Cmdty
{
    public partial class NormalOrderWindow : BaseWindow
    {
        public NormalOrderWindow()
        {
            InitializeComponent();
            
        }

    }
}
