/*
 * Window shell on the framework's BaseWindow that only loads its XAML layout; no behaviour is
 * added here.
 */
using System.Windows;
using System.Windows.Controls;
using Allemex.Common.Cache.Model;
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Cmdty
{
    public partial class ChangeOrderWindow : BaseWindow
    {
        public ChangeOrderWindow()
        {
            InitializeComponent();

        }

    }
}
