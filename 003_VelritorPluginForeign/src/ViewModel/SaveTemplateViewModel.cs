/*
 * Saves content as a named template: the unit type and content are fixed at construction, while
 * the name and description come from bound properties. The save command builds an A0551EA25
 * request for the current company and passes it to a template service that is created on first
 * use. On a true or false result a message is shown and the window closes; an exception is handed
 * to ExManager and the window stays open.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.Bll.Service;
using Allemex.Common.Env;
using Allemex.Common.UIFrame.View;
using Allemex.Core.Ex;
using Allemex.Communication.VO.P8.A0551EA25;
using GalaSoft.MvvmLight.Command;
using System;
using System.Windows.Input;

namespace Velritor.Plugin.Foreign.ViewModel
{
    /// <summary>
    /// 模板保存ＶＩＥＷＭＯＤＥＬ
    /// </summary>
    public class SaveTemplateViewModel : BaseViewModel
    {
        /// <summary>
        /// 模板内容
        /// </summary>
        String TemplateContent;

        /// <summary>
        /// 单位类型
        /// </summary>
        String UnitType;

        private string templateName;

        /// <summary>
        /// 模板名称
        /// </summary>

        public string TemplateName
        {
            get { return templateName; }
            // Set updates the field and notifies bindings only when the value actually changes.
            set { Set(() => TemplateName, ref templateName, value); }
        }
        private string templateExplain;

        /// <summary>
        /// 模板说明
        /// </summary>

        public string TemplateExplain
        {
            get { return templateExplain; }
            set { Set(() => TemplateExplain, ref templateExplain, value); }
        }

        private ITemplateBllService templateBllService;
        /// <summary>
        /// Template业务
        /// </summary>
        public ITemplateBllService TemplateBllService
        {
            get
            {
                // Created lazily on first access and then reused for every later save from this
                // view model.
                if (templateBllService == null)
                {
                    templateBllService = new TemplateBllService();
                }
                return templateBllService;
            }
        }

        public SaveTemplateViewModel(String unitType, String Content)
        {
            this.TemplateContent = Content;
            this.UnitType = unitType;
        }

        private ICommand saveTemplateCommand;
        /// <summary>
        /// 保存
        /// </summary>
        public ICommand SaveTemplateCommand { get { return saveTemplateCommand ?? (saveTemplateCommand = new RelayCommand(() => OnSaveTemplate())); } }

        private void OnSaveTemplate()
        {
            RequestA0551EA25 request = new RequestA0551EA25();
            request.MnpltInd = "1";
            // The company id is read at save time, so it is whichever company is current when the
            // user saves, not when the dialog opened.
            request.CstID = Environments.Instance.CurCompany.CompanyId;
            request.TplTp = UnitType;
            request.TplNm = TemplateName;
            request.TplCmnt = TemplateExplain;
            request.TplCntnt = TemplateContent;
            try
            {
                // Both outcomes close the dialog after the message; only an exception from the
                // service keeps it open.
                if (TemplateBllService.AddATemplate(request))
                {
                    ConfirmMessageBox.Show("保存成功");
                    OnCloseAction();
                }
                else
                {
                    ConfirmMessageBox.Show("保存失败");
                    OnCloseAction();
                }
            }
            catch (Exception ex)
            {
                // The service code is passed with a message window so the error is reported
                // against this request.
                ExManager.ProcessException(ex, "A0551EA25", new ExceptonMessageWindow());
            }
        }

        private ICommand closeCommand;
        /// <summary>
        /// 取消
        /// </summary>
        public ICommand CloseCommand { get { return closeCommand ?? (closeCommand = new RelayCommand(() => OnCloseAction())); } }

        private void OnCloseAction()
        {
            // The null check lets both the save and cancel paths call this when no window is
            // attached.
            if (this.Window != null)
            {
                this.Window.Close();
            }
        }
    }
}
