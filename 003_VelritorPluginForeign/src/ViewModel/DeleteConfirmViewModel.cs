/*
 * Backs a dialog that confirms deleting one application, identified by the ApplyId given to the
 * constructor. Confirming builds a request from the current company and ApplyId, sends it through
 * the quota service's DeleteApply, shows a success or failure message, then closes the window. If
 * the call throws, the exception goes to ExManager and the window stays open. Cancelling just
 * closes the window.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.Bll.Service;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.VO.P8.A0551E668;
using Allemex.Core.Ex;
using GalaSoft.MvvmLight.Command;
using System;
using System.Windows.Input;

namespace Velritor.Plugin.Foreign.ViewModel
{

    public class DeleteConfirmViewModel : BasePanelItemViewModel
    {

        private IAuthenticityQuotaBllService authenticityQuotaBllService;
        public string ApplyId { get; set; }

        private ICommand confirmCommand;
        public ICommand ConfirmCommand
        {
            // Created on first access and cached, so every binding gets the same command instance.
            get { return confirmCommand ?? (confirmCommand = new RelayCommand(OnConfirm)); }
        }

        private ICommand cancleCommand;
        public ICommand CancleCommand
        {
            get { return cancleCommand ?? (cancleCommand = new RelayCommand(OnCancle)); }
        }

        #region 构造方法
        /// <summary>
        /// 初始化DeleteConfirmViewModel类的新实例。
        /// </summary>
        public DeleteConfirmViewModel(string applyId)
    {
            ApplyId = applyId;
            authenticityQuotaBllService = new AuthenticityQuotaBllService();
        }

        private void OnConfirm()
        {
             RequestA0551E668 request = CreateRequestA0551E668();
            try
            {
                // If this throws, Window.Close below is skipped and the dialog stays open.
                ResponseA0551E668 response = authenticityQuotaBllService.DeleteApply(request);

                // Only a ProcStatus of exactly "1" counts as success; any other value, including
                // null, shows the failure message.
                if ("1".Equals(response.ProcStatus))
                {
                    ConfirmMessageBox.Show("删除成功！");
                }
                else
                {
                    ConfirmMessageBox.Show("删除失败！");
                }
                Window.Close();
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "删除失败", new ExceptonMessageWindow());
            }
        }

        private RequestA0551E668 CreateRequestA0551E668()
        {
            return new RequestA0551E668()
            {
                CstId = Allemex.Common.Env.Environments.Instance.CurCompany.CompanyId,
                FxTnRsrvtnBsnID = ApplyId
            };
        }
        public void OnCancle()
        {
            Window.Close();
        }

        #endregion
    }
}
