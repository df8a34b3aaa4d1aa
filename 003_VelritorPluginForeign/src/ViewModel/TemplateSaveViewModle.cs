/*
 * Saves the content string given to the constructor as a new named template through
 * ITemplateBllService. SaveCommand checks the name, builds a RequestA0551EA25 from TempName,
 * TempDesc and that content, reports success or failure in a message box and then closes the
 * window. CloseCommand closes the window without saving.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.Bll.Service;
using Allemex.Common.Env;
using GalaSoft.MvvmLight.Command;
using System;
using System.Windows.Input;
using Allemex.Communication.VO.P8.A0551EA25;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Core.Ex;

namespace Velritor.Plugin.Foreign.ViewModel
{
    public class TemplateSaveViewModle : BasePanelItemViewModel
    {
        private ITemplateBllService templateBllService;

        /// <summary>
        /// Bound from the view. TempName must be non-blank before a save is sent; TempDesc may be
        /// empty.
        /// </summary>
        public string TempName { get; set; }
        public string TempDesc { get; set; }

        private string context;//模板内容

        private ICommand saveCommand;
        private ICommand closeCommand;

        public ICommand SaveCommand
        {
            get
            {
                return saveCommand ?? (saveCommand = new RelayCommand(SaveTemplate));
            }
        }
        public ICommand CloseCommand
        {
            get
            {
                return closeCommand ?? (closeCommand = new RelayCommand(CloseWindow));
            }
        }
        public TemplateSaveViewModle(string context)
        {
            this.templateBllService = new TemplateBllService();
            this.context = context;
        }

        private void SaveTemplate()
        {
            // A blank name returns before the window close below, so the dialog stays open for the
            // user to correct it.
            if (string.IsNullOrWhiteSpace(TempName))
            {
                ConfirmMessageBox.Show("系统提示", "模板名称不能为空！");//提示
                return;
            }
            RequestA0551EA25 request = GetRequest();
            try
            {
                if (templateBllService.AddATemplate(request))
                {
                    ConfirmMessageBox.Show("系统提示", "尊敬的用户，您的模板保存已成功！");
                }
                else
                {
                    ConfirmMessageBox.Show("系统提示", "保存失败！");//提示
                }
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "模板保存失败", new ExceptonMessageWindow());
            }
            
            // Reached after a success, a false result and a caught exception alike, so the window
            // closes whatever the outcome.
            Window.Close();//保存后关闭
        }

        private RequestA0551EA25 GetRequest()
        {
            // TplTp "12" is the template type written here, and TplCntnt carries the constructor's
            // content string unchanged.
            RequestA0551EA25 request = new RequestA0551EA25()
            {
                MnpltInd="1",
                CstID = Environments.Instance.CurCompany.CompanyId,
                TplTp = "12",
                TplNm = TempName,
                TplCmnt = TempDesc,
                TplCntnt = context
            };
            return request;
        }
        private void CloseWindow()
        {
            Window.Close();
        }
    }
}
