/*
 * Shows the logged-in trader's profile. On load it fetches the trader detail for the current user
 * id through a TraderManagementBllService it creates itself, copies the fields into bound
 * properties, and keeps the whole response in personalInfoCache. The cached response feeds the
 * email and mobile-phone dialogs, and a true result from either one reloads everything through
 * Refresh. The password dialog receives only the cached mobile number and triggers no reload.
 * Close and logout act on the hosting Window, and logout also sends a message on the logout token
 * once the user confirms.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Manage.Bll.Interface;
using Velritor.Plugin.Manage.Bll.Services;
using Velritor.Plugin.Manage.View.PersonalCenterViews;
using Velritor.Plugin.Manage.ViewModel.PersonalCenter;
using Allemex.Common.Env;
using Allemex.Common.UIFrame.View;
using Allemex.Communication.VO.P8.A0541ET12;
using Allemex.Core.Ex;
using Allemex.Core.Global;
using GalaSoft.MvvmLight.Command;
using System;
using System.Windows;
using System.Windows.Input;

namespace Velritor.Plugin.Manage.ViewModel
{
    /// <summary>
    /// 个人中心
    /// </summary>
    public class PersonalCenterViewModel : BaseViewModel
    {
        private ITraderManagementBllService traderManagementBllService;
        /// <summary>
        /// Last successful detail response; it stays null until a load succeeds, and the edit
        /// dialogs then receive that null.
        /// </summary>
        private ResponseA0541ET12 personalInfoCache;

        private string titleContent;
        private string empeIdLandName;  //登录名称
        private string userName;          //人员ID（姓名）
        private string mobilePhone;       //手机号
        private string companyPhone;       //公司电话
        private string email;               //电子邮箱
        private string relatedCompany;    //所属公司
        private bool isOperationEnable; //操作是否可用
        public string TitleContent
        {
            get { return titleContent; }
            set
            {
                Set(() => TitleContent, ref titleContent, value);
            }
        }

        public string EmpeIdLandName
        {
            get { return empeIdLandName; }
            set
            {
                Set(() => EmpeIdLandName, ref empeIdLandName, value);
            }
        }

        public string UserName
        {
            get { return userName; }
            set
            {
                Set(() => UserName, ref userName, value);
            }
        }
        public string MobilePhone
        {
            get { return mobilePhone; }
            set
            {
                Set(() => MobilePhone, ref mobilePhone, value);
            }
        }

        public string CompanyPhone
        {
            get { return companyPhone; }
            set
            {
                Set(() => CompanyPhone, ref companyPhone, value);
            }
        }

        public string Email
        {
            get { return email; }
            set
            {
                Set(() => Email, ref email, value);
            }
        }

        public string RelatedCompany
        {
            get { return relatedCompany; }
            set
            {
                Set(() => RelatedCompany, ref relatedCompany, value);
            }
        }

        public bool IsOperationEnable
        {
            get
            {
                return isOperationEnable;
            }

            set
            {
                Set(() => IsOperationEnable, ref isOperationEnable, value);
            }
        }

        private ICommand closeCommand;
        public ICommand CloseCommand
        {
            get
            {
                return closeCommand ?? (closeCommand = new RelayCommand(OnCloseAction));
            }
        }

        private ICommand modifyPasswordCommand;
        public ICommand ModifyPasswordCommand
        {
            get
            {
                return modifyPasswordCommand ?? (modifyPasswordCommand = new RelayCommand(OnModifyPasswordAction));
            }
        }

        private ICommand modifyEmailCommand;
        public ICommand ModifyEmailCommand
        {
            get
            {
                return modifyEmailCommand ?? (modifyEmailCommand = new RelayCommand(OnModifyEmailAction));
            }
        }

        private ICommand modifyMobilePhoneCommand;
        public ICommand ModifyMobilePhoneCommand
        {
            get
            {
                return modifyMobilePhoneCommand ?? (modifyMobilePhoneCommand = new RelayCommand(OnModifyMobilePhoneAction));
            }
        }

        private ICommand logoutCommand;
        public ICommand LogoutCommand
        {
            get
            {
                return logoutCommand ?? (logoutCommand = new RelayCommand(OnLogoutAction));
            }
        }

        /// <summary>
        /// Creates its own service rather than receiving one, so every instance queries through
        /// TraderManagementBllService.
        /// </summary>
        public PersonalCenterViewModel()
        {
            traderManagementBllService = new TraderManagementBllService();
        }

        /// <summary>
        /// 页面加载完毕
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            Title = "个人中心";
            TitleContent = "个人中心";
            // The title and the bound header text are set before the data load, so they show even
            // if the load fails.
            InitPersonalInfo();
        }

        /// <summary>
        /// 初始化个人信息
        /// </summary>
        private void InitPersonalInfo()
        {
            try
            {
                string traderUserId = Environments.Instance.CurUser.UserId; //易交用户Id
                // A blank user id only shows a message, and the properties keep whatever values
                // they had.
                if (string.IsNullOrWhiteSpace(traderUserId))
                {
                    ConfirmMessageBox.Show("交易员编号为空,请联系系统管理员");
                }
                else
                {
                    // The call runs on the UI thread and waits for the service. A null response
                    // leaves the cache and fields unchanged, and an exception goes to the error
                    // dialog with no message text.
                    var response = traderManagementBllService.RetriveTraderDetail(traderUserId);
                    if (response != null)
                    {
                        personalInfoCache = response;

                        EmpeIdLandName = response.EmpeIdLandNm; //登录名
                        UserName = response.EntpOprNm; //操作用户名
                        // Operations are enabled only when a non-blank mobile number is on file,
                        // and every reload recomputes this.
                        IsOperationEnable = !string.IsNullOrWhiteSpace(response.MoveTelno);
                        MobilePhone = response.MoveTelno; //手机号
                        CompanyPhone = response.WrkTelno; //公司电话
                        Email = response.EmailAdr;       //电子邮件地址
                        var relaCoGrp = response.RelaCoGrp;
                        // Related company names are joined with ';' and the trailing one is
                        // trimmed: names A and B build "A;B;" and then "A;B". A null or empty
                        // group leaves RelatedCompany at its previous value.
                        if (relaCoGrp != null && relaCoGrp.Count > 0)
                        {
                            var relatedCom = string.Empty;
                            foreach (var relaCoPo in relaCoGrp)
                            {
                                relatedCom = relatedCom + relaCoPo.CstNm + ";";
                            }
                            RelatedCompany = relatedCom.TrimEnd(';');
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ExManager.ProcessException(e, null, new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 关闭页面
        /// </summary>
        private void OnCloseAction()
        {
            // Closing is skipped when no Window is attached.
            if (Window != null)
            {
                Window.Close();
            }
        }

        /// <summary>
        /// Reloading is just a new InitPersonalInfo call, used after an edit dialog reports
        /// success.
        /// </summary>
        private void Refresh()
        {
            InitPersonalInfo();
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        private void OnModifyPasswordAction()
        {
            try
            {
                ModifyPasswordWindow modifyPasswordWin = new ModifyPasswordWindow();
                // Only the cached mobile number is passed, and it is null when no detail has
                // loaded. The dialog result is ignored and nothing is reloaded. Errors go to
                // ExManager with no message or window given.
                ModifyPasswordViewModel modifyPasswordViewModel = new ModifyPasswordViewModel(personalInfoCache?.MoveTelno);
                modifyPasswordWin.DataContext = modifyPasswordViewModel;
                modifyPasswordWin.Owner = Window;
                modifyPasswordWin.ShowDialog();
                
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, null, null);
            }
        }

        /// <summary>
        /// 修改邮箱地址
        /// </summary>
        private void OnModifyEmailAction()
        {
            ModifyEmailWindow modifyEmailWin = new ModifyEmailWindow();
            // Receives the whole cached response; a true dialog result reloads the profile so the
            // new address shows.
            ModifyEmailViewModel modifyEmailViewModel = new ModifyEmailViewModel(personalInfoCache);
            modifyEmailWin.DataContext = modifyEmailViewModel;
            modifyEmailWin.Owner = Window;
            var rtVal = modifyEmailWin.ShowDialog();
            if (rtVal.HasValue && rtVal.Value == true)
            {
                Refresh();
            }
        }

        private void OnModifyMobilePhoneAction()
        {
            ModifyMobilePhoneWindow modifyMobilePhoneWin = new ModifyMobilePhoneWindow();
            // Works like the email flow: the cached response goes in, and only a true result
            // triggers Refresh, which also recomputes IsOperationEnable from the new number.
            ModifyMobilePhoneViewModel modifyMobilePhoneViewModel = new ModifyMobilePhoneViewModel(personalInfoCache);
            modifyMobilePhoneWin.DataContext = modifyMobilePhoneViewModel;
            modifyMobilePhoneWin.Owner = Window;
            var rtVal = modifyMobilePhoneWin.ShowDialog();
            if (rtVal.HasValue && rtVal.Value == true)
            {
                Refresh();
            }
        }

        /// <summary>
        /// 退出
        /// </summary>
        private void OnLogoutAction()
        {
            if (ConfirmMessageBox.ShowConfirm("确定要退出吗？") == MessageBoxResult.OK)
            {
                // The window closes before the logout message is sent. The message carries an
                // empty string and is told apart by the LogoutToken.
                Window.Close();
                MessengerInstance.Send<string>("", ApplicationContext.Instance.LogoutToken);
            }
        }

    }
}
