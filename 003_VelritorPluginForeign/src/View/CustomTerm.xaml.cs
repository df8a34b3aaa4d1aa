/*
 * Window whose code only loads its XAML layout on top of BaseWindow.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Foreign.View
{ 
    public partial class CustomTerm : BaseWindow
    {
        public CustomTerm()
        {
            InitializeComponent();
        }
    }
}
