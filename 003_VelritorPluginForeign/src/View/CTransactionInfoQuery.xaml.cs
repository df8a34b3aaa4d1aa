/*
 * Code-behind for a WPF page derived from BasePage; all of its visible content and bindings come
 * from its XAML file.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Allemex.Communication;
using Allemex.Common.UIFrame.TabPanel;
using GalaSoft.MvvmLight.Messaging;
using Velritor.Frame;
using System.Windows.Controls.Primitives;
using LiveCharts;

namespace Velritor.Plugin.Foreign.View
{
    /// <summary>
    /// 交易查询
    /// </summary>
    public partial class CTransactionInfoQuery : BasePage
    {
        public CTransactionInfoQuery()
        {
            // Must run before any code touches named elements, because the markup assigns those
            // fields only during this call.
            InitializeComponent();
        }
    }
}
