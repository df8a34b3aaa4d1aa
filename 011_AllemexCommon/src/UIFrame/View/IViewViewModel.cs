/*
 * View-model contract with load and unload hooks, a settable Window, a popup-close Action, a
 * loaded flag and an OrignFlowType.
 */
using GalaSoft.MvvmLight;
using System;
using System.Windows;
using Allemex.Common.UIFrame.Flow;

namespace Allemex.Common.UIFrame.View
{
    public interface IViewViewModel
    {
        void ViewLoaded();

        void ViewUnLoaded();
        Window Window { get; set; }
        Action ClosePopupWinAction { get; set; }

        bool IsViewLoaded { get; set; }

        FlowType OrignFlowType { set; get; }
    }
}
