/*
 * Code-behind for the my-delegation page, which only builds its XAML-defined view.
 */
using Velritor.Frame.CommonControl;
using Velritor.Frame.CommonControl.DateRange;
using Allemex.Common.StaticData;
using Allemex.Common.UIFrame;
using Allemex.Common.UIFrame.TabPanel;
using System.ComponentModel.Composition;



namespace Velritor.Plugin.Bond.View
{
    /// <summary>
    /// 交易管理/债券天标
    /// 我的委托
    /// </summary>
    public partial class MyDelegatePage : BasePage
    {
        /// <summary>
        /// InitializeComponent must run first so that named XAML elements exist before use.
        /// </summary>
        public MyDelegatePage()
        {
            InitializeComponent();
        }
    }
}
