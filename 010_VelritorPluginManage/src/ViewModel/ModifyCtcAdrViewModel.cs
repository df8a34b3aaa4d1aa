/*
 * Lets the user submit a new contact address from a dialog. The constructor records the current
 * address and the flow identifiers. ModifyCommand sends NewCtcAddress to the sign-search BLL
 * service, together with the logged-in user's id and the current company's id. On success it sets
 * the hosting window's DialogResult to true. CancelCommand only closes the window and never
 * touches DialogResult. A failed update is handed to ExManager instead of propagating, so the
 * dialog stays open.
 */
using Velritor.Plugin.Manage.Bll.Interface;
using Velritor.Plugin.Manage.Bll.Services;
using Allemex.Common.Env;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.View;
using Allemex.Core.Ex;
using System;
using System.Windows.Input;


namespace Velritor.Plugin.Manage.ViewModel
{
    public class ModifyCtcAdrViewModel : BaseViewModel
    {
        private ISignSeachMangeBllService singSearchBllService;
        private ICommand modifyCommand;
        private ICommand cancelCommand;
        private string ctcAddress;
        private string newCtcAddress;

        public ICommand ModifyCommand
        {
            get
            {
                // Created on first access and cached, so every binding that reads the property
                // gets the same command instance.
                if (modifyCommand == null)
                    modifyCommand = new GalaSoft.MvvmLight.Command.RelayCommand(OnModifyAction);
                return modifyCommand;
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                if (cancelCommand == null)
                    cancelCommand = new GalaSoft.MvvmLight.Command.RelayCommand(OnCancelAction);
                return cancelCommand;
            }
        }

        public string CtcAddress
        {
            get { return ctcAddress; }
            set { Set<string>(() => CtcAddress, ref ctcAddress, value); }
        }

        public string NewCtcAddress
        {
            get { return newCtcAddress; }
            set { Set<string>(() => NewCtcAddress, ref newCtcAddress, value); }
        }

        public ModifyCtcAdrViewModel(string ctcAddress)
        {
            // Flow identifiers are assigned before the service and address, as the first steps of
            // construction.
            this.FlowType = FlowType.ManageSignAccount;
            this.SubFlowType = "UpdateCtcAdr";

            this.singSearchBllService = new SignSeachMangeBllService();
            // The address passed in is kept for display only; OnModifyAction never sends it.
            this.CtcAddress = ctcAddress;
        }

        private void OnModifyAction()
        {
            try
            {
                var operatorId = Allemex.Common.Env.Environments.Instance.CurUser.EmpeIdLandNm;
                var cstId = Allemex.Common.Env.Environments.Instance.CurCompany.CompanyId;

                // Only NewCtcAddress goes to the service. This method does no emptiness check, so
                // a blank or null entry is passed through as it is.
                singSearchBllService.UpdateAddress(operatorId, cstId, this.NewCtcAddress);

                if (this.Window != null)
                {
                    // Reached only when UpdateAddress returns without throwing. A failure skips
                    // this line and leaves DialogResult as it was.
                    this.Window.DialogResult = true;
                }
            }
            catch (Exception ex)
            {
                // The exception is handled here and the window is left open, so the user can
                // correct the address and try again.
                ExManager.ProcessException(ex, "修改通讯地址失败", true);
            }
        }

        private void OnCancelAction()
        {
            if (this.Window != null)
            {
                this.Window.Close();
            }
        }
    }
}
