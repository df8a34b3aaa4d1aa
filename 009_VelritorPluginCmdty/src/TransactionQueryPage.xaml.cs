using Velritor.Plugin.Cmdty.Model;
using Allemex.Common;
using Allemex.Common.Cache.Model;
using Allemex.Common.DataModel.GeneralDataGrid;
using Allemex.Common.Tools;
using Allemex.Common.Tools.Logger;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.VO.P8.A0551C421;
using Allemex.Communication.VO.P8.A0551C469;
using GalaSoft.MvvmLight.Messaging;
using System.Windows.Controls;
using System.Windows.Resources;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 交易查询控件
    /// </summary>
    public partial class TransactionQueryPage : Allemex.Common.UIFrame.TabPanel.BasePage
    {
        public TransactionQueryPage()
        {
            // This page only loads its XAML; it holds no logic of its own.
            InitializeComponent();
        }

    }
}
