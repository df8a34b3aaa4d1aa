/*
 * Backs a modal add-or-edit dialog for a custody account, with account name, account number and
 * custody institution code. SetAccountInfo loads an existing record into the bound properties. The
 * save command checks that all three are non-blank and, if a record was given, writes the values
 * back into that same object before setting a true dialog result. The institution options come
 * from a parameter lookup when the view loads.
 */
using System.Collections.Generic;
using Velritor.Plugin.Bond.Flow;
using Velritor.Plugin.Bond.Model;
using Velritor.Plugin.Bond.View;
using Allemex.Common.UIFrame.View;
using GalaSoft.MvvmLight.Command;
using System.Windows.Input;
using Allemex.Communication.VO.P1.P1030C005;
using Allemex.Common.UIFrame.Flow;
using Allemex.Communication.VO.P8.A0541H046;

namespace Velritor.Plugin.Bond.ViewMode
{
    public class TrusteeAccountViewModel : BaseViewModel
    {
        private string accountName;
        private string account;
        private string tsInstCd;
        private TsGroupVO accountInfo;
        private ICommand  saveCommand;
        private ICommand closeCommand;

        /// <summary>
        /// Both modes share the same flow type; only the title and the sub-flow type tell create
        /// apart from update.
        /// </summary>
        public TrusteeAccountViewModel(TypeEnum type)
        {
            FlowType = (FlowType)FlowTypeEx.AddTrusteeAccount;
            if (type == TypeEnum.Create)
            {
                Title = "新增";
                SubFlowType = PageSubFlowType.AddTrusteeAccount;
            }
            else
            {
                Title = "修改";
                SubFlowType = PageSubFlowType.UpdateTrusteeAccount;
            }
        }

        public string AccountName
        {
            get { return accountName; }
            set { this.Set(() => AccountName, ref accountName, value); }
        }

        public string Account
        {
            get { return account; }
            set { this.Set(() => Account, ref account, value); }
        }

        public string TsInstCd
        {
            get { return tsInstCd; }
            set { this.Set(() => TsInstCd, ref tsInstCd, value); }
        }
        List<Param> paramList = new List<Param>();
        public List<Param> ParamList
        {
            get { return paramList; }
            set { this.Set(() => ParamList, ref paramList, value); }
        }

        /// <summary>
        /// 获取账户信息
        /// </summary>
        /// <returns></returns>
        public TsGroupVO GetAccountInfo()
        {
            return accountInfo;
        }
        /// <summary>
        /// 赋值账户信息
        /// </summary>
        /// <param name="info"></param>
        public void SetAccountInfo(TsGroupVO info)
        {
            if (info != null)
            {
                accountInfo = info;
                AccountName = info.TsAccAccNm;
                Account = info.TsAccID;
                TsInstCd = info.TsInstCd;
            }
        }

        public ICommand SaveCommand
        {
            get
            { 
                if (saveCommand == null)
                    saveCommand = new RelayCommand(OnSaveAction);
                return saveCommand;
            }
        }

        private void OnSaveAction()
        {
            // With no stored record, nothing is written back. The dialog still gets a true result,
            // and the entered values remain only in the properties.
            if (Validate(TrusteeAccountRule))
            {
                if (accountInfo != null)
                {
                    accountInfo.TsAccAccNm = AccountName;
                    accountInfo.TsAccID = Account;
                    accountInfo.TsInstCd = TsInstCd;
                    // OurPartyOpntInd is set to "1" on every save that has a record, the same
                    // value the clearing-path search requests send.
                    accountInfo.OurPartyOpntInd = "1";
                }
                // Setting DialogResult on a window shown modally also closes it.
                Window.DialogResult = true;
            }
        }

        public ICommand CloseCommand
        {
            get
            {
                if (closeCommand == null)
                    closeCommand = new RelayCommand(OnCloseAction);
                return closeCommand;
            }
        }

        private void OnCloseAction()
        {
            Window.Close();
        }
        private readonly string TrusteeAccountRule = "TrusteeAccountRule";
        /// <summary>
        /// Each rule reports its message when its field is null, empty or whitespace. OnSaveAction
        /// runs this rule set by name.
        /// </summary>
        protected override void SetValidtionRule()
        {
            RuleSet(TrusteeAccountRule, () =>
            {
                RuleFor(()=>Account).When(()=>string.IsNullOrWhiteSpace(Account)).WithMessge("账户不能为空");
                RuleFor(()=>AccountName).When(()=>string.IsNullOrWhiteSpace(AccountName)).WithMessge("户名不能为空");
                RuleFor(()=>TsInstCd).When(()=>string.IsNullOrWhiteSpace(TsInstCd)).WithMessge("托管地点不能为空");
            });
        }

        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // Reloads the institution-code options on each view load through the setter, so the
            // binding is notified.
            ParamList = Allemex.Common.StaticData.ParamHandler.Instance.GetParamBySrcEntId(ParamKeys.TsInstCd);
        }
    }
}
