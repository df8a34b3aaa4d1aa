/*
 * Runs a login dialog whose panels are switched through ShowOrderControl: sign-in with an
 * SMS-style verification code, forced password change, and password recovery.
 * FetchLoginValidationCode checks the credentials, stores the session id and the inner-password
 * flag, and starts a 60-second countdown. Login submits the code and, depending on that flag,
 * either starts post-login loading or switches to the password-change panel, whose ModifyPassword
 * also starts loading. Navigated runs the loading chain (company, user, modules, plugins) on a
 * background task; success closes the dialog with DialogResult true, and failure shows the first
 * error. Timer ticks arrive off the UI thread and are marshalled to the dispatcher before
 * CountDownTime changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Timers;
using System.Windows;
using System.Windows.Input;
using Allemex.Common.UIFrame.View;
using GalaSoft.MvvmLight.Command;
using Allemex.Core.Ex;
using Velritor.Frame.Bll.Services;
using Allemex.Core.Extension;
using Allemex.Common.Module;
using Allemex.Core.Utils;
using Velritor.Frame.View;
using Velritor.Frame.Bll.Interface;
using System.Threading.Tasks;
using System.Threading;
using Allemex.Core.Global;
using System.IO;
using Allemex.Core.Logger;
using Allemex.Core.Skin;
using Velritor.Frame.CommonControl;
using GalaSoft.MvvmLight.Threading;
using Allemex.Communication.VO.P8.A0541ET19;
using Allemex.Common.Env;
using Allemex.Communication.VO.P8.A0541ET26;
using Allemex.Common.StaticData;
using Allemex.Common.Cache;
using Allemex.Common.Utils;
using Velritor.Frame.Helper;

namespace Velritor.Frame.ViewModel
{
    /// <summary>
    /// 登录
    /// </summary>
    public class LoginViewModel : BaseViewModel
    {
        #region 控制倒数时间变量
        /// <summary>
        /// Fires every 1000 ms and repeats until stopped. Each Elapsed lowers CountDownTime by one,
        /// so the countdown is counted in seconds.
        /// </summary>
        System.Timers.Timer mTimer = new System.Timers.Timer(1000);

        #endregion

        #region variable

        /// <summary>
        /// Rule-set keys are resource strings used both in SetValidtionRule and in the Validate
        /// calls. LOGIN guards fetching the login code, RESETPWD guards Login, UPDATEPWD guards
        /// ModifyPassword, FORGETPWD guards fetching the recovery code, and
        /// VALIDATE_TELEPHONE_EMPLY guards FindPassword.
        /// </summary>
        private readonly string LOGIN_RULESET = Allemex.Res.Common.Message.M00001;
        private readonly string RESETPWD_RULESET = Allemex.Res.Common.Message.M00002;
        private readonly string UPDATEPWD_RULESET = Allemex.Res.Common.Message.M00003;
        private readonly string FORGETPWD_RULESET = Allemex.Res.Common.Message.M00004;
        private readonly string VALIDATE_TELEPHONE_EMPLY = Allemex.Res.Common.Message.M00005;

        #endregion

        #region       private .besdies

        //取消异步Token
        private CancellationTokenSource cancellationTokenSource = null;

        /// <summary>
        /// 倒数时间
        /// </summary>
        private int countDownMaxValue = 60;
        /// <summary>
        /// 内控用户还是其他（内控，内控以外）
        /// </summary>
        private string innerPasswordInd = null;
        /// <summary>
        /// 登录Biz
        /// </summary>
        private ILoginBllService _loginService = null;

        /// <summary>
        /// Backing fields for the bound properties below; each setter goes through the base Set
        /// helper with a property expression.
        /// </summary>
        private string userId;
        private string password;
        private string newPassword;
        private string newConfiredPassword;
        /// <summary>
        /// Starts at countDownMaxValue (60) and is lowered by RunTimer until it passes below zero.
        /// </summary>
        private int countDownTime;
        private string tipMessage;
        private string validationCode;
        private string mobilePhone;
        private string idNumber;
        private bool showValidationCode;
        /// <summary>
        /// Holds one of the resource values M00006, M00011 or M00016; the constructor and every
        /// cancel path return it to M00006.
        /// </summary>
        private string showOrderControl;
        private string versionNumber;
        private Visibility versionVisible;

        /// <summary>
        /// Command backing fields stay null until the matching property is first read.
        /// </summary>
        private ICommand fetchValidationCodeCommand;
        private ICommand loginCommand;
        private ICommand vpnCommand;
        private ICommand closeCommand;
        private ICommand modifyPasswordCommand;
        private ICommand cancelModifyPasswordCommand;
        private ICommand showFindPassordCommand;
        private ICommand fetchFindPwsdValidationCodeCommand;
        private ICommand findPasswordCommand;
        private ICommand cancelFindPasswordCommand;

        #endregion


        #region       public

        /// <summary>
        /// 用户名是必须项
        /// </summary>
        public string UserId
        {
            get { return userId; }
            set { Set(() => UserId, ref userId, value); }
        }



        /// <summary>
        /// 密码是必须项
        /// </summary>
        public string Password
        {
            get { return password; }
            set { Set(() => Password, ref password, value); }
        }



        /// <summary>
        /// 新密码是必须
        /// </summary>
        public string NewPassword
        {
            get { return newPassword; }
            set { Set(() => NewPassword, ref newPassword, value); }
        }



        /// <summary>
        /// 确认密码
        /// </summary>
        public string NewConfiredPassword
        {
            get { return newConfiredPassword; }
            set { Set(() => NewConfiredPassword, ref newConfiredPassword, value); }
        }



        /// <summary>
        /// Bound countdown value; only changed on the UI thread, through RunTimer or
        /// StartOrStopFetchValdiateTimer.
        /// </summary>
        public int CountDownTime
        {
            get { return countDownTime; }
            set { Set(() => CountDownTime, ref countDownTime, value); }
        }



        public string TipMessage
        {
            get { return tipMessage; }
            set { Set(() => TipMessage, ref tipMessage, value); }
        }



        /// <summary>
        /// 验证码
        /// </summary>
        public string ValidationCode
        {
            get { return validationCode; }
            set { Set(() => ValidationCode, ref validationCode, value); }
        }



        public string MobilePhone
        {
            get { return mobilePhone; }
            set { Set(() => MobilePhone, ref mobilePhone, value); }
        }



        /// <summary>
        /// 身份证号
        /// </summary>
        public string IdNumber
        {
            get { return idNumber; }
            set { Set(() => IdNumber, ref idNumber, value); }
        }

        /// <summary>
        /// 显示验证码
        /// </summary>
        public bool ShowValidationCode
        {
            // True while a countdown is running; cleared on stop or when the countdown expires.
            get { return showValidationCode; }
            set { Set(() => ShowValidationCode, ref showValidationCode, value); }
        }

        /// <summary>
        /// 显示登录、修改密码还是找回密码
        /// </summary>
        public string ShowOrderControl
        {
            get { return showOrderControl; }
            set { Set(() => ShowOrderControl, ref showOrderControl, value); }
        }

        public string VersionNumber
        {
            get { return versionNumber; }
            set { Set(() => VersionNumber, ref versionNumber, value); }
        }

        /// <summary>
        /// Collapsed from the constructor onward; only ShowVersionNumber makes it Visible.
        /// </summary>
        public Visibility VersionVisible
        {
            get { return versionVisible; }
            set { Set(() => VersionVisible, ref versionVisible, value); }
        }

        #endregion



        #region       public .commands

        /// <summary>
        /// The ?? assigns on the first read, so every later read returns the same RelayCommand.
        /// None of these commands passes a canExecute delegate, so each one is always executable
        /// and relies on Validate inside its action.
        /// </summary>
        public ICommand FetchLoginValidationCodeCommand {
            get {
                return fetchValidationCodeCommand
                       ?? (fetchValidationCodeCommand = new RelayCommand(FetchLoginValidationCode));
            }
        }

        /// <summary>
        /// Login validates with RESETPWD_RULESET, which also requires ValidationCode.
        /// </summary>
        public ICommand LoginCommand {
            get {
                return loginCommand
                       ?? (loginCommand = new RelayCommand(Login));
            }
        }

        public ICommand VPNCommand {
            get {
                return vpnCommand
                       ?? (vpnCommand = new RelayCommand(VPNSetting));
            }
        }

        public ICommand CloseCommand {
            get {
                return closeCommand
                       ?? (closeCommand = new RelayCommand(CloseApp));
            }
        }

        public ICommand ModifyPasswordCommand {
            get {
                return modifyPasswordCommand
                       ?? (modifyPasswordCommand = new RelayCommand(ModifyPassword));
            }
        }

        public ICommand CancelModifyPasswordCommand {
            get {
                return cancelModifyPasswordCommand
                       ?? (cancelModifyPasswordCommand = new RelayCommand(CancelModifyPassword));
            }
        }

        public ICommand ShowFindPassordCommand
        {
            get
            {
                return showFindPassordCommand
                       ?? (showFindPassordCommand = new RelayCommand(ShowFindPassord));
            }
        }

        public ICommand FetchFindPwsdValidationCodeCommand
        {
            get
            {
                return fetchFindPwsdValidationCodeCommand
                       ?? (fetchFindPwsdValidationCodeCommand = new RelayCommand(FetchFindPwsdValidationCode));
            }
        }

        public ICommand FindPasswordCommand
        {
            get
            {
                return findPasswordCommand
                       ?? (findPasswordCommand = new RelayCommand(FindPassword));
            }
        }

        public ICommand CancelFindPasswordCommand
        {
            get
            {
                return cancelFindPasswordCommand
                       ?? (cancelFindPasswordCommand = new RelayCommand(CancelFindPassword));
            }
        }
        #endregion

        #region        ctor

        /// <summary>
        /// The timer handler is attached here, before any path can start the timer. The panel and
        /// visibility are written to the backing fields directly, which bypasses Set during
        /// construction.
        /// </summary>
        public LoginViewModel(ILoginBllService loginService)
        {
            this._loginService = loginService;

            #region  定时器赋值

            mTimer.Elapsed += OnTimedEvent;

            showOrderControl = Allemex.Res.Common.Message.M00006;
            versionVisible = Visibility.Collapsed;
            #endregion
        }

        #endregion

        #region        BaseViewModel

        /// <summary>
        /// Pre-fills UserId with the name that UpdateCurrentUser saved after the last successful
        /// code fetch.
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            UserId = Environments.Instance.LastLandName;
            Title = Allemex.Res.Common.Message.M00007;
            ShowVersionNumber();
        }

        /// <summary>
        /// 当是调试时显示当前版本号
        /// </summary>
        private void ShowVersionNumber()
        {
            try
            {
                // The version file is looked up next to the entry assembly and shown only when it
                // exists and the application runs in debug mode. VersionVisible is set before the
                // file is read, so a read or parse error leaves the version area visible with the
                // previous VersionNumber. Any exception goes to ExManager without a window.
                string versionPath = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), Allemex.Res.Common.Message.M00008);
                if(File.Exists(versionPath) && ApplicationContext.Instance.IsDebug)
                {
                    VersionVisible = Visibility.Visible;
                    string xmlContent = File.ReadAllText(versionPath);
                    XmlUtil util = new XmlUtil(xmlContent, false, "");

                    VersionNumber = util.GetNodeInnerText(Allemex.Res.Common.Message.M00009);
                }
            }
            catch(Exception ex)
            {
                ExManager.ProcessException(ex, null, null);
            }
        }
        #endregion

        #region        Actions
        /// <summary>
        /// 跳转找回密码页面
        /// </summary>
        private void ShowFindPassord()
        {
            // Besides switching the panel, this stops any running login countdown and clears the
            // code entered for login.
            ShowOrderControl = Allemex.Res.Common.Message.M00011;
            TipMessage = string.Empty;
            StartOrStopFetchValdiateTimer(false, true);
        }
        /// <summary>
        /// 获取登录判证码
        /// </summary>
        private void FetchLoginValidationCode()
        {
            // The countdown starts right after the service returns and before ScsInd is checked.
            // Every path that is not a success (bad indicator, blank session id, exception) stops
            // it again and clears the code. Success requires ScsInd equal to M00012 and a
            // non-blank SsnNo.
            if(this.Validate(LOGIN_RULESET))
            {
                try
                {
                    var response = this._loginService.FetchLoginValidateCode(UserId, Password);
                    StartOrStopFetchValdiateTimer(true, true);
                    string scsInd = response.ScsInd;
                    if(scsInd == Allemex.Res.Common.Message.M00012)
                    {
                        string sessionId = response.SsnNo;
                        if(string.IsNullOrWhiteSpace(sessionId))
                        {
                            TipMessage = Allemex.Res.Common.Message.M00013;
                            StartOrStopFetchValdiateTimer(false, true);
                        }
                        else
                        {
                            // Login reads innerPasswordInd. Until a fetch succeeds, the field
                            // keeps null or its earlier value, and any value other than M00006
                            // sends Login to the password-change panel.
                            innerPasswordInd = response.InlPswdInd;
                            TipMessage = null;
                            // The session id is stored globally before UpdateCurrentUser records
                            // the user id that the later loading steps read.
                            Environments.Instance.SessionId = sessionId;
                            UpdateCurrentUser();
                        }
                    }
                    else
                    {
                        // Codes that GetErrorMsg does not recognise are shown to the user
                        // unchanged.
                        TipMessage = GetErrorMsg(scsInd);
                        StartOrStopFetchValdiateTimer(false, true);
                    }
                }
                catch(Exception ex)
                {
                    StartOrStopFetchValdiateTimer(false, true);
                    // The countdown is stopped before the error window opens, so the code field is
                    // already cleared while it is shown.
                    ExManager.ProcessException(ex, Allemex.Res.Common.Message.M00014, new ExceptonMessageWindow(CurrentSkin));
                }
            }
        }

        /// <summary>
        /// 替换错误码
        /// </summary>
        /// <param name="code">传入的code</param>
        /// <returns>替换以后的</returns>
        private string GetErrorMsg(string code)
        {
            // Returns the code unchanged unless it equals one of three resource values. For
            // example, a code equal to M00006 becomes M00015, and codes equal to either M00016 or
            // M00011 both become M00017.
            string result = code;
            if(code == Allemex.Res.Common.Message.M00006)
            {
                result = Allemex.Res.Common.Message.M00015;
            }
            else if(code == Allemex.Res.Common.Message.M00016)
            {
                result = Allemex.Res.Common.Message.M00017;
            }
            else if(code == Allemex.Res.Common.Message.M00011)
            {
                result = Allemex.Res.Common.Message.M00017;
            }
            return result;
        }
        /// <summary>
        /// 登录
        /// </summary>
        private void Login()
        {
            // Stops the countdown with IsClearValidationCode false, so the entered code stays in
            // the field if the service call fails.
            if(this.Validate(RESETPWD_RULESET))
            {
                StartOrStopFetchValdiateTimer(false, false);
                try
                {
                    _loginService.Login(UserId, Password, ValidationCode);
                    // Only when the flag from FetchLoginValidationCode equals M00006 does loading
                    // start here. Otherwise the panel switches to M00016, and loading is left to
                    // ModifyPassword.
                    if(innerPasswordInd == Allemex.Res.Common.Message.M00006)
                    {

                        Navigated();
                    }
                    else
                    {
                        ShowOrderControl = Allemex.Res.Common.Message.M00016;
                        TipMessage = string.Empty;
                    }
                }
                catch(Exception ex)
                {
                    ExManager.ProcessException(ex, Allemex.Res.Common.Message.M00018, new ExceptonMessageWindow(CurrentSkin));
                }

            }
        }

        /// <summary>
        /// 退出APP
        /// </summary>
        private void CloseApp()
        {
            // Cancels background loading if it is running, then closes the dialog with a false
            // result. In WPF, setting DialogResult closes a window that was opened with
            // ShowDialog.
            CancelTask();
            Window.DialogResult = false;
        }

        /// <summary>
        /// VPN设置
        /// </summary>
        private void VPNSetting()
        {
            // Opens a modal window with a fresh view model each time; this call blocks until that
            // window closes.
            Window vpnSetting = new VPNSettingWindow(){DataContext = new VPNSettingViewModel(){}, WindowStartupLocation = WindowStartupLocation.CenterScreen};
            vpnSetting.ShowDialog();
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        private void ModifyPassword()
        {
            // Validate fills errors with the messages of the rules that failed. On failure, the
            // first collected message is shown in TipMessage. On success, the current Password and
            // NewConfiredPassword (already checked to equal NewPassword) are sent, and loading
            // starts.
            Dictionary<string,string> errors = new Dictionary<string, string>();
            if(this.Validate(UPDATEPWD_RULESET, ref errors))
            {
                try
                {
		            TipMessage=null;
                    this._loginService.UpdatePassword(UserId, Password, NewConfiredPassword);
                    Navigated();
                }
                catch(Exception ex)
                {
                    ExManager.ProcessException(ex, Allemex.Res.Common.Message.M00019, new ExceptonMessageWindow(CurrentSkin));
                }
            }
            else
            {
                var messages = errors.Values;
                if(messages != null && messages.Count > 0)
                {
		            TipMessage = messages.FirstOrDefault();
                }
            }
        }

        /// <summary>
        /// 取消修改密码页面
        /// </summary>
        private void CancelModifyPassword()
        {
            // Returns to the login panel and clears only the new-password fields; Password and
            // UserId are kept.
            ShowOrderControl = Allemex.Res.Common.Message.M00006;
            NewPassword = string.Empty;
            NewConfiredPassword = string.Empty;
            TipMessage = string.Empty;
        }

        /// <summary>
        /// 获取找回密码的验证码
        /// </summary>
        private void FetchFindPwsdValidationCode()
        {
            // Requires UserId, an IdNumber that passes CheckIDCard, and a MobilePhone. The
            // countdown starts only if the service call does not throw, and the call's return
            // value is not inspected.
            if(this.Validate(FORGETPWD_RULESET))
            {
                try
                {
                    this._loginService.FetchFindPwsdValidateCode(UserId, IdNumber, MobilePhone);
                    StartOrStopFetchValdiateTimer(true, true);
                }
                catch(Exception ex)
                {
                    ExManager.ProcessException(ex, Allemex.Res.Common.Message.M00020, new ExceptonMessageWindow(CurrentSkin));
                }
            }
        }

        /// <summary>
        /// 找回密码
        /// </summary>
        private void FindPassword()
        {
            // On success this returns to the login panel, stops the countdown and clears the used
            // code. On failure the error window is shown first, then TipMessage carries the
            // exception text.
            if(this.Validate(VALIDATE_TELEPHONE_EMPLY))
            {
                try
                {
                    this._loginService.FindPassword(UserId, ValidationCode);
                    ShowOrderControl = Allemex.Res.Common.Message.M00006;
                    TipMessage = null;
                    StartOrStopFetchValdiateTimer(false, true);
                }
                catch(Exception ex)
                {
                    ExManager.ProcessException(ex, Allemex.Res.Common.Message.M00021, new ExceptonMessageWindow(CurrentSkin));
                    TipMessage = ex != null ? ex.Message : Allemex.Res.Common.Message.M00021;
                }
            }
        }
        /// <summary>
        /// 取消找回密码
        /// </summary>
        private void CancelFindPassword()
        {
            ShowOrderControl = Allemex.Res.Common.Message.M00006;
            TipMessage = string.Empty;
            StartOrStopFetchValdiateTimer(false, true);
        }

        /// <summary>
        /// 密码页面时间控件变化
        /// </summary>
        /// <param name="ShowOrClose">true:：显示 false:：不显示</param>
        /// <param name="IsClearValidationCode">是否清除密码值</param>
        private void StartOrStopFetchValdiateTimer(bool ShowOrClose = true, bool IsClearValidationCode = true)
        {
            // Starting shows the code area, resets the count to 60 and starts the timer. Stopping
            // hides the area, stops the timer and, only when IsClearValidationCode is true,
            // empties ValidationCode.
            if(ShowOrClose)
            {
                ShowValidationCode = true;
                CountDownTime = countDownMaxValue;
                mTimer.Start();
            }
            else
            {
                ShowValidationCode = false;
                mTimer.Stop();
                if(IsClearValidationCode)
                {
                    ValidationCode = string.Empty;
                }
            }
        }

        private void OnTimedEvent(object o,ElapsedEventArgs e)
        {
            // Elapsed is raised on a thread-pool thread, so RunTimer is sent to the UI dispatcher
            // (or run directly if already on it) before it touches bound properties.
            DispatcherHelper.CheckBeginInvokeOnUI(RunTimer);
        }

        /// <summary>
        /// 定时器事件处理
        /// </summary>
        private void RunTimer()
        {
            // Worked count: after a start at 60, sixty ticks bring the value to 0 while the area
            // is still shown. The 61st tick gives -1, which stops the timer and hides the area,
            // leaving CountDownTime at -1 until the next start.
            CountDownTime--;
            if(CountDownTime < 0)
            {
                mTimer.Stop();
                ShowValidationCode = false;
            }
        }

        /// <summary>
        /// 更新当前用户信息
        /// </summary>
        private void UpdateCurrentUser()
        {
            // LastLandName is read by ViewLoaded on the next start. EmpeIdLandNm is the loginID
            // read by ExcNextPageEvents, so the loading chain depends on a successful code fetch
            // having run first.
            var currentUserId = UserId.TrimEmpty();
            Environments.Instance.LastLandName = currentUserId;
            Environments.Instance.CurUser.EmpeIdLandNm = currentUserId;
        }

        /// <summary>
        /// 取消当前正在执行任务
        /// </summary>
        private void CancelTask()
        {
            try
            {
                // Cancels only when a source exists and IsBusy is set; otherwise nothing happens.
                // The token is passed only to the Task constructor, so it prevents a task that has
                // not started yet, and LoggingAndNavigaToLoginSuccess itself does not read it.
                // Errors from Cancel are only logged.
                if(cancellationTokenSource != null && IsBusy)
                {
                    cancellationTokenSource.Cancel();
                }
            }
            catch(Exception ex)
            {
                LogHelper.Error(ex);
            }
        }
        #endregion

        #region        Task

        /// <summary>
        /// 页面跳转
        /// </summary>
        private void Navigated()
        {
            // A new token source is created for each run. IsBusy stays true until one of the two
            // continuations clears it on the UI thread.
            cancellationTokenSource = new CancellationTokenSource();
            this.IsBusy = true;
            // LongRunning asks the scheduler for a dedicated thread. Both continuations are
            // attached before Start, and their options exclude each other: a completed run goes to
            // Ok, while a faulted or cancelled run goes to Fail.
            Task task = new Task(LoggingAndNavigaToLoginSuccess, cancellationTokenSource.Token, TaskCreationOptions.LongRunning);
            task.ContinueWith(LoggingAndNavigaToLoginSuccessOk, TaskContinuationOptions.OnlyOnRanToCompletion);
            task.ContinueWith(LoggingAndNavigaToLoginSuccessFail, TaskContinuationOptions.NotOnRanToCompletion);
            task.Start();
        }

        /// <summary>
        /// 处理登录之后的事件
        /// </summary>
        private void ExcNextPageEvents()
        {
            //登陆用户的ID值
            string loginID = Environments.Instance.CurUser.EmpeIdLandNm;
            //公司代码
            string companyId = Environments.Instance.LastCompanyId;
            // The remembered companyId is preferred; if it is not among the user's companies, the
            // first company returned becomes current.
            CompanyInfo currentCompanyInfo = GetCompanyList(loginID, companyId);
            //会社ID有效
            if(currentCompanyInfo != null)
            {
                // Saving the chosen id makes it the preferred company on the next login.
                // CurCompany is read later by LoggingAndNavigaToLoginSuccess to check module
                // visibility.
                Environments.Instance.LastCompanyId = currentCompanyInfo.CompanyId;
                Environments.Instance.CurCompany = currentCompanyInfo;
                GetUserInfos(loginID, currentCompanyInfo.CompanyId);
            }
            else
            {
                // A null company means GetRelaCoGrp returned null or an empty list. Throwing here
                // faults the task, so the Fail continuation reports it.
                throw new PluginException(Allemex.Res.Common.Message.M00022, Allemex.Res.Common.Message.M00023 );
            }
        }

        /// <summary>
        /// 获取公司list
        /// </summary>
        /// <param name="loginID">登录用户名</param>
        /// <param name="companyId">公司ID</param>
        /// <returns>公司对象</returns>
        private CompanyInfo GetCompanyList(string loginID, string companyId)
        {
            // Maps each RelationCorp's CstID and CstNm into a CompanyInfo and replaces the global
            // CompanyList, but only when at least one group came back. Example: with companies A
            // and B and remembered id B, B is returned; with remembered id Z, A is returned. An
            // empty result leaves the previous list in place and returns null.
            CompanyInfo result = null;
            List<RelationCorp> grouplist = null;
            try
            {
                grouplist = this._loginService.GetRelaCoGrp(loginID);
                if(grouplist != null && grouplist.Count > 0)
                {
                    List<CompanyInfo> infoList = new List<CompanyInfo>();
                    foreach(var item in grouplist)
                    {
                        CompanyInfo info = new CompanyInfo
                        {
                            CompanyId = item.CstID,
                            CompanyNm = item.CstNm
                        };
                        infoList.Add(info);
                    }
                    Environments.Instance.CompanyList = infoList;
                    result = Environments.Instance.CompanyList.FirstOrDefault(c => c.CompanyId == companyId)
                             ?? Environments.Instance.CompanyList.FirstOrDefault();
                }
            }
            catch(Exception e)
            {
                throw e;
            }

            return result;
        }

        /// <summary>
        /// 获取当前人员的信息
        /// </summary>
        /// <param name="loginID">登录用户id</param>
        /// <param name="companyId">会社id</param>
        private void GetUserInfos(string loginID, string companyId)
        {
            try
            {
                // Copies the response fields onto the existing CurUser object. A null response
                // leaves the user unchanged and does not raise an error.
                ResponseA0541ET26 result = _loginService.GetUserInfos(loginID, companyId);
                if(result != null)
                {
                    UserInfo user = Environments.Instance.CurUser;
                    user.EntpOprNm = result.EntpOprNm;
                    user.UserId = result.TrdrId;
                    user.EntpOprId = result.EntpOprId;
                    user.UserNmCpaFullnm = result.UsrNmCpaFullnm;
                    user.IdvNmSalutCd = result.IdvNmSalutCd;
                    user.TrdrIdntRlId = result.TrdrIdntRlId;
                    user.MoveTelNo = result.MoveTelNo;
                    user.EntpOprStCd = result.EntpOprStCd;
                }
            }
            catch(Exception ez)
            {
                throw ez;
            }
        }

        /// <summary>
        /// 存储所有模块及对应信息
        /// </summary>
        private void SaveAllModule()
        {
            try
            {
                // The response and both of its lists must be non-null. PutAllModule stores the
                // groups and modules before SetModule runs; otherwise a PluginException stops the
                // loading chain.
                var moduleResponse = _loginService.GetModule();
                if(moduleResponse != null && moduleResponse.ModuleList != null && moduleResponse.ModuleGrpList != null)
                {
                    ModuleHandler.Instance.PutAllModule(moduleResponse.ModuleGrpList, moduleResponse.ModuleList);
                    ModuleHandler.Instance.SetModule();
                }
                else
                {
                    throw new PluginException(Allemex.Res.Common.Message.M00022, Allemex.Res.Common.Message.M00024);
                }
            }
            catch(Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 从指定目录的程序集中加载所有实现接口IModulePlugin的服务
        /// </summary>
        private void LoadIModelPlugins()
        {
            try
            {
                //菜单接口--各个子模块完成
                string itf = Allemex.Res.Common.Message.M00025;
                // One interface name and eight directory names, all taken from resources, are
                // passed together with the entry-assembly folder to MEFContainer.Instance.Resolve.
                // Any failure is wrapped in a PlatformException that keeps the original as its
                // inner exception.
                List<string> itfs = new List<string> { itf };

                string foreignDir = Allemex.Res.Common.Message.M00026;
                string rateDir = Allemex.Res.Common.Message.M00027;
                string infoDir = Allemex.Res.Common.Message.M00028;
                string bondDir = Allemex.Res.Common.Message.M00029;
                string cmdtyDir = Allemex.Res.Common.Message.M00030;
                string manageDir = Allemex.Res.Common.Message.M00031;
                string currencyMarketDir = Allemex.Res.Common.Message.M00032;
                string smbsncdDir = Allemex.Res.Common.Message.M00033;
                List<string> itfslist = new List<string> { foreignDir, rateDir, infoDir, bondDir, cmdtyDir, manageDir, currencyMarketDir, smbsncdDir };


                //执行目录
                string pluginFolder = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                MEFContainer.Instance.Resolve(pluginFolder, itfs, itfslist);

            }
            catch(Exception ex)
            {
                throw new PlatformException(Allemex.Res.Common.Message.M00034, ex);
            }
        }
        /// <summary>
        /// 成功后调用操作
        /// </summary>
        private void LoggingAndNavigaToLoginSuccess()
        {
            // Runs on the background task, and the order of steps matters. ExcNextPageEvents sets
            // CurCompany, which ValidateModuleVisible reads at the end. SaveAllModule fills
            // ModuleHandler before that check. The first exception skips every remaining step and
            // sends the task to the Fail continuation.
            ParamHandler.Instance.InitData();
            //获取公司信息并更新
            ExcNextPageEvents();
            //加载产品服务缓存信息
            ProductCache.ComponentInstance.LoadDataIfNull(null);
            //存储所有模块及对应信息
            SaveAllModule();
            //参数字段的读取
            ParamHandler.Instance.InitParamMapper();
            //加载IModulePlugin
            LoadIModelPlugins();
            //验证主页按钮是否可显示
            string currCompanyId = Environments.Instance.CurCompany.CompanyId;
            ModuleHandler.Instance.ValidateModuleVisible(currCompanyId);
            // Dispatcher.Invoke waits for the UI thread, so the task does not complete until
            // InitializeCef finishes there. An exception thrown inside it is rethrown on this
            // thread and faults the task.
            DispatcherHelper.UIDispatcher.Invoke(()=> { CefHelper.InitializeCef(); });
        }

        /// <summary>
        /// 成功后执行事件
        /// </summary>
        /// <param name="task">task</param>
        private void LoggingAndNavigaToLoginSuccessOk(Task task)
        {
            // Continuations run on the thread pool, while DialogResult must be set on the UI
            // thread that owns the window.
            DispatcherHelper.CheckBeginInvokeOnUI(LoggingAndNavigaToLoginSuccessOkUI);
        }

        /// <summary>
        /// 成功后执行事件
        /// </summary>
        private void LoggingAndNavigaToLoginSuccessOkUI()
        {
            this.IsBusy = false;
            // A true result closes the login dialog as a successful sign-in.
            Window.DialogResult = true;
        }
        /// <summary>
        /// 失败后执行事件
        /// </summary>
        /// <param name="task">task对象</param>
        private void LoggingAndNavigaToLoginSuccessFail(Task task)
        {
            // Also runs for a cancelled task. In that case task.Exception is null, so firstEx
            // stays null when passed to ExManager. For a faulted task, the first inner exception
            // of the AggregateException is reported, for example the PluginException from
            // ExcNextPageEvents.
            Exception firstEx = null;

            if(task != null && task.Exception != null)
            {
                firstEx = task.Exception.InnerExceptions != null ? task.Exception.InnerExceptions.FirstOrDefault() : task.Exception;
            }
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                ExManager.ProcessException(firstEx, Allemex.Res.Common.Message.M00035, new ExceptonMessageWindow(CurrentSkin));
                this.IsBusy = false;
            });
        }
        #endregion

        #region        Validation Rules

        /// <summary>
        /// 验证登陆验证
        /// </summary>
        protected override void SetValidtionRule()
        {
            //验证登陆验证
            RuleSet(LOGIN_RULESET, () =>
            {
                // A rule's message applies when its When condition is true; here UserId and
                // Password must both be non-blank.
                RuleFor(() => UserId).When(() => string.IsNullOrWhiteSpace(UserId)).WithMessge(Allemex.Res.Common.Message.M00036);
                RuleFor(() => Password).When(() => string.IsNullOrWhiteSpace(Password)).WithMessge(Allemex.Res.Common.Message.M00037);
            });

            //验证带验证码的登录
            RuleSet(RESETPWD_RULESET, () =>
            {
                // Same checks as the login-code fetch, plus a non-blank ValidationCode.
                RuleFor(() => UserId).When(() => string.IsNullOrWhiteSpace(UserId)).WithMessge(Allemex.Res.Common.Message.M00036);
                RuleFor(() => Password).When(() => string.IsNullOrWhiteSpace(Password)).WithMessge(Allemex.Res.Common.Message.M00037);
                RuleFor(() => ValidationCode).When(() => string.IsNullOrWhiteSpace(ValidationCode)).WithMessge(Allemex.Res.Common.Message.M00038);
            });

            //验证修改密码
            RuleSet(UPDATEPWD_RULESET, () =>
            {
                RuleFor(() => UserId).When(() => string.IsNullOrWhiteSpace(UserId)).WithMessge(Allemex.Res.Common.Message.M00036);
                // The current password uses message M00039 here, rather than the M00037 used in
                // the login rule sets.
                RuleFor(() => Password).When(() => string.IsNullOrWhiteSpace(Password)).WithMessge(Allemex.Res.Common.Message.M00039);
                RuleFor(() => NewPassword).When(() => string.IsNullOrWhiteSpace(NewPassword)).WithMessge(Allemex.Res.Common.Message.M00040);
                RuleFor(() => NewConfiredPassword).When(() => string.IsNullOrWhiteSpace(NewConfiredPassword)).WithMessge(Allemex.Res.Common.Message.M00041);
                // A blank confirmation matches both the M00041 and M00042 conditions. Example:
                // NewPassword "abc" with confirmation "abd" matches only the M00042 condition, and
                // CheckPassword then tests the confirmation value.
                RuleFor(() => NewConfiredPassword).When(() => string.IsNullOrWhiteSpace(NewConfiredPassword) || NewConfiredPassword != NewPassword).WithMessge(Allemex.Res.Common.Message.M00042);
                RuleFor(() => NewConfiredPassword).When(() => !VerificationUtils.CheckPassword(NewConfiredPassword)).WithMessge(Allemex.Res.Common.Message.M00043);
            });

            //获取手机验证码
            RuleSet(FORGETPWD_RULESET, () =>
            {
                RuleFor(() => UserId).When(() => string.IsNullOrWhiteSpace(UserId)).WithMessge(Allemex.Res.Common.Message.M00036);
                // IdNumber gets no blank check of its own; after TrimEmpty it must pass
                // CheckIDCard.
                RuleFor(() => IdNumber).When(() => !VerificationUtils.CheckIDCard(IdNumber.TrimEmpty())).WithMessge(Allemex.Res.Common.Message.M00044);
                RuleFor(() => MobilePhone).When(() => string.IsNullOrWhiteSpace(MobilePhone)).WithMessge(Allemex.Res.Common.Message.M00045);
            });

            //验证找回密码
            RuleSet(VALIDATE_TELEPHONE_EMPLY, () =>
            {
                // Recovery needs only UserId and the code received from
                // FetchFindPwsdValidationCode.
                RuleFor(() => UserId).When(() => string.IsNullOrWhiteSpace(UserId)).WithMessge(Allemex.Res.Common.Message.M00036);
                RuleFor(() => ValidationCode).When(() => string.IsNullOrWhiteSpace(ValidationCode)).WithMessge(Allemex.Res.Common.Message.M00038);
            });
        }
        #endregion
    }
}
