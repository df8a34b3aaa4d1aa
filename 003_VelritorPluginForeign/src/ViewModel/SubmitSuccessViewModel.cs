/*
 * Shows the message after a successful submission. It displays the returned contract or
 * transaction number with a label and three lines of explanatory text, chosen by the submission
 * name passed in. The constructor sets all the text. The only command reports a true dialog result
 * to the hosting window.
 */
using System;
using System.Windows.Input;
using Allemex.Common.Env;
using Allemex.Common.UIFrame.View;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Allemex.Communication.VO;

namespace Velritor.Plugin.Foreign.ViewModel
{
    public class SubmitSuccessViewModel : BaseViewModel
    {
        #region 字段

        private string contractNumber;
        /// <summary>
        /// This is the default label, without a trailing colon. It is kept when submissionName
        /// matches neither known name, and in that case the title and the three lines stay unset.
        /// </summary>
        private string numberTxtBlock = "交易合约编号";
        private string line1String;
        private string line2String;
        private string line3String;

        #endregion

        public SubmitSuccessViewModel(string FrCltFnMkTnARID, string submissionName)
        {
            // The number is shown as given, whatever kind of submission it came from.
            ContractNumber = FrCltFnMkTnARID;
            // An exact string comparison against the two literal names decides the title, label
            // and text.
            if (submissionName.Equals("大额额度申请"))
            {
                this.Title = "大额额度申请提交成功";
                Line1String = "尊敬的客户，您的大额交易额度已提交银行进行";
                Line2String = "审核。请至 \" 大额交易额度管理 \" 菜单查询审核";
                Line3String = "情况。";
                NumberTxtBlock = "交易合约编号：";
            }
            else if (submissionName.Equals("快捷锁价询价"))
            {
                this.Title = "快捷录入提交成功";
                Line1String = "尊敬的客户，交易价格已锁定，请通过电子渠道";
                Line2String = "或柜面提交相关交易申请。若涉及结售汇，请确";
                Line3String = "保真实性额度足额！";
                NumberTxtBlock = "交易编号：";
            }
        }

        #region 属性
        /// <summary>
        /// 交易合约编号
        /// </summary>
        public string ContractNumber
        {
            get { return contractNumber; }
            set { Set(()=>ContractNumber, ref contractNumber, value); }
        }

        /// <summary>
        /// 交易合约编号字符串
        /// </summary>
        public string NumberTxtBlock
        {
            get { return numberTxtBlock; }
            set { Set(()=>NumberTxtBlock, ref numberTxtBlock, value); }
        }
        /// <summary>
        /// 第一行
        /// </summary>
        public string Line1String
        {
            get { return line1String; }
            set { Set(() => Line1String, ref line1String, value); }
        }
        /// <summary>
        /// 第二行
        /// </summary>
        public string Line2String
        {
            get { return line2String; }
            set { Set(() => Line2String, ref line2String, value); }
        }
        /// <summary>
        /// 第三行
        /// </summary>
        public string Line3String
        {
            get { return line3String; }
            set { Set(() => Line3String, ref line3String, value); }
        }
        #endregion

        #region new命令

        private ICommand cancelCommand;

        public ICommand CancelCommand
        {
            get
            {
                cancelCommand = cancelCommand ?? new RelayCommand(OnCancelAction);
                return cancelCommand;
            }
        }

        #region 函数操作

        private void OnCancelAction()
        {
            if (Window != null)
            {
                // Sets the dialog result to true instead of calling Close, so the caller can read
                // a true result. Nothing happens when no window is attached.
                Window.DialogResult = true;
            }
        }

        #endregion

        #endregion
    }
}
