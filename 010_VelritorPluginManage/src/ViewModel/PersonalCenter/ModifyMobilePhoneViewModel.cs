/*
 * Drives a dialog that changes the current user's mobile number after checking SMS codes sent to
 * both the old number and the new one. The old number comes from the personal info passed to the
 * constructor. Each fetch command starts its own countdown on a one-second timer and asks the
 * personal center service to send a code. The modify command validates three rule sets and stops
 * both countdowns while keeping the typed codes. It then checks the old code and the new code in
 * that order, and only after both pass sends an update request built from the cached trader id and
 * the new number. Tick handlers are attached in ViewLoaded, so the countdowns only move after the
 * view has loaded.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Manage.Bll.Interface;
using Velritor.Plugin.Manage.Bll.Services;
using Allemex.Common.Env;
using Allemex.Common.UIFrame.View;
using Allemex.Common.Utils;
using Allemex.Communication.VO.P8.A0541ET09;
using Allemex.Communication.VO.P8.A0541ET10;
using Allemex.Communication.VO.P8.A0541ET12;
using Allemex.Core.Ex;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Collections.Generic;
using System.Timers;
using System.Windows.Input;

namespace Velritor.Plugin.Manage.ViewModel.PersonalCenter
{
    /// <summary>
    /// 修改手机视图模型
    /// </summary>
    public class ModifyMobilePhoneViewModel : BaseViewModel
    {
        /// <summary>
        /// 交易员
        /// </summary>
        private IPersonalCenterBllService personalCenterBllService;

        /// <summary>
        /// Used only to send the final update request built by CreateRequest.
        /// </summary>
        private ITraderManagementBllService traderManagementBllService;
        /// <summary>
        /// 交易员个人信息
        /// </summary>
        private ResponseA0541ET12 personalInfoCache;

        /// <summary>
        /// 当前手机号码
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
        /// 新手机号码
        /// </summary>
        private string newMobilePhone;

        /// <summary>
        /// 验证码
        /// </summary>
        private string newValidationCode;

        /// <summary>
        /// 倒计时秒数
        /// </summary>
        private int newCountDownTime;

        /// <summary>
        /// 验证码状态图片是否显示
        /// </summary>
        private bool showNewValidationCode;

        /// <summary>
        /// 验证码提示信息
        /// </summary>
        private string validationCodeTipMessage;

        /// <summary>
        ///  提示信息
        /// </summary>
        private string tipMessage;

        /// <summary>
        /// 定时器
        /// </summary>
        private Timer timer = new Timer(1000);

        /// <summary>
        /// Second one-second timer, separate from timer, that drives the new-number countdown
        /// through NewTimer_Elapsed; both timers start from defaultCountDownTime.
        /// </summary>
        private Timer newTimer = new Timer(1000);

        /// <summary>
        /// Rule-set keys registered in SetValidtionRule and passed to Validate; a key only has to
        /// match between those two places.
        /// </summary>
        private readonly string fetchNewValidationCodeRule = "fetchNewValidationCodeRule";

        private readonly string validationCodeRule = "validationCodeRule";

        private readonly string modifyMobilePhoneRule = "modifyMobilePhoneRule";

        /// <summary>
        /// Start value for both countdowns: with one tick every 1000 ms and a stop test of below
        /// zero, the display runs 60 down to 0 and the timer stops on the 61st tick.
        /// </summary>
        private int defaultCountDownTime = 60;

        /// <summary>
        /// SMS template where {0} is the operator name and {1} is the send time. The ${msgCode}
        /// placeholder is appended after formatting, because a brace pair such as {msgCode} inside
        /// a composite format string would make string.Format throw a FormatException.
        /// </summary>
        private string msgDescFormat = "尊敬的{0}用户,您{1}在示例系统修改手机号码的验证码为";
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
                // Tick handlers and SetCountDownTime assign through this property rather than the
                // field, so every second of the countdown goes through Set.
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
        /// 新手机号码
        /// </summary>
        public string NewMobilePhone
        {
            get
            {
                return this.newMobilePhone;
            }
            set
            { 
                this.Set(() => NewMobilePhone, ref this.newMobilePhone, value);
            }
        }

        /// <summary>
        /// 验证码
        /// </summary>
        public string NewValidationCode
        {
            get
            {
                return this.newValidationCode;
            }
            set
            { 
                this.Set(() => NewValidationCode, ref this.newValidationCode, value);
            }
        }

        /// <summary>
        /// 倒计时秒数
        /// </summary>
        public int NewCountDownTime
        {
            get
            {
                return this.newCountDownTime;
            }
            set
            { 
                this.Set(() => NewCountDownTime, ref this.newCountDownTime, value);
            }
        }

        /// <summary>
        /// 验证码状态图片是否显示
        /// </summary>
        public bool ShowNewValidationCode
        {
            get
            {
                return this.showNewValidationCode;
            }
            set
            { 
                this.Set(() => ShowNewValidationCode, ref this.showNewValidationCode, value);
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
        /// 提示信息
        /// </summary>
        public string TipMessage
        {
            get
            {
                return this.tipMessage;
            }
            set
            { 
                this.Set(() => TipMessage, ref this.tipMessage, value);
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
                // The command is created on first read and then cached, so every binding gets the
                // same RelayCommand instance; the other commands below follow the same pattern.
                return this.fetchValidationCodeCommand ?? (this.fetchValidationCodeCommand = new RelayCommand(OnFetchValidationCodeAction));
            }
        }

        private ICommand fetchNewValidationCodeCommand;

        public ICommand FetchNewValidationCodeCommand
        {
            get
            {
                return this.fetchNewValidationCodeCommand ?? (this.fetchNewValidationCodeCommand = new RelayCommand(OnFetchNewValidationCodeAction));
            }
        }

        private ICommand modifyPhoneCommand;
        /// <summary>
        /// 修改手机
        /// </summary>
        public ICommand ModifyPhoneCommand
        {
            get
            {
                return this.modifyPhoneCommand ?? (this.modifyPhoneCommand = new RelayCommand(OnModifyPhoneAction));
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
        /// personalInfoCache supplies both the displayed current number and the TrdrId for the
        /// update request; both services are constructed here directly.
        /// </summary>
        public ModifyMobilePhoneViewModel(ResponseA0541ET12 personalInfoCache)
        {
            this.FlowType = Allemex.Common.UIFrame.Flow.FlowType.YH_UPDATE_INFO;
            this.SubFlowType = "UpdateTel";
            this.personalInfoCache = personalInfoCache;
            this.personalCenterBllService = new PersonalCenterBllService();
            this.traderManagementBllService = new TraderManagementBllService();
        }

        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // Null-conditional access leaves MobilePhone null when no personal info was given, so
            // a later old-number fetch stops with the empty-number tip.
            this.MobilePhone = this.personalInfoCache?.MoveTelno;
            this.Title = "修改手机";
            // Handlers are attached on load rather than in the constructor, so the countdowns only
            // update once the view has loaded.
            this.timer.Elapsed += Timer_Elapsed;
            this.newTimer.Elapsed += NewTimer_Elapsed;
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so the decrement is
        /// marshalled to the UI thread. Trace: starting at 60, ticks give 59, 58 and so on down to
        /// 0; the next tick gives -1, which stops the timer and hides the indicator.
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

        /// <summary>
        /// Same countdown as Timer_Elapsed, applied to NewCountDownTime and newTimer.
        /// </summary>
        private void NewTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                this.NewCountDownTime -= 1;
                if (this.NewCountDownTime < 0)
                {
                    this.newTimer.Stop();
                    this.ShowNewValidationCode = false;
                }
            });
        }

        private void OnFetchValidationCodeAction()
        {
            // The old number goes through no rule set; a blank number only sets the tip message,
            // and no SMS is requested.
            if (String.IsNullOrWhiteSpace(this.MobilePhone))
            {
                this.ValidationCodeTipMessage = "手机号码为空";
                return;
            }
            try
            {
                // The countdown starts before the service call so the UI reacts at once; if the
                // call throws, the catch stops the countdown and clears the typed code.
                this.SetCountDownTime(true, true);
                //手机短信验证码只需要发送到旧手机就行
                string empeIdLandNm = Environments.Instance.CurUser.EmpeIdLandNm;
                // The hh pattern is the 12-hour clock, so a send at 14:05:09 reads 02时05分09秒.
                string smsText = string.Format(msgDescFormat, Environments.Instance.CurUser.EntpOprNm, DateTime.Now.ToString("hh时mm分ss秒")) 
                    + "${msgCode}";
                this.personalCenterBllService.FetchValidationCode(empeIdLandNm, MobilePhone, smsText);
            }
            catch (Exception ex)
            {
                this.SetCountDownTime(false, true);
                ExManager.ProcessException(ex, null, new ExceptonMessageWindow());
            }
        }

        private void OnFetchNewValidationCodeAction()
        {
            try
            {
                // No code is sent unless the new number passes both the non-blank rule and the
                // handset-format rule.
                if (this.Validate(this.fetchNewValidationCodeRule))
                {
                    // Only the new-number countdown starts here; the old-number countdown and its
                    // code are left as they are.
                    this.SetNewCountDownTime(true, true);
                    //手机短信验证码只需要发送到新手机号
                    string empeIdLandNm = Environments.Instance.CurUser.EmpeIdLandNm;
                    string smsText = string.Format(msgDescFormat, Environments.Instance.CurUser.EntpOprNm, DateTime.Now.ToString("hh时mm分ss秒"))
                        + "${msgCode}";
                    this.personalCenterBllService.FetchValidationCode(empeIdLandNm, NewMobilePhone, smsText);
                }
            }
            catch (Exception ex)
            {
                this.SetNewCountDownTime(false, true);
                ExManager.ProcessException(ex, null, new ExceptonMessageWindow());
            }
        }
        /// <summary>
        /// 修改手机
        /// </summary>
        private void OnModifyPhoneAction()
        {
            // Each rule set gets its own dictionary. All three Validate calls run before the &&
            // test, so every rule set is evaluated even when an earlier one fails.
            var validationResult = new Dictionary<string, string>();
            var validationResult1 = new Dictionary<string, string>();
            var validationReuslt2 = new Dictionary<string, string>();

            bool result1 = this.Validate(this.validationCodeRule, ref validationResult);
            bool result2 = this.Validate(this.fetchNewValidationCodeRule, ref validationResult1);
            bool result3 = this.Validate(this.modifyMobilePhoneRule, ref validationReuslt2);
            if (result1 && result2 && result3)
            {
                // Both countdowns stop, but the typed codes are kept (second argument false),
                // because CheckValidationCode below still reads ValidationCode and
                // NewValidationCode.
                this.SetCountDownTime(false, false);
                this.SetNewCountDownTime(false, false);
                try
                {
                    string empeIdLandNm = Environments.Instance.CurUser.EmpeIdLandNm;
                    // The old code is checked before the new one, and both are checked before
                    // UpdateTrader. If any call throws, the later steps are skipped and the catch
                    // shows the failure prompt along with the exception.
                    personalCenterBllService.CheckValidationCode(empeIdLandNm, MobilePhone, ValidationCode);
                    personalCenterBllService.CheckValidationCode(empeIdLandNm, NewMobilePhone, NewValidationCode);
                    RequestA0541ET10 request = CreateRequest();
                    this.traderManagementBllService.UpdateTrader(request);
                    // After a successful update, both countdowns restart from 60 before the
                    // success message is shown and DialogResult is set.
                    this.SetCountDownTime(true, true);
                    this.SetNewCountDownTime(true, true);
                    ConfirmMessageBox.Show(Prompt.ModifyMobilePhoneSuccess.Text);
                    this.Window.DialogResult = true;
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, Prompt.ModifyMobilePhoneFail.Text);
                }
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
            // When no window is attached, nothing happens, and the timer is not stopped either.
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
            // cleared only when isResetValidationCode is true. For example,
            // SetCountDownTime(false, false) stops the countdown without touching the entered
            // code.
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
        /// 设置倒计时
        /// </summary>
        private void SetNewCountDownTime(bool start = true, bool isResetValidationCode = true)
        {
            // Same logic as SetCountDownTime, applied to the new-number fields and newTimer.
            if (start)
            {
                this.ShowNewValidationCode = true;
                this.NewCountDownTime = this.defaultCountDownTime;
                this.newTimer.Start();
            }
            else
            {
                this.ShowNewValidationCode = false;
                this.newTimer.Stop();
                if (isResetValidationCode)
                {
                    this.NewValidationCode = string.Empty;
                }
            }
        }

        /// <summary>
        /// 创建请求对象
        /// </summary>
        private RequestA0541ET10 CreateRequest()
        {
            // TrdrId is read without a null check, so a null personalInfoCache makes this throw,
            // and the exception lands in the catch of OnModifyPhoneAction. The current user's id
            // appears both inside CrtPsnInf and in EMPEIDLANDNM.
            RequestA0541ET10 request = new RequestA0541ET10
            {
                TrdrId = this.personalInfoCache.TrdrId,
                MoveTelno = this.NewMobilePhone,
                CrtPsnInf = new List<CrtPsnInfo>
                {
                    new CrtPsnInfo
                    {
                        EmpeIdLandNm=Environments.Instance.CurUser.EmpeIdLandNm,
                        TrdrIdntRlId=Environments.Instance.CurUser.TrdrIdntRlId
                    }
                },
                EMPEIDLANDNM=Environments.Instance.CurUser.EmpeIdLandNm
            };
            return request;
        }

        /// <summary>
        /// Defines three named rule sets. fetchNewValidationCodeRule guards the new-number SMS
        /// request, validationCodeRule guards the old-number code, and modifyMobilePhoneRule
        /// repeats the new-number checks and adds the new code. Each When gives the failing
        /// condition, so a blank number fails the blank rule and may also fail the format rule,
        /// depending on what IsHandset returns for it.
        /// </summary>
        protected override void SetValidtionRule()
        {
            this.RuleSet(this.fetchNewValidationCodeRule, () =>
             {
                 this.RuleFor(() => NewMobilePhone).When(() => (string.IsNullOrWhiteSpace(NewMobilePhone))).WithMessge("手机号码不能为空");
                 this.RuleFor(() => NewMobilePhone).When(() => !VerificationUtils.IsHandset(NewMobilePhone)).WithMessge("手机号码格式不正确");
             });

            this.RuleSet(this.validationCodeRule, () =>
            {
                this.RuleFor(() => ValidationCode).When(() => string.IsNullOrWhiteSpace(ValidationCode)).WithMessge("验证码不能为空");
            });

            this.RuleSet(this.modifyMobilePhoneRule, () =>
            {
                this.RuleFor(() => NewMobilePhone).When(() => (string.IsNullOrWhiteSpace(NewMobilePhone))).WithMessge("手机号码不能为空");
                this.RuleFor(() => NewMobilePhone).When(() => !VerificationUtils.IsHandset(NewMobilePhone)).WithMessge("手机号码格式不正确");
                this.RuleFor(() => NewValidationCode).When(() => string.IsNullOrWhiteSpace(NewValidationCode)).WithMessge("验证码不能为空");
            });
        }
    }
}
