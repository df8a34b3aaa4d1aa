/*
 * Builds the page's content from its XAML markup when constructed.
 */
using GalaSoft.MvvmLight.Command;

namespace Velritor.Plugin.Cmdty
{
    public partial class SettleInfoPage
    {
        public SettleInfoPage()
        {
            InitializeComponent();
        }
    }
}
