/*
 * Code-behind for a page whose constructor only builds its XAML-declared content.
 */
using System.Windows;

namespace Velritor.Plugin.Rate.View
{
    /// <summary>
    /// 期权部新建利率交易
    /// </summary>
    public partial class RateCreatNewRateTradePage
    {
        public RateCreatNewRateTradePage()
        {
            InitializeComponent();
        }
    }
}
