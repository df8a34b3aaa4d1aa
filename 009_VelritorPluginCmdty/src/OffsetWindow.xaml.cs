/*
 * Constructs the window by loading its layout and controls from XAML.
 */
using System.Windows;

namespace Velritor.Plugin.Cmdty
{
    public partial class OffsetWindow
    {
        public OffsetWindow()
        {
            InitializeComponent();
        }
    }
}
