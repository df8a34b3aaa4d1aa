/*
 * Code-behind that only loads the window's XAML through InitializeComponent and adds no logic of
 * its own.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.CurrencyMarket.View
{
    /// <summary>
    /// CatpitalOfferEditWindow.xaml 的交互逻辑
    /// </summary>
    public partial class CatpitalOfferEditWindow : BaseWindow
    {
        public CatpitalOfferEditWindow()
        {
            InitializeComponent();
        }
    }
}
