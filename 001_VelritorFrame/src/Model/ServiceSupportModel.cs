/*
 * Loads service contact details from cached XML and shows them in a modal disclaimer dialog, and
 * opens two configured web pages. InitDisclaimerInfo parses CashingHelper.SupportMessage into two
 * private text fields. ExecDisclaimerCommand later passes those fields to DisclaimerViewModel.
 * InitDisclaimerInfo must therefore run before the disclaimer command fires; otherwise the dialog
 * receives nulls. The three commands are created on first access and then cached.
 */
using System;
using Allemex.Core.Ex;
using Allemex.Core.Logger;
using Allemex.Core.Utils;
using System.Windows;
using Velritor.Frame.View;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using Velritor.Frame.ViewModel;
using System.Xml;
using System.Text;

namespace Velritor.Frame.Model
{
    /// <summary>
    /// 服务与支持模型
    /// </summary>
    public class ServiceSupportModel : GalaSoft.MvvmLight.ObservableObject
    {
        /// <summary>
        /// Filled only by InitDisclaimerInfo and read only by ExecDisclaimerCommand. These fields
        /// are not the same as the Disclaimer property and raise no change notification.
        /// </summary>
        private string disclaimerDetail;
        private string principalDetail;
        private string disclaimer;
        private string servicePhone;
        private string serviceEmail;
        /// <summary>
        /// Created on first access by the getters below, so bindings always receive the same
        /// instance.
        /// </summary>
        private ICommand disclaimerCommand;
        private ICommand principalCommand;
        private ICommand businessScopeCommand;

        /// <summary>
        /// 免责声明
        /// </summary>
        public string Disclaimer
        {
            get { return disclaimer; }
            set { this.Set(() => Disclaimer, ref disclaimer, value); }
        }

        /// <summary>
        /// 服务电话
        /// </summary>
        public string ServicePhone
        {
            get { return servicePhone; }
            set { this.Set(() => ServicePhone, ref servicePhone, value); }
        }

        /// <summary>
        /// 服务邮箱
        /// </summary>
        public string ServiceEmail
        {
            get { return serviceEmail; }
            set { this.Set(() => ServiceEmail, ref serviceEmail, value); }
        }

        /// <summary>
        /// 免责声明命令
        /// </summary>
        public ICommand DisclaimerCommand
        {
            get
            {
                return disclaimerCommand ?? (disclaimerCommand = new RelayCommand(ExecDisclaimerCommand));
            }
        }

        /// <summary>
        /// 发起人命令
        /// </summary>
        public ICommand PrincipalCommand
        {
            get { return principalCommand ?? (principalCommand = new RelayCommand(ExecPrincipalCommand)); }
        }

        /// <summary>
        /// 业务范围命令
        /// </summary>
        public ICommand BusinessScopeCommand
        {
            get { return businessScopeCommand ?? (businessScopeCommand = new RelayCommand(ExecBusinessScopeCommand)); }
        }

        /// <summary>
        /// 这个方法的目的：
        /// 1，加载评服务与支持信息
        /// </summary>
        public void InitDisclaimerInfo()
        {
            try
            {
                // The split below reads parts 0 and 1, so the message must hold at least one '|'.
                // An empty message, or one without a '|', is logged and leaves both detail fields
                // unchanged.
                if (String.IsNullOrWhiteSpace(CashingHelper.SupportMessage) || !CashingHelper.SupportMessage.Contains("|"))
                {
                    LogHelper.Error("CashingHelper.SupportMessage 为null ");
                    return;
                }
                string[] initGlobalMessage = CashingHelper.SupportMessage.Split(new char[]
                    {
                        '|'
                    });
                // Only the first two '|'-separated parts reach XmlUtil; any further parts are
                // ignored.
                XmlUtil xmlUtil = new XmlUtil(initGlobalMessage[0], initGlobalMessage[1]);
                string servicePhone = xmlUtil.GetNodeInnerText("SERVICE_PHONE");
                string phoneNumber = ReplaceString(servicePhone);
                // The DianHao setting acts as a format template with a {0} slot. For example,
                // "TEL^12345" becomes "12345" before it is inserted.
                disclaimerDetail = String.Format(Properties.Settings.Default.DianHao, phoneNumber);

                XmlNodeList emailNodeList = xmlUtil.GetNodeList("EMail_INFO");
                StringBuilder emailSb = new StringBuilder();
                // Null or blank email nodes are skipped. Each remaining address is formatted
                // through the Email setting and appended with no added separator.
                for (int i = 0; i < emailNodeList.Count; i++)
                {
                    var item = emailNodeList.Item(i);
                    if (item == null || String.IsNullOrWhiteSpace(item.InnerText))
                    {
                        continue;
                    }
                    string emailTxt = item.InnerText;
                    string emailAddress = ReplaceString(emailTxt);
                    emailSb.AppendFormat(Properties.Settings.Default.Email, emailAddress);
                }
                principalDetail = emailSb.ToString();
            }
            catch (Exception ex)
            {
                // An exception part way through can leave disclaimerDetail updated while
                // principalDetail keeps its old value.
                ExManager.ProcessException(ex, null, null);
            }
        }

        private void ExecDisclaimerCommand()
        {
            DisclaimerWindow dw = new DisclaimerWindow();
            DisclaimerViewModel dvm = new DisclaimerViewModel(disclaimerDetail, principalDetail);
            dw.DataContext = dvm;
            // The dialog is owned by the main window only when one exists. ShowDialog then blocks
            // until the user closes it.
            Window mainWin = Application.Current.MainWindow;
            if (mainWin != null)
            {
                dw.Owner = mainWin;
            }
            dw.ShowDialog();
        }

        /// <summary>
        /// Removes every "TEL^" and "EMAIL^" marker anywhere in the text. Null or whitespace input
        /// is returned unchanged.
        /// </summary>
        private String ReplaceString(string txt)
        {
            if (!String.IsNullOrWhiteSpace(txt))
            {
                if (txt.Contains("TEL^"))
                {
                    txt = txt.Replace("TEL^", "");
                }

                if (txt.Contains("EMAIL^"))
                {
                    txt = txt.Replace("EMAIL^", "");
                }
            }
            return txt;
        }
        /// <summary>
        /// 服务与支持跳转申请
        /// </summary>
        private void ExecPrincipalCommand()
        {
            string url = Properties.Settings.Default.FaQiRen;
            OpenUrl(url);
        }

        /// <summary>
        /// 业务范围
        /// </summary>
        private void ExecBusinessScopeCommand()
        {
            string url = Properties.Settings.Default.YeWu;
            OpenUrl(url);
        }

        private void OpenUrl(string url)
        {
            try
            {
                // Failures are logged and swallowed, so a bad URL setting does not break the
                // command.
                DllImportUtil.OpenUrl(url);
            }
            catch (Exception e)
            {
                LogHelper.Error(e);
            }
        }
    }
}
