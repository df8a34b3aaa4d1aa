/*
 * View model for a news detail view. Its constructor is empty and it adds no members, so
 * everything it offers comes from BaseViewModel.
 */
using GalaSoft.MvvmLight.Threading;
using Allemex.Common.UIFrame.View;
using System.Windows;
using Allemex.Common.UIFrame;
using Allemex.Core.Skin;
using Allemex.Core.Logger;
using Allemex.Core.Ex;
using Allemex.Communication.Msg;

using Allemex.Core.Extension;
using Velritor.Plugin.Info.Model;
using Velritor.Plugin.Info.Bll.Interface;

using Velritor.Frame;
using Velritor.Frame.CommonControl;
using Velritor.Frame.Model;
using Allemex.Core.Server;
using Allemex.Common.UIFrame.TabPanel;

namespace Velritor.Plugin.Info.ViewModel
{
    public class NewsInfoDetailViewModel : BaseViewModel
    {
        public NewsInfoDetailViewModel()
        {


        }

    }
}
