/*
 * Hosts one order control inside a panel and can swap it between a normal and a quick layout while
 * keeping the same BlockOrderViewmodel. AddUserControl must run first, because ChangeStyle and
 * ChangeBindingEvent act on the hosted control it records. A static cover-panel event toggles the
 * view model's lock button, which stays disabled while the cover shows.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// Interaction logic for UCtrlCoverPanel.xaml
    /// </summary>
    public partial class UCtrlCoverPanel : UserControl
    {
        public UserControl UserControlInner { get; set; }

        public int WrappInde { get; set; }

        public UCtrlCoverPanel()
        {
            InitializeComponent();

            // Subscribes to a static event; the subscription is dropped on unload and restored on
            // load, so the event does not keep removed panels alive.
            CommonOperator.OnCoverPanelHideOrShowEvent += CommonOperator_OnCoverPanelHideOrShow;
            // Removing before adding keeps a single subscription when Loaded follows the
            // constructor's own subscription or fires again after a reload.
            Loaded += (s, e) =>
            {
                CommonOperator.OnCoverPanelHideOrShowEvent -= CommonOperator_OnCoverPanelHideOrShow;
                CommonOperator.OnCoverPanelHideOrShowEvent += CommonOperator_OnCoverPanelHideOrShow;
            };
            Unloaded += (s, e) => CommonOperator.OnCoverPanelHideOrShowEvent -= CommonOperator_OnCoverPanelHideOrShow;
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
        }
        
        public void CommonOperator_OnCoverPanelHideOrShow(bool IsShow)
        {
            if (UserControlInner != null)
            {
                // Only a BlockOrderViewmodel is affected; any other data context, or no hosted
                // control at all, means the event is ignored.
                var blockVM = UserControlInner.DataContext as BlockOrderViewmodel;
                if (blockVM != null)
                {
                    blockVM.BtnLockIsEnabled = !IsShow;
                }
            }
        }

        /// <summary>
        /// Records the control for later swaps and places it in CtrlPanel; a second call adds
        /// another child, but only the newest one is tracked.
        /// </summary>
        public void AddUserControl(UserControl ctrl)
        {
            UserControlInner = ctrl;
            CtrlPanel.Children.Add(ctrl);
        }

        public void ChangeStyle()
        {
            if (UserControlInner == null)
            {
                return;
            }
            try
            {
                if (UserControlInner is NormalOrderControl)
                {
                    var qCtrl = new QuickOrderControl();
                    var nCtrl = UserControlInner as NormalOrderControl;
                    var blockVM = nCtrl.DataContext as BlockOrderViewmodel;
                    // The old control drops its data context before the view model moves, so the
                    // two controls never share bindings to it.
                    nCtrl.DataContext = null;
                    qCtrl.DataContext = blockVM;
                    // The view model gets false when switching to the quick control here, and true
                    // in the reverse branch.
                    blockVM.ChangeStyle(false);
                    qCtrl.ParentPanel = nCtrl.ParentPanel;

                    CtrlPanel.Children.Remove(UserControlInner);
                    CtrlPanel.Children.Add(qCtrl);
                    UserControlInner = qCtrl;
                    // Only the quick layout needs its click mode reapplied after the swap.
                    ChangeBindingEvent();
                    if (blockVM != null)
                    {
                        var contractInfo = blockVM.Contract;
                        // When all three contract indicators equal "1", the control gets the
                        // taller minimum height, 370 for the quick layout here and 490 for the
                        // normal one; otherwise both layouts use 220.
                        if (contractInfo != null && contractInfo.BIOInd == "1" && contractInfo.FlrOTCIndCd == "1" && contractInfo.WthrStd3MARInd == "1")
                        {
                            UserControlInner.MinHeight = 370;
                        }
                        else
                        {
                            UserControlInner.MinHeight = 220;
                        }
                    }
                }
                else
                {
                    var nCtrl = new NormalOrderControl();
                    var qCtrl = UserControlInner as QuickOrderControl;
                    var blockVM = qCtrl.DataContext as BlockOrderViewmodel;
                    qCtrl.DataContext = null;
                    nCtrl.DataContext = blockVM;
                    blockVM.ChangeStyle(true);
                    nCtrl.ParentPanel = qCtrl.ParentPanel;
                    CtrlPanel.Children.Remove(UserControlInner);
                    CtrlPanel.Children.Add(nCtrl);
                    UserControlInner = nCtrl;
                    if (blockVM != null)
                    {
                        var contractInfo = blockVM.Contract;
                        if (contractInfo != null && contractInfo.BIOInd == "1" && contractInfo.FlrOTCIndCd == "1" && contractInfo.WthrStd3MARInd == "1")
                        {
                            UserControlInner.MinHeight = 490;
                        }
                        else
                        {
                            UserControlInner.MinHeight = 220;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception during the swap is logged, and the panel is left in whatever state
                // the swap had reached.
                Allemex.Core.Logger.LogHelper.Error("报价块模式转换报错", e);
            }
        }


        public void ChangeBindingEvent()
        {
            if (UserControlInner != null && !(UserControlInner is NormalOrderControl))
            {
                var quickOC = UserControlInner as QuickOrderControl;
                // Invokes the quick control's handler that matches the configured click type,
                // passing a null sender and null arguments: SingleClick runs Button_Click1,
                // DoubleClick runs Button_Click2, and any other value runs Button_Click.
                if (CommonOperator.EntrustClickType == EnumEntrustClickType.SingleClick)
                    quickOC.Button_Click1(null,null);
                else if (CommonOperator.EntrustClickType == EnumEntrustClickType.DoubleClick)
                    quickOC.Button_Click2(null, null);
                else
                    quickOC.Button_Click(null, null);
            }
        }
    }
}
