/*
 * Backs the manual spot delivery entry dialog. After the trade is loaded, ViewLoaded picks the
 * pending delivery currency from the currency pair and fills both balance properties from the
 * row's deposit or withdrawal surplus amount. Submission copies the key, that currency and
 * DeliveryBal into an A0551E114 request and opens SpotDeliveryConfirmWindow with it. The confirm
 * dialog's result becomes this dialog's result.
 */
using System;
using System.Windows.Input;
using Velritor.Plugin.Foreign.Bll.Service;
using Velritor.Plugin.Foreign.View.SpotExchangeTrading;
using Allemex.Common.Cache;
using Allemex.Communication.VO.P8.A0551E114;
using Allemex.Communication.VO.P8.A0551E512;
using GalaSoft.MvvmLight.Command;

namespace Velritor.Plugin.Foreign.ViewModel.SpotExchangeTrading
{
    

    public class SpotDeliveryViewModel : SpotDeliveryBaseViewModel
    {
        public string DeliveryType
        {
            get { return deliveryType; }
            set
            {
                Set(() => DeliveryType, ref deliveryType, value);
            }
        } 

        private string deliveryRule="DeliveryRule";
        /// <summary>
        /// Default delivery type code exposed to the view; this class only exposes it through
        /// DeliveryType.
        /// </summary>
        private string deliveryType = "01";

        private string deliveryBal;
        /// <summary>
        /// Holds the raw balance that is sent on submit; DeliveryBalDesc is its formatted display
        /// text and is raised from this setter.
        /// </summary>
        public string DeliveryBal
        {
            get { return deliveryBal; }
            set
            {
                Set(() => DeliveryBal, ref deliveryBal, value);
                RaisePropertyChanged("DeliveryBalDesc");
            }
        }
        public string DeliveryBalDesc
        {
            get { return Allemex.Core.Extension.MoneyFormatting.FormatMoney( DeliveryBal,2); }
        }
        private string pendingDeliveryBal;
        public string PendingDeliveryBal
        {
            // Formatted on read with precision 2, unlike DeliveryBal, which stays raw so the
            // request carries the unformatted value.
            get { return Allemex.Core.Extension.MoneyFormatting.FormatMoney(pendingDeliveryBal, 2); }
            set { Set(() => PendingDeliveryBal, ref pendingDeliveryBal, value); }
        }
        private string pendingDeliveryCcy; //待交割货币
        public string PendingDeliveryCcy
        {
            get { return this.pendingDeliveryCcy; }
            set { this.Set("PendingDeliveryCcy", ref pendingDeliveryCcy, value); this.RaisePropertyChanged("PendingDeliveryCcyDes"); }
        }
        public string PendingDeliveryCcyDes
        {
            get { return PairCache.Instance.GetCcycdInfoCcyEnDesc(PendingDeliveryCcy); }
        }
        private bool submitEnabled;
        public bool SubmitEnabled
        {
            get { return submitEnabled; }
            set { this.Set("SubmitEnabled", ref submitEnabled, value); }
        }
        private ICommand subMissionCommand;
        public ICommand SubmissionCommand
        {
            get
            {
                return this.subMissionCommand ?? (this.subMissionCommand = new RelayCommand(this.OnSubMissionAction));
            }
        }

        private ICommand cancelCommand;
        public ICommand CancelCommand
        {
            get { return this.cancelCommand ?? (this.cancelCommand = new RelayCommand(this.OnCancelAction)); }
        }

        public SpotDeliveryViewModel(string fxTnARID)
        {
            this.FxTnARID = fxTnARID;
        }

        public override void ViewLoaded()
        {
            base.ViewLoaded();
            Title = "即期到期手工交割";
            PageLoad();
            // Submission stays disabled when TransactionDetail is still null, for example after a
            // failed or empty inquiry.
            SubmitEnabled = TransactionDetail != null;
            if (SubmitEnabled)
            {
                // For a pair whose name contains "CNY", the pending currency is whichever side is
                // not "156"; for other pairs it is whichever side is not "840". Example: in a CNY
                // pair, CmdtyCcyCd "156" with ValCcyCd "X" gives "X", and any other CmdtyCcyCd is
                // chosen itself.
                if (CcyPairEngShtNm.Contains("CNY"))
                {
                    PendingDeliveryCcy = CmdtyCcyCd == "156" ? ValCcyCd : CmdtyCcyCd;
                }
                else
                {
                    PendingDeliveryCcy = CmdtyCcyCd == "840" ? ValCcyCd : CmdtyCcyCd;
                }
                // If the row's deposit currency is the pending currency, the surplus deposit
                // amount is used; otherwise the surplus withdrawal amount is used. Both balance
                // properties start equal, and only DeliveryBal is sent on submission.
                if (TransactionDetail.FrCltFxTnDstlDepCcyCd == PendingDeliveryCcy)
                {
                    PendingDeliveryBal = TransactionDetail.SrplsDepAmt;
                    DeliveryBal = TransactionDetail.SrplsDepAmt;
                }
                else
                {
                    PendingDeliveryBal = TransactionDetail.SrplsDrwAmt;
                    DeliveryBal = TransactionDetail.SrplsDrwAmt; 
                }
                
            }
        }

        private void OnSubMissionAction()
        {
            try
            {
                var requestA0551E114 = new RequestA0551E114();
                requestA0551E114.FxTnARID = FxTnARID;
                requestA0551E114.DfltCcyCd = PendingDeliveryCcy;
                requestA0551E114.FxBySlDrwAmt = DeliveryBal;
                requestA0551E114.RcrdIdr = "1";

                var customerCustomInfoView = new SpotDeliveryConfirmWindow();
                // The confirm view model gets the same FxTnARID and loads the trade again in its
                // own ViewLoaded.
                var customerCustomInfoViewModel = new SpotDeliveryConfirmViewModel(FxTnARID, requestA0551E114);
                customerCustomInfoView.DataContext = customerCustomInfoViewModel;
                // Blocks until the confirm dialog closes and passes its result on, so a confirmed
                // delivery closes this dialog with true and a cancelled one closes it with false.
                Window.DialogResult = customerCustomInfoView.ShowDialog();
            }
            catch (Exception)
            {
                // Any failure while building or showing the confirm dialog closes this one with a
                // false result, and the error is not reported.
                Window.DialogResult = false;
            }        
        }

        private void OnCancelAction()
        {
            Window.DialogResult = false;
        }
    }
}
