/*
 * Backs the confirmation dialog for a manual spot delivery. The base class loads the trade details
 * for display, and Submit sends the A0551E114 request prepared by the caller through
 * SpotTradingBllService. A non-null reply shows a success message and closes the dialog with true.
 * A null reply leaves the dialog open, and a thrown error is reported through ExManager with the
 * dialog still open.
 */
using System;
using System.Windows.Input;
using Velritor.Plugin.Foreign.Bll.Service;
using Allemex.Communication.VO.P8.A0551E114;
using Allemex.Core.Ex;
using GalaSoft.MvvmLight.Command;
using Velritor.Frame.CommonControl;

namespace Velritor.Plugin.Foreign.ViewModel.SpotExchangeTrading
{
    public class SpotDeliveryConfirmViewModel: SpotDeliveryBaseViewModel
    {
        private readonly SpotTradingBllService spotTradingBllService = new SpotTradingBllService();

        /// <summary>
        /// Built by SpotDeliveryViewModel and sent as received; this class never changes it.
        /// </summary>
        private readonly RequestA0551E114 requestE114;

        private ICommand submitCommand;

        private ICommand cancelCommand;

        public SpotDeliveryConfirmViewModel(string fxTnARID, RequestA0551E114 request)
        {
            this.FxTnARID = fxTnARID;
            this.requestE114 = request;
        }

        public ICommand SubmitCommand
        {
            get { return submitCommand ?? (submitCommand = new RelayCommand(OnSubimtAction)); }
        }

        public ICommand CancelCommand
        {
            get { return cancelCommand ?? (cancelCommand = new RelayCommand(OnCancelAction)); }
        }

        private void OnSubimtAction()
        {
            try
            {
                var resp = spotTradingBllService.SpotDelivery(requestE114);
                if (resp != null)
                {
                    ConfirmMessageBox.Show("即期到期手工交割成功");
                    Window.DialogResult = true;
                }
            }
            catch (Exception exception)
            {
                ExManager.ProcessException(exception, "外汇即期账务交割服务报错A0551E114。", new ExceptonMessageWindow());
            }
        }

        private void OnCancelAction()
        {
            Window.DialogResult = false;
        }

        public override void ViewLoaded()
        {
            base.ViewLoaded();
            Title = "交割确认";
        }
        
    }
}
