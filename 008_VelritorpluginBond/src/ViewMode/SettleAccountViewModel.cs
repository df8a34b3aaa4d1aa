/*
 * Backs the add/edit bank settlement account dialog. It loads a SetlGroupVO into four bound text
 * properties and requires that none of them is blank. On save it writes the edited values back
 * into that same object and closes the window with a true dialog result.
 * SettlementPathManagerViewModel creates it with a Create or Update type and calls SetAccountInfo
 * before showing the window. Once ShowDialog returns true, it reads the edited object back through
 * GetAccountInfo.
 */
using Allemex.Common.UIFrame.View;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using Velritor.Plugin.Bond.Flow;
using Velritor.Plugin.Bond.View;
using Velritor.Frame.CommonControl;
using Allemex.Communication.VO.P8.A0541H044;

namespace Velritor.Plugin.Bond.ViewMode
{
    /// <summary>
    /// 银行账户维护对应的ViewModel
    /// </summary>
    public class SettleAccountViewModel : BaseViewModel
    {
        private string accountName;
        private string account;
        private string bank;
        private string bankId;
        /// <summary>
        /// The object handed in by SetAccountInfo. Saving edits it in place, so the caller sees the
        /// changes through the same reference.
        /// </summary>
        SetlGroupVO accountInfo;
        #region WPF绑定属性
        /// <summary>
        /// 账户
        /// </summary>
        public string AccountName
        {
            get { return accountName; }
            set
            {
                Set(() => AccountName, ref accountName, value);
            }
        }
        /// <summary>
        ///账号
        /// </summary>
        public string Account
        {
            get { return account; }
            set
            {
                Set(() => Account, ref account, value);
            }
        }

        /// <summary>
        /// 开户行
        /// </summary>
        public string Bank
        {
            get { return bank; }
            set
            {
                Set(() => Bank, ref bank, value);
            }
        }
        /// <summary>
        /// 开户行行号
        /// </summary>
        public string BankId
        {
            get { return bankId; }
            set
            {
                Set(() => BankId, ref bankId, value);
            }
        }

        #endregion
        /// <summary>
        /// 验证规则
        /// </summary>
        private readonly string SettleAccountRule = "SettleAccountRule";
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="type">类型:新增类型和修改类型</param>
        public SettleAccountViewModel(TypeEnum type)
        {
            FlowType = Allemex.Common.UIFrame.Flow.FlowType.Frame;
            // TypeEnum.Create gets the add title and sub-flow. Every other TypeEnum value falls to
            // the update branch.
            if (type == TypeEnum.Create)
            {
                Title = "新增";
                SubFlowType = PageSubFlowType.AddSettleAccount;
            }
            else
            {
                Title = "修改";
                SubFlowType = PageSubFlowType.UpdateSettleAccount;
            }

        }

        #region 保存窗口
        private ICommand saveCommand;
        /// <summary>
        /// 保存窗口命令
        /// </summary>
        public ICommand SaveCommand
        {
            get
            {
                // The command is created on first read and then cached, so every binding gets the
                // same instance.
                return (saveCommand == null ? (saveCommand = new RelayCommand(this.OnSaveAction)) : saveCommand);
            }
        }

        /// <summary>
        /// 保存SettleAccount信息
        /// </summary>
        private void OnSaveAction()
        {
            // Nothing is written back unless all four rules in the SettleAccountRule set pass. If
            // any rule fails, DialogResult is not set and the dialog stays open.
            if (Validate(SettleAccountRule))
            {
                // accountInfo is null only if SetAccountInfo never received a non-null object. In
                // that case the dialog still closes with true, but no object carries the edits.
                if (accountInfo != null)
                {
                    accountInfo.CptlAccNo = Account;
                    accountInfo.CptlAccAccNm = AccountName;
                    accountInfo.DpBkNm = Bank;
                    accountInfo.SetlDepBnkNo = BankId;
                    // Sets the same indicator value "1" that the manager puts in all of its
                    // queries and requests.
                    accountInfo.OurPartyOpntInd = "1";
                }
                // Setting DialogResult on a window opened with ShowDialog closes it and makes
                // ShowDialog return true. The manager checks for that before it sends the record.
                Window.DialogResult = true;
            }
        }
        #endregion
        #region 关闭窗口
        private ICommand closeCommand;
        /// <summary>
        /// 关闭窗口命令
        /// </summary>
        public ICommand CloseCommand
        {
            get
            {
                return (closeCommand == null ? (closeCommand = new RelayCommand(this.OnCloseAction)) : closeCommand);
            }
        }
        /// <summary>
        /// 关闭窗口
        /// </summary>
        private void OnCloseAction()
        {
            // Closing without setting DialogResult makes ShowDialog return false, so the caller
            // sends nothing and the edited copy is dropped.
            Window.Close();
        }
        #endregion


        /// <summary>
        /// 获取账户信息
        /// </summary>
        /// <returns>SetlGroupVO的对象</returns>
        public SetlGroupVO GetAccountInfo()
        {
            return accountInfo;
        }
        /// <summary>
        /// 设置账户信息
        /// </summary>
        /// <param name="info">（SetlGroupVO对象）账户信息</param>
        public void SetAccountInfo(SetlGroupVO info)
        {
            // A null argument is ignored, which leaves both the stored object and the bound fields
            // as they were.
            if (info != null)
            {
                accountInfo = info;
                AccountName = info.CptlAccAccNm;
                Account = info.CptlAccNo;
                Bank = info.DpBkNm;
                BankId = info.SetlDepBnkNo;
            }
        }


        /// <summary>
        /// 设置验证规则
        /// </summary>
        protected override void SetValidtionRule()
        {
            RuleSet(SettleAccountRule, () =>
            {
                // IsNullOrWhiteSpace makes a value of only spaces fail, just like null or empty.
                // Each of the four fields reports its own message.
                RuleFor(() => Account).When(() => string.IsNullOrWhiteSpace(Account)).WithMessge("账户不能为空");
                RuleFor(() => AccountName).When(() => string.IsNullOrWhiteSpace(AccountName)).WithMessge("户名不能为空");
                RuleFor(() => Bank).When(() => string.IsNullOrWhiteSpace(Bank)).WithMessge("开户行不能为空");
                RuleFor(() => BankId).When(() => string.IsNullOrWhiteSpace(BankId)).WithMessge("开户行行号不能为空");

            });
        }
    }
}
