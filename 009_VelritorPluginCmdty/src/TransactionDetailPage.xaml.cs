/*
 * Code-behind for a page derived from BasePage; its constructor only loads the XAML-defined
 * content and adds no further logic.
 */
using System.Windows;
using System.Windows.Controls;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication;
using Allemex.Common.UIFrame;
using Allemex.Common;
using Newtonsoft.Json;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// Interaction logic for TransactionDetailPage.xaml
    /// </summary>
    public partial class TransactionDetailPage : BasePage
    {
        public TransactionDetailPage()
        {
            InitializeComponent();
        }
    }
}
