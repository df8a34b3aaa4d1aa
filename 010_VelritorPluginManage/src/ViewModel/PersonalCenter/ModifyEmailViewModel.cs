/*
 * Drives the dialog that changes the current user's email address after an SMS code check. The
 * constructor takes cached personal info, and ViewLoaded copies the mobile number from it and
 * attaches the countdown handler. Fetching a code starts a 60-tick countdown and asks the
 * personal-center service to send an SMS. Confirming runs both rule sets and stops the countdown.
 * It then checks the code with the personal-center service and sends an update request through the
 * trader-management service. On success it closes the dialog with DialogResult true.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Manage.Bll.Interface;
using Velritor.Plugin.Manage.Bll.Services;
using Allemex.Common.Constants;
using Allemex.Common.Env;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.View;
using Allemex.Common.Utils;
using Allemex.Communication.VO.P8;
using Allemex.Communication.VO.P8.A0541ET09;
using Allemex.Communication.VO.P8.A0541ET10;
using Allemex.Communication.VO.P8.A0541ET12;
using Allemex.Core.Ex;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;

namespace Velritor.Plugin.Manage.ViewModel.PersonalCenter
{
    public class ModifyEmailViewModel : BaseViewModel
    {
        private IPersonalCenterBllService personalCenterBllService;
        private ITraderManagementBllService traderManagementBllService;

        /// <summary>
        /// Source of MoveTelno for MobilePhone and of TrdrId for the update request. ViewLoaded
        /// tolerates null here, but CreateRequest does not.
        /// </summary>
        private ResponseA0541ET12 personalInfoCache;

        /// <summary>
        /// 修改邮箱操作考虑不同产品负责人的权限不同，因此这里的流类型和操作系统无关，放一个固定的即可
        /// </summary>
        public ModifyEmailViewModel(ResponseA0541ET12 personalInfoCache)
        {
            FlowType = FlowType.PersonalCenterSetting;
            // nameof yields the member name text "UpdateMail", not the enum's numeric value.
            this.SubFlowType = nameof(Constant.OperateType.UpdateMail);
            this.personalInfoCache = personalInfoCache;
            personalCenterBllService = new PersonalCenterBllService();
            traderManagementBllService = new TraderManagementBllService();
        }

        public override void ViewLoaded()
        {
            base.ViewLoaded();
            MobilePhone = personalInfoCache?.MoveTelno;
            Title = "修改邮箱";
            // Attaching the handler does not start the timer; it only runs once
            // SetCountDownTime(true) is called.
            timer.Elapsed += Timer_Elapsed;
        }

        #region 倒计时

        /// <summary>
        /// Ticks once per second and repeats until stopped. Elapsed is raised on a thread-pool
        /// thread, which is why the handler marshals to the UI thread.
        /// </summary>
        private Timer timer = new Timer(1000);

        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // 此为子线程操作，需要切换UI线程
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                // Starting from 60, the tick that takes the value from 0 to -1 stops the timer and
                // hides the code area, about 61 seconds after the start.
                CountDownTime -= 1;
                if (CountDownTime < 0)
                {
                    timer.Stop();
                    ShowValidationCode = false;
                }
            });
        }

        /// <summary>
        /// Seconds loaded into CountDownTime each time a countdown starts.
        /// </summary>
        private int defaultCountDownTime = 60;

        /// <summary>
        /// 设置校验动作倒计时，一方面锁定动作，另一方面通知用户验证码的有效期
        /// </summary>
        /// <param name="start"></param>
        /// <param name="isResetValidationCode">是否重置验证码</param>
        private void SetCountDownTime(bool start = true, bool isResetValidationCode = true)
        {
            // Calling this again while a countdown runs resets it to 60 rather than adding a
            // second timer.
            if (start)
            {
                ShowValidationCode = true;
                CountDownTime = defaultCountDownTime;
                timer.Start();
            }
            else
            {
                ShowValidationCode = false;
                timer.Stop();
                // The confirm path passes false here so the typed code survives to be sent to
                // CheckValidationCode. The fetch failure path clears it.
                if (isResetValidationCode)
                {
                    ValidationCode = string.Empty;
                }
            }
        }

        #endregion

        #region 属性

        private string mobilePhone;
        public string MobilePhone
        {
            get { return mobilePhone; }
            set { Set(() => MobilePhone, ref mobilePhone, value); }
        }

        private string validationCode;
        public string ValidationCode
        {
            get { return validationCode; }
            set { Set(() => ValidationCode, ref validationCode, value); }
        }

        private int countDownTime;
        public int CountDownTime
        {
            get { return countDownTime; }
            set { Set(() => CountDownTime, ref countDownTime, value); }
        }

        private bool showValidationCode;
        public bool ShowValidationCode
        {
            get { return showValidationCode; }
            set { Set(() => ShowValidationCode, ref showValidationCode, value); }
        }

        private string email;
        public string Email
        {
            get { return email; }
            set { Set(() => Email, ref email, value); }
        }

        private string validationCodeTipMessage;
        public string ValidationCodeTipMessage
        {
            get { return validationCodeTipMessage; }
            set { Set(() => ValidationCodeTipMessage, ref validationCodeTipMessage, value); }
        }

        private string emailTipMessage;
        public string EmailTipMessage
        {
            get { return emailTipMessage; }
            set { Set(() => EmailTipMessage, ref emailTipMessage, value); }
        }

        #endregion

        #region Command

        private System.Windows.Input.ICommand fetchValidationCodeCommand;
        public System.Windows.Input.ICommand FetchValidationCodeCommand
        {
            get
            {
                return fetchValidationCodeCommand ?? (fetchValidationCodeCommand = new RelayCommand(this.OnFetchValidationCodeAction));
            }
        }

        private System.Windows.Input.ICommand modifyEmailCommand;
        public System.Windows.Input.ICommand ModifyEmailCommand
        {
            get
            {
                return modifyEmailCommand ?? (modifyEmailCommand = new RelayCommand(this.OnModifyEmailAction));
            }
        }

        private System.Windows.Input.ICommand cancelCommand;
        public System.Windows.Input.ICommand CancelCommand
        {
            get
            {
                return cancelCommand ?? (cancelCommand = new RelayCommand(this.OnCancelAction));
            }
        }

        private System.Windows.Input.ICommand closeCommand;
        public System.Windows.Input.ICommand CloseCommand
        {
            get
            {
                return closeCommand ?? (closeCommand = new RelayCommand(this.OnCloseAction));
            }
        }

        #endregion

        #region 短信验证

        /// <summary>
        /// {0} takes the operator name and {1} the request time; the SMS text is cut off here and
        /// completed by the "${msgCode}" token appended below.
        /// </summary>
        private string msgDescFormat = "尊敬的{0}用户,您{1}在示例交易平台修改邮箱的验证码为";

        private void OnFetchValidationCodeAction()
        {
            // Without a mobile number no request is sent and the countdown is not started.
            if (string.IsNullOrWhiteSpace(MobilePhone))
            {
                ValidationCodeTipMessage = "手机号码为空";
                return;
            }

            try
            {
                // The countdown is started before the send call, so the code area is locked while
                // the request is in flight. If the call throws, the catch reverses this and clears
                // any typed code.
                SetCountDownTime();
                string operatorId = Environments.Instance.CurUser.EmpeIdLandNm;
                string operatorName = Environments.Instance.CurUser.EntpOprNm;
                // Produces text such as 14时05分09秒, which fills {1} in msgDescFormat.
                var time = DateTime.Now.ToString("HH时mm分ss秒");
                // "${msgCode}" is appended after string.Format because its braces would otherwise
                // be parsed as a format item and throw FormatException.
                string msgDesc = string.Format(msgDescFormat, operatorName, time) + "${msgCode}";
                personalCenterBllService.FetchValidationCode(operatorId, MobilePhone, msgDesc);
            }
            catch (Exception ex)
            {
                SetCountDownTime(false);
                ExManager.ProcessException(ex, null, new ExceptonMessageWindow());
            }
        }

        #endregion

        #region 验证规则

        private readonly string validationCodeRule = "validationCodeRule";

        private readonly string modifyEmailRule = "modifyEmailRule";

        /// <summary>
        /// The code and the email are kept in separate named sets so each can be validated on its
        /// own. Their messages then go to separate tip properties.
        /// </summary>
        protected override void SetValidtionRule()
        {
            RuleSet(validationCodeRule, () =>
            {
                RuleFor(() => ValidationCode)
                    .When(() => string.IsNullOrWhiteSpace(ValidationCode))
                    .WithMessge("验证码不能为空");
            });

            RuleSet(modifyEmailRule, () =>
            {
                RuleFor(() => Email)
                    .When(() => string.IsNullOrWhiteSpace(Email))
                    .WithMessge("邮箱不能为空");
                RuleFor(() => Email)
                    .When(() => !VerificationUtils.IsEmail(Email))
                    .WithMessge("邮箱格式不正确");
            });
        }
        #endregion


        #region 完成/取消
        private void OnModifyEmailAction()
        {
            var checkResult1 = new Dictionary<string, string>();
            var checkResult2 = new Dictionary<string, string>();
            // Both sets are evaluated unconditionally, so one click can fill both tip messages.
            bool ret1 = Validate(validationCodeRule, ref checkResult1);
            bool ret2 = Validate(modifyEmailRule, ref checkResult2);
            if (ret1 && ret2)
            {
                // The countdown stops without clearing ValidationCode, because that value is sent
                // to the service next. If the service call then fails, the countdown stays
                // stopped.
                SetCountDownTime(false, false);
                string trderIduniq = Environments.Instance.CurUser.EmpeIdLandNm;

                try
                {
                    // The code is checked first; if this throws, no update request is built or
                    // sent.
                    personalCenterBllService.CheckValidationCode(trderIduniq, MobilePhone, ValidationCode);
                    var request = CreateRequest();
                    traderManagementBllService.UpdateTrader(request);
                    ValidationCodeTipMessage = null;
                    EmailTipMessage = null;
                    ConfirmMessageBox.Show("修改邮箱成功");
                    // Setting DialogResult tells the opener that the change succeeded.
                    Window.DialogResult = true;
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "修改邮箱失败", new ExceptonMessageWindow());
                }
            }
            else
            {
                var valueCollection1 = checkResult1.Values;
                // Each tip takes the first message from its own rule set, or null when that set
                // passed, so a stale message from an earlier attempt is cleared.
                ValidationCodeTipMessage = valueCollection1 != null && valueCollection1.Count > 0 ? valueCollection1.FirstOrDefault() : null;

                var valueCollection2 = checkResult2.Values;
                EmailTipMessage = valueCollection2 != null && valueCollection2.Count > 0 ? valueCollection2.FirstOrDefault() : null;
            }
        }

        private void OnCancelAction()
        {
            CloseWindow();
        }

        private void OnCloseAction()
        {
            CloseWindow();
        }

        /// <summary>
        /// Stopping the timer here prevents further ticks from updating properties after the window
        /// has closed.
        /// </summary>
        private void CloseWindow()
        {
            if (Window != null)
            {
                timer.Stop();
                Window.Close();
            }
        }

        /// <summary>
        /// Combines the trader id from the cached info and the new Email with the current user's
        /// login name and role, which go into CrtPsnInf and EMPEIDLANDNM.
        /// </summary>
        private RequestA0541ET10 CreateRequest()
        {
            RequestA0541ET10 request = new RequestA0541ET10() { TrdrId = personalInfoCache.TrdrId, EmailAdr = Email };
            var crtPsnInf = new List<CrtPsnInfo>()
            {
                new CrtPsnInfo() { EmpeIdLandNm = Environments.Instance.CurUser.EmpeIdLandNm, TrdrIdntRlId = Environments.Instance.CurUser.TrdrIdntRlId }
            };
            request.CrtPsnInf = crtPsnInf;

            request.EMPEIDLANDNM = Allemex.Common.Env.Environments.Instance.CurUser.EmpeIdLandNm;
            return request;
        }

        #endregion
    }
}
