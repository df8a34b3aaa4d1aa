/*
 * Keeps the transaction serial number given to the constructor and exposes a close command, built
 * on first access and then reused, that closes the panel's host window.
 */
using Allemex.Common.UIFrame.TabPanel;
using GalaSoft.MvvmLight.Command;
using System;
using System.Windows.Input;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// 额度分配 viewmodel
    /// </summary>
    public class QuotaApplicationOkViewModel : BasePanelItemViewModel
    {
        /// <summary>
        /// 交易流水号
        /// </summary>
        public String BsnId { get; set; }

        private ICommand closeCommand;
        /// <summary>
        /// 取消
        /// </summary>
        public ICommand CloseCommand { get { return closeCommand ?? (closeCommand = new RelayCommand(() => OnClose())); } }

        public QuotaApplicationOkViewModel(string bsnId)
        {
            this.BsnId = bsnId;
        }


        private void OnClose()
        {
            // Closes the host window directly, so Window must already be set when the command
            // fires.
            Window.Close();
        }
    }
}
