/*
 * Drives a dialog that changes the current user's password after checking an SMS code sent to the
 * mobile number passed to the constructor. The fetch command starts a countdown on a one-second
 * timer and asks the personal center service to send the code; the tick handler is attached in
 * ViewLoaded. The modify command validates the code rule set and the password rule set, stops the
 * countdown while keeping the typed code, checks the code and then calls ModifyPassword. When
 * validation fails, the first message from each rule set is copied into the code tip message and
 * the password tip message.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Manage.Bll.Interface;
using Velritor.Plugin.Manage.Bll.Services;
using Allemex.Common.Env;
using Allemex.Common.UIFrame.View;
using Allemex.Common.Utils;
using Allemex.Core.Ex;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.Windows.Input;

namespace Velritor.Plugin.Manage.ViewModel.PersonalCenter
{
    /// <summary>
    /// 修改密码
    /// </summary>
    public class ModifyPasswordViewModel : BaseViewModel
    {
        /// <summary>
        /// 交易员服务
        /// </summary>
        private IPersonalCenterBllService personalCenterBllService;

        /// <summary>
        /// 手机号码
        /// </summary>
        private string mobilePhone;

        /// <summary>
        /// 验证码
        /// </summary>
        private string validationCode;

        /// <summary>
        /// 倒计时秒数
        /// </summary>
        private int countDownTime;

        /// <summary>
        /// 验证码状态图片是否显示
        /// </summary>
        private bool showValidationCode;

        /// <summary>
        /// 当前密码
        /// </summary>
        private string password;

        /// <summary>
        /// 新密码
        /// </summary>
        private string newPassword;

        /// <summary>
        /// 确认密码
        /// </summary>
        private string newConfirmedPassword;

        /// <summary>
        /// 验证码提示信息
        /// </summary>
        private string validationCodeTipMessage;

        /// <summary>
        /// 密码提示信息
        /// </summary>
        private string passwordTipMessage;

        /// <summary>
        /// 定时器
        /// </summary>
        private Timer timer = new Timer(1000);

        //验证规则
        private readonly string fetchValidationCodeRule = "fetchValidationCodeRule";

        /// <summary>
        /// Rule-set keys shared by SetValidtionRule and the Validate calls in
        /// OnModifyPasswordAction.
        /// </summary>
        private readonly string modifyPasswordRule = "modifyPasswordRule";

        /// <summary>
        /// Countdown start value: at one tick per 1000 ms, the display runs 60 down to 0, and the
        /// timer stops when the next tick reaches -1.
        /// </summary>
        private int defaultCountDownTime = 60;

        /// <summary>
        /// {0} is the operator name and {1} is the send time. The ${msgCode} placeholder is
        /// appended after string.Format, because its braces inside the format string would make
        /// Format throw.
        /// </summary>
        private string msgDescFormat = "尊敬的{0}用户,您{1}在示例系统修改密码的验证码为";

        /// <summary>
        /// 手机号码
        /// </summary>
        public string MobilePhone
        {
            get
            {
                return this.mobilePhone;
            }
            set
            { 
                this.Set(() => MobilePhone, ref this.mobilePhone, value);
            }
        }

        /// <summary>
        /// 验证码
        /// </summary>
        public string ValidationCode
        {
            get
            {
                return this.validationCode;
            }
            set
            { 
                this.Set(() => ValidationCode, ref this.validationCode, value);
            }
        }

        /// <summary>
        /// 倒计时秒数
        /// </summary>
        public int CountDownTime
        {
            get
            {
                return this.countDownTime;
            }
            set
            { 
                this.Set(() => CountDownTime, ref this.countDownTime, value);
            }
        }

        /// <summary>
        /// 验证码状态图片是否显示
        /// </summary>
        public bool ShowValidationCode
        {
            get
            {
                return this.showValidationCode;
            }
            set
            { 
                this.Set(() => ShowValidationCode, ref this.showValidationCode, value);
            }
        }

        /// <summary>
        /// 当前密码
        /// </summary>
        public string Password
        {
            get
            {
                return this.password;
            }
            set
            { 
                // Bound input read by the modifyPasswordRule checks and passed to ModifyPassword
                // as the current password.
                this.Set(() => Password, ref this.password, value);
            }
        }

        /// <summary>
        /// 新密码
        /// </summary>
        public string NewPassword
        {
            get
            {
                return this.newPassword;
            }
            set
            { 
                this.Set(() => NewPassword, ref this.newPassword, value);
            }
        }

        /// <summary>
        /// 确认密码
        /// </summary>
        public string NewConfirmedPassword
        {
            get
            {
                return this.newConfirmedPassword;
            }
            set
            { 
                this.Set(() => NewConfirmedPassword, ref this.newConfirmedPassword, value);
            }
        }

        /// <summary>
        /// 验证码提示信息
        /// </summary>
        public string ValidationCodeTipMessage
        {
            get
            {
                return this.validationCodeTipMessage;
            }
            set
            { 
                this.Set(() => ValidationCodeTipMessage, ref this.validationCodeTipMessage, value);
            }
        }

        /// <summary>
        /// 密码提示信息
        /// </summary>
        public string PasswordTipMessage
        {
            get
            {
                return this.passwordTipMessage;
            }
            set
            { 
                this.Set(() => PasswordTipMessage, ref this.passwordTipMessage, value);
            }
        }

        private ICommand fetchValidationCodeCommand;
        /// <summary>
        /// 获取验证码
        /// </summary>
        public ICommand FetchValidationCodeCommand
        {
            get
            {
                // The command is created on first read and cached, so the view always binds to one
                // instance; the other commands follow the same pattern.
                return this.fetchValidationCodeCommand ?? (this.fetchValidationCodeCommand = new RelayCommand(OnFetchValidationCodeAction));
            }
        }

        private ICommand modifyPasswordCommand;
        /// <summary>
        /// 修改密码
        /// </summary>
        public ICommand ModifyPasswordCommand
        {
            get
            {
                return this.modifyPasswordCommand ?? (this.modifyPasswordCommand = new RelayCommand(OnModifyPasswordAction));
            }
        }

        private ICommand cancelCommand;
        /// <summary>
        /// 取消
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                return this.cancelCommand ?? (this.cancelCommand = new RelayCommand(OnCancelAction));
            }
        }

        private ICommand closeCommand;
        public ICommand CloseCommand
        {
            get
            {
                return this.closeCommand ?? (this.closeCommand = new RelayCommand(OnCloseAction));
            }
        }

        /// <summary>
        /// The number given here is both where the SMS code is sent and the number whose code
        /// CheckValidationCode verifies.
        /// </summary>
        public ModifyPasswordViewModel(string mobilePhone)
        {
            this.FlowType = Allemex.Common.UIFrame.Flow.FlowType.YH_UPDATE_INFO;
            this.SubFlowType = "UpdatePwd";
            this.MobilePhone = mobilePhone;
            this.personalCenterBllService = new PersonalCenterBllService();
        }

        public override void ViewLoaded()
        {
            base.ViewLoaded();
            this.Title = "修改密码";
            // The tick handler is attached on load rather than in the constructor, so the
            // countdown only updates once the view has loaded.
            this.timer.Elapsed += Timer_Elapsed;
        }

        /// <summary>
        /// Elapsed fires on a thread-pool thread, so the update is marshalled to the UI thread. On
        /// the tick that takes the count from 0 to -1, the timer stops and the indicator hides.
        /// </summary>
        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                this.CountDownTime -= 1;
                if (this.CountDownTime < 0)
                {
                    this.timer.Stop();
                    this.ShowValidationCode = false;
                }
            });
        }

        private void OnFetchValidationCodeAction()
        {
            // A blank number only sets the tip message; no countdown starts and no SMS is
            // requested.
            if (String.IsNullOrWhiteSpace(this.MobilePhone))
            {
                this.ValidationCodeTipMessage = "手机号码为空";
                return;
            }
            try
            {
                // The countdown starts before the send, and a throwing send stops it and clears
                // the entered code in the catch. The hh pattern is the 12-hour clock, so 14:05:09
                // becomes 02时05分09秒.
                this.SetCountDownTime(true, true);
                string empeIdLandNm = Environments.Instance.CurUser.EmpeIdLandNm;
                string smsText = string.Format(msgDescFormat, Environments.Instance.CurUser.EntpOprNm, DateTime.Now.ToString("hh时mm分ss秒"))
                    + "${msgCode}";//拼接验证码信息
                this.personalCenterBllService.FetchValidationCode(empeIdLandNm, MobilePhone,smsText);
            }
            catch (Exception ex)
            {
                this.SetCountDownTime(false, true);
                ExManager.ProcessException(ex, null, new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        private void OnModifyPasswordAction()
        {
            // Both Validate calls run before the && test, so each rule set fills its own
            // dictionary even when the other fails; the else branch then reads them.
            var validationResultDic = new Dictionary<string, string>();
            var validationResultDic1 = new Dictionary<string, string>();
            bool result1 = this.Validate(this.fetchValidationCodeRule, ref validationResultDic);
            bool result2 = this.Validate(this.modifyPasswordRule, ref validationResultDic1);
            if (result1 && result2)
            {
                // Stops the countdown but keeps ValidationCode, which CheckValidationCode reads
                // next.
                SetCountDownTime(false, false);
                try
                {
                    string empeIdLandNm = Environments.Instance.CurUser.EmpeIdLandNm;
                    // The code is checked before ModifyPassword; if either call throws, the catch
                    // shows the failure prompt and the window stays open. NewConfirmedPassword is
                    // sent as the new password, and the rule set has already required it to equal
                    // NewPassword.
                    personalCenterBllService.CheckValidationCode(empeIdLandNm, MobilePhone, ValidationCode);
                    personalCenterBllService.ModifyPassword(empeIdLandNm, Password,
                        NewConfirmedPassword);
                    // Tip messages are cleared only on success, before the confirmation box
                    // appears.
                    this.ValidationCodeTipMessage = null;
                    this.PasswordTipMessage = null;
                    ConfirmMessageBox.Show(Prompt.PasswordModifySuccess.Text);
                    this.Window.Close();
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, Prompt.PasswordModifyFail.Text);
                }
            }
            else
            {
                // Only the first message of each rule set is shown, or null when that set produced
                // none. For example, a filled code with a blank new password leaves
                // ValidationCodeTipMessage null and puts a password message in PasswordTipMessage.
                var validationResult = validationResultDic.Values;
                this.ValidationCodeTipMessage = validationResult != null && validationResult.Count > 0 ? validationResult.FirstOrDefault() : null;
                var validationResult1 = validationResultDic1.Values;
                this.PasswordTipMessage = validationResult1 != null && validationResult1.Count > 0 ? validationResult1.FirstOrDefault() : null;
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void OnCancelAction()
        {
            CloseWindow();
        }

        private void OnCloseAction()
        {
            CloseWindow();
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        private void CloseWindow()
        {
            // Nothing happens when no window is attached; otherwise the countdown stops first so
            // no tick runs against a closed view.
            if (this.Window != null)
            {
                this.timer.Stop();
                this.Window.Close();
            }
        }

        /// <summary>
        /// 设置倒计时
        /// </summary>
        private void SetCountDownTime(bool start = true, bool isResetValidationCode = true)
        {
            // With start true, the count resets to 60, the indicator shows and the timer starts.
            // With start false, the indicator hides, the timer stops, and ValidationCode is
            // cleared only if isResetValidationCode is set.
            if (start)
            {
                this.ShowValidationCode = true;
                this.CountDownTime = this.defaultCountDownTime;
                this.timer.Start();
            }
            else
            {
                this.ShowValidationCode = false;
                this.timer.Stop();
                if (isResetValidationCode)
                {
                    this.ValidationCode = string.Empty;
                }
            }
        }

        /// <summary>
        /// Each When gives the failing condition. NewConfirmedPassword carries three rules, so a
        /// blank confirmation fails both the blank rule and the mismatch rule, and CheckPassword is
        /// applied to it as well. NewPassword itself is only checked for blank; its content is
        /// constrained through the equality test.
        /// </summary>
        protected override void SetValidtionRule()
        {
            this.RuleSet(this.fetchValidationCodeRule, () =>
            {
                this.RuleFor(() => ValidationCode).When(() => string.IsNullOrWhiteSpace(ValidationCode)).WithMessge("验证码不能为空");
            });

            this.RuleSet(this.modifyPasswordRule, () =>
            {
                this.RuleFor(() => Password).When(() => (string.IsNullOrWhiteSpace(Password) ))
                    .WithMessge("初始密码不能为空");
                this.RuleFor(() => NewPassword).When(() => (string.IsNullOrWhiteSpace(NewPassword) )).WithMessge("新密码不能为空");
                this.RuleFor(() => NewConfirmedPassword).When(() => (string.IsNullOrWhiteSpace(NewConfirmedPassword)))
                    .WithMessge("确认密码不能为空");

                this.RuleFor(() => NewConfirmedPassword)
                    .When(() => (string.IsNullOrWhiteSpace(NewConfirmedPassword) || NewConfirmedPassword != NewPassword))
                    .WithMessge("密码错误不一致");
                this.RuleFor(() => NewConfirmedPassword)
                    .When(() => !VerificationUtils.CheckPassword(NewConfirmedPassword))
                    .WithMessge("密码不符合规则");

            });
        }
    }
}
