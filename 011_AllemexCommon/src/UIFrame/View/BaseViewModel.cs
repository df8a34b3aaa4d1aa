using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.View.Rule;
using Allemex.Communication.Msg;
using Allemex.Common.UIFrame.Rule;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Allemex.Core.Logger;
using Allemex.Core.Utils;
using Allemex.Core.Skin;

namespace Allemex.Common.UIFrame.View
{
    /// <summary>
    /// BaseViewModel
    /// ViewModel基类
    /// </summary>
    /// <seealso cref="GalaSoft.MvvmLight.ViewModelBase" />
    /// <seealso cref="System.ComponentModel.INotifyDataErrorInfo" />
    /// <seealso cref="Allemex.Common.UIFrame.View.IViewViewModel" />
    /// <seealso cref="IPageDefinition" />
    public class BaseViewModel : ViewModelBase, INotifyDataErrorInfo, IViewViewModel, IPageDefinition, IValidationTrigger
    {
        #region 變數宣告

        /// <summary>
        /// The default rule set name
        /// </summary>
        protected string defaultRuleSetName = "Default";

        /// <summary>
        /// The view rules
        /// </summary>
        private Dictionary<String, List<IValidationRule>> viewRules;

        /// <summary>
        /// The errors
        /// </summary>
        private Dictionary<String, string> errors;

        /// <summary>
        /// The _ist intializing
        /// </summary>
        private bool _istIntializing;

        /// <summary>
        /// The _flow type
        /// </summary>
        private FlowType _flowType;

        /// <summary>
        /// The _sub flow type
        /// </summary>
        private string _subFlowType;

        /// <summary>
        /// The _is busy
        /// </summary>
        private bool _isBusy;

        /// <summary>
        /// The _title
        /// </summary>
        private string _title;

        /// <summary>
        /// The _current page size
        /// </summary>
        private int _currentPageSize = 1;

        /// <summary>
        /// The _total page count
        /// </summary>
        private int _totalPageCount = 0;

        /// <summary>
        /// The _is nodata
        /// </summary>
        private bool _isNodata = false;

        /// <summary>
        /// The window
        /// </summary>
        private Window window;

        #endregion 變數宣告

        /// <summary>
        /// Gets or sets a value indicating whether this instance is intializing.
        /// </summary>
        /// <value><c>true</c> if this instance is intializing; otherwise, <c>false</c>.</value>
        protected bool IsIntializing
        {
            get { return _istIntializing; }
            set { _istIntializing = value; }
        }

        /// <summary>
        /// Gets or sets the type of the flow.
        /// </summary>
        /// <value>The type of the flow.</value>
        public FlowType FlowType
        {
            get { return _flowType; }
            // Plain field setters like this one raise no change notification, so bindings do not
            // see updates.
            set { _flowType = value; }
        }

        /// <summary>
        /// Gets or sets the type of the sub flow.
        /// </summary>
        /// <value>The type of the sub flow.</value>
        public string SubFlowType
        {
            get { return _subFlowType; }
            set { _subFlowType = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is busy.
        /// </summary>
        /// <value><c>true</c> if this instance is busy; otherwise, <c>false</c>.</value>
        public bool IsBusy
        {
            get { return _isBusy; }
            // Set raises PropertyChanged only when the value actually changes. This also holds for
            // the other Set-based properties.
            set { Set(() => IsBusy, ref _isBusy, value); }
        }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        public string Title
        {
            get { return _title; }
            set { Set(() => Title, ref _title, value); }
        }

        /// <summary>
        /// Gets or sets the current page size.
        /// </summary>
        /// <value>The current page size.</value>
        public int CurrentPageSize
        {
            get { return _currentPageSize; }
            set { Set(() => CurrentPageSize, ref _currentPageSize, value); }
        }

        /// <summary>
        /// Gets or sets the total page count.
        /// </summary>
        /// <value>The total page count.</value>
        public int TotalPageCount
        {
            get { return _totalPageCount; }
            set { Set(() => TotalPageCount, ref _totalPageCount, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether there is no data.
        /// </summary>
        /// <value><c>true</c> if there is no data; otherwise, <c>false</c>.</value>
        public bool IsNodata
        {
            get { return _isNodata; }
            set { Set(() => IsNodata, ref _isNodata, value); }
        }

        /// <summary>
        /// Gets or sets the window.
        /// </summary>
        /// <value>The window.</value>
        public Window Window
        {
            get { return window; }
            set { window = value; }
        }

        /// <summary>
        /// Gets the current skin.
        /// </summary>
        /// <value>The skin in use.</value>
        public SkinEnum CurrentSkin
        {
            get { return ThemeManager.Instance.LastSkin; }
        }

        /// <summary>
        /// Gets or sets the close popup window action.
        /// </summary>
        /// <value>The close popup window action.</value>
        public Action ClosePopupWinAction { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseViewModel" /> class.
        /// </summary>
        public BaseViewModel()
        {
            viewRules = new Dictionary<string, List<IValidationRule>>();
            errors = new Dictionary<string, String>();
            // This virtual call runs before any derived constructor body, so an override of
            // SetValidtionRule sees derived fields that only have their field-initializer values.
            SetValidtionRule();
        }

        /// <summary>
        /// The _current page command
        /// </summary>
        private ICommand _currentPageCommand = null;

        /// <summary>
        /// Gets the current page command.
        /// </summary>
        /// <value>The current page command.</value>
        public ICommand CurrentPageCommand
        {
            get
            {
                // The command is created once on first access, and the same instance is returned
                // afterwards.
                return _currentPageCommand ?? (_currentPageCommand = new RelayCommand<int>(OnCurrentPageAction));
            }
        }

        /// <summary>
        /// Called when [current page action].
        /// </summary>
        /// <param name="currentPage">The current page.</param>
        protected virtual void OnCurrentPageAction(int currentPage)
        {
        }

        /// <summary>
        /// Sets the page information.
        /// </summary>
        /// <param name="pageParam">The page parameter.</param>
        protected void SetPageInfo(ResponseMsgBodyComb pageParam)
        {
            // A null response leaves the paging state as it was.
            if (pageParam != null)
            {
                int currentPage = pageParam.CurrTotalPage;
                int totalPage = pageParam.TotalPage;
                // Zero total pages resets the page value to 1 without notifying derived screens
                // through PropertyChangedEx.
                if (totalPage == 0)
                {
                    TotalPageCount = 0;
                    SafeLoadOperation(() => { this.CurrentPageSize = 1; });
                }
                else if (currentPage <= totalPage)
                {
                    TotalPageCount = totalPage;
                }
            }
        }

        /// <summary>
        /// Views the loaded.
        /// </summary>
        public virtual void ViewLoaded()
        {
            // Each call adds another handler. Calling this twice without ViewUnLoaded makes
            // PropertyChangedEx run twice per change.
            PropertyChanged += this.RaisePropertyChanged;
        }

        /// <summary>
        /// Views the un loaded.
        /// </summary>
        public virtual void ViewUnLoaded()
        {
            // Removes one handler added by ViewLoaded. Removing when none was added does nothing.
            PropertyChanged -= this.RaisePropertyChanged;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is view loaded.
        /// </summary>
        /// <value><c>true</c> if this instance is view loaded; otherwise, <c>false</c>.</value>
        public bool IsViewLoaded { get; set; }

        /// <summary>
        /// Gets or sets the type of the orign flow.
        /// </summary>
        /// <value>The type of the orign flow.</value>
        public FlowType OrignFlowType { get; set; }

        /// <summary>
        /// Handles the <see cref="E:PropertyChanged" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void RaisePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string propertyName = e.PropertyName;
            // Changes made while IsIntializing is true, through SafeLoadOperation or Validate, are
            // not forwarded to derived screens.
            if (this.IsIntializing == false)
            {
                this.PropertyChangedEx(propertyName);
            }
        }

        #region INotifyDataErrorInfo

        /// <summary>
        /// Gets a value indicating whether this instance has errors.
        /// </summary>
        /// <value><c>true</c> if this instance has errors; otherwise, <c>false</c>.</value>
        public bool HasErrors
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Occurs when [errors changed].
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        /// <summary>
        /// Gets the errors.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>IEnumerable.</returns>
        public IEnumerable GetErrors(string propertyName)
        {
            // During Validate, the message stored for each field is returned as it is.
            if (this.IsUserIntialized)
            {
                return this.PropertyGetErrors(propertyName);
            }
            // Outside Validate, this re-runs the default-set rules for the field, which also
            // overwrites its stored message. A list comes back only when a rule fails right now.
            if (this.HasPropertyRegister(defaultRuleSetName, propertyName))
            {
                return this.PropertyGetErrors(propertyName);
            }
            return null;
        }

        #endregion INotifyDataErrorInfo

        /// <summary>
        /// Gets or sets a value indicating whether this instance is user intialized.
        /// </summary>
        /// <value><c>true</c> if this instance is user intialized; otherwise, <c>false</c>.</value>
        protected bool IsUserIntialized { get; set; }

        /// <summary>
        /// Validates the view.
        /// </summary>
        /// <param name="ruleSetName">Name of the rule set.</param>
        /// <returns><c>true</c> if valid, <c>false</c> otherwise.</returns>
        public bool Validate(string ruleSetName)
        {
            // The collected messages are discarded; only the overall result is returned.
            Dictionary<string, string> errors = new Dictionary<string, string>();
            return this.Validate(ruleSetName, ref errors);
        }

        /// <summary>
        /// Validates the specified rule set name.
        /// </summary>
        /// <param name="ruleSetName">Name of the rule set.</param>
        /// <param name="errorsDict">The errors.</param>
        /// <returns><c>true</c> if valid, <c>false</c> otherwise.</returns>
        public bool Validate(string ruleSetName, ref Dictionary<string, string> errorsDict)
        {
            // A blank set name is treated as valid without running any rule.
            if (String.IsNullOrWhiteSpace(ruleSetName))
            {
                return true;
            }
            if (errorsDict == null)
            {
                errorsDict = new Dictionary<string, string>();
            }
            try
            {
                // IsIntializing suppresses PropertyChangedEx while this method raises change
                // notifications below. IsUserIntialized makes GetErrors return the stored messages
                // instead of re-running the default set.
                this.IsIntializing = true;
                // Both flags are set back to false in the finally block, not restored to earlier
                // values, so calling Validate from inside SafeLoadOperation ends that suppression
                // early.
                this.IsUserIntialized = true;
                if (this.viewRules.TryGetValue(ruleSetName, out List<IValidationRule> rules) && rules != null && rules.Count > 0)
                {
                    // Distinct makes each property get checked once, even when several rules
                    // target it. The query is lazy and runs again for the second loop.
                    IEnumerable<string> allRuleProperty = rules.Select(d => d.PropertyName).Distinct();
                    bool valid = true;
                    foreach (string propertyName in allRuleProperty)
                    {
                        string errorMsg = null;
                        // Every property is checked even after one fails, so the stored messages
                        // cover all failing fields at once.
                        if (this.PropertyHasErrors(ruleSetName, propertyName, ref errorMsg))
                        {
                            valid = false;
                            errorsDict.Add(propertyName, errorMsg);
                        }
                    }
                    // Notifications are raised only after all checks finish, so the bound UI calls
                    // GetErrors while IsUserIntialized is still true and reads the stored
                    // messages.
                    foreach (string propertyName in allRuleProperty)
                    {
                        this.RaisePropertyChanged(propertyName);
                    }
                    return valid;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }
            finally
            {
                this.IsIntializing = false;
                this.IsUserIntialized = false;
            }
            // Reached when the set is missing or empty, or after a logged exception. Each of these
            // counts as valid.
            return true;
        }

        /// <summary>
        /// Properties the get errors.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>List&lt;String&gt;.</returns>
        private List<String> PropertyGetErrors(string propertyName)
        {
            // A blank stored message means no error, and null tells the binding the field is
            // clean.
            if (this.errors.TryGetValue(propertyName, out string errorMsg) && String.IsNullOrWhiteSpace(errorMsg) == false)
            {
                return new List<string>() { errorMsg };
            }
            return null;
        }

        /// <summary>
        /// Sets the validtion rule.
        /// </summary>
        protected virtual void SetValidtionRule()
        {
        }

        /// <summary>
        /// Validtions the rule clear.
        /// </summary>
        public void ValidtionRuleClear()
        {
            if (this.viewRules.Count > 0)
            {
                // This removes every rule set but keeps the stored messages, so GetErrors during
                // Validate can still return old text.
                this.viewRules.Clear();
            }
        }

        /// <summary>
        /// Properties the has errors.
        /// </summary>
        /// <param name="ruleSetName">Name of the rule set.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns><c>true</c> if the property has errors, <c>false</c> otherwise.</returns>
        private Boolean HasPropertyRegister(string ruleSetName, string propertyName)
        {
            string errorMsg = null;
            return this.PropertyHasErrors(ruleSetName, propertyName, ref errorMsg);
        }

        /// <summary>
        /// Properties the has errors.
        /// </summary>
        /// <param name="ruleSetName">Name of the rule set.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="errorMsg">The error MSG.</param>
        /// <returns><c>true</c> if the property has errors, <c>false</c> otherwise.</returns>
        private bool PropertyHasErrors(string ruleSetName, string propertyName, ref string errorMsg)
        {
            try
            {
                if (this.viewRules.TryGetValue(ruleSetName, out List<IValidationRule> rules) && rules != null)
                {
                    var ruleOfPropertys = rules.Where(d => d.PropertyName == propertyName).ToList();
                    // ルールが他属性と共用するため、他属性の検査が結果に影響しないよう、検証には属性毎で分ける
                    if (ruleOfPropertys != null && ruleOfPropertys.Count > 0)
                    {
                        foreach (var ruleOfProperty in ruleOfPropertys)
                        {
                            Func<bool> whenCondition = ruleOfProperty.WhenCondtion;
                            // A rule with no When condition is never evaluated and never changes
                            // the stored message.
                            if (whenCondition != null)
                            {
                                var isError = whenCondition.Invoke();
                                string error = String.Empty;
                                if (isError)
                                {
                                    Func<String> returnMessageAction = ruleOfProperty.ReturnMessageAction;
                                    // A message callback takes precedence over the fixed message
                                    // and is evaluated at check time.
                                    error = returnMessageAction != null ? returnMessageAction.Invoke() : ruleOfProperty.ReturnMessage;
                                    errorMsg = error;
                                }
                                // A passing rule stores an empty string, which clears any earlier
                                // message for the field. Rules run in registration order, and the
                                // first failing rule decides the message; later rules are skipped.
                                this.PropertyErrorsSet(propertyName, error);
                                if (isError)
                                {
                                    return isError;
                                }
                            }
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
                // A throwing condition or message callback counts as a failure, and the exception
                // text becomes the field's message.
                errorMsg = ex.Message;
                this.PropertyErrorsSet(propertyName, errorMsg);
                return true;
            }
        }

        /// <summary>
        /// Property error add.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="error">The error.</param>
        private void PropertyErrorsSet(String propertyName, String error)
        {
            // Exactly one message is kept per field; the latest check overwrites it.
            if (this.errors.ContainsKey(propertyName))
            {
                this.errors[propertyName] = error;
            }
            else
            {
                this.errors.Add(propertyName, error);
            }
        }

        /// <summary>
        /// Rules for.
        /// </summary>
        /// <typeparam name="TProperty">The type of the t property.</typeparam>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>IIValidationRuleOption.</returns>
        public IIValidationRuleOption RuleFor<TProperty>(Expression<Func<TProperty>> propertyName)
        {
            // Outside RuleSet, this registers into "Default" unless a derived class changed
            // defaultRuleSetName.
            return RuleFor(defaultRuleSetName, propertyName);
        }

        /// <summary>
        /// Properties the register.
        /// </summary>
        /// <param name="ruleSetName">Name of the rule set.</param>
        /// <param name="rule">The rule.</param>
        private void PropertyRegister(String ruleSetName, IValidationRule rule)
        {
            List<IValidationRule> rules;
            if (this.viewRules.ContainsKey(ruleSetName))
            {
                rules = this.viewRules[ruleSetName];
                // A set key holding a null list gets a fresh list, so registration never throws on
                // it.
                if (rules == null)
                {
                    rules = new List<IValidationRule>();
                    this.viewRules[ruleSetName] = rules;
                }
                rules.Add(rule);
            }
            else
            {
                rules = new List<IValidationRule>();
                rules.Add(rule);
                this.viewRules.Add(ruleSetName, rules);
            }
        }

        /// <summary>
        /// Rules the set.
        /// </summary>
        /// <param name="ruleSetName">Name of the rule set.</param>
        /// <param name="actions">The actions.</param>
        public void RuleSet(string ruleSetName, Action actions)
        {
            if (string.IsNullOrWhiteSpace(ruleSetName))
            {
                throw new ArgumentNullException("ruleSetName");
            }
            if (actions != null)
            {
                // RuleSet swaps the default set name so that RuleFor calls inside the actions
                // register into the named set.
                string tmpRuleSetName = defaultRuleSetName;
                try
                {
                    defaultRuleSetName = ruleSetName;
                    // If an action throws, the rules registered before the throw stay in the set.
                    // The exception is logged, not rethrown.
                    actions.Invoke();
                }
                catch (Exception ex)
                {
                    LogHelper.Error(ex);
                }
                finally
                {
                    // The previous name is restored even on exception, so later RuleFor calls go
                    // back to the earlier set.
                    defaultRuleSetName = tmpRuleSetName;
                }
            }
        }

        /// <summary>
        /// Rules for.
        /// </summary>
        /// <typeparam name="TProperty">The type of the t property.</typeparam>
        /// <param name="ruleSetName">Name of the rule set.</param>
        /// <param name="propertyExpression">The property expression.</param>
        /// <returns>IIValidationRuleOption.</returns>
        private IIValidationRuleOption RuleFor<TProperty>(string ruleSetName, Expression<Func<TProperty>> propertyExpression)
        {
            if (String.IsNullOrWhiteSpace(ruleSetName))
            {
                ruleSetName = this.defaultRuleSetName;
            }
            var validRule = new PropertyValidationRule(PropertyExpression.GetPropertyName(propertyExpression));
            // Registration uses the current default set name, which RuleSet may have swapped.
            this.PropertyRegister(defaultRuleSetName, validRule);
            return validRule;
        }

        /// <summary>
        /// Safes the load operation.
        /// </summary>
        /// <param name="action">The load.</param>
        /// <exception cref="Exception"></exception>
        protected void SafeLoadOperation(Action action)
        {
            // A null action does nothing and leaves the flag unchanged.
            if (action == null)
            {
                return;
            }
            try
            {
                // Property setters called inside the action still raise PropertyChanged for
                // bindings, but PropertyChangedEx is skipped.
                this.IsIntializing = true;
                action.Invoke();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // This resets to false rather than to the previous value, so a nested call ends
                // suppression for the outer one too.
                this.IsIntializing = false;
            }
        }

        /// <summary>
        /// Changeds the ex.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void PropertyChangedEx(String propertyName)
        {
        }
    }

    #region PropertyValidationRule
    namespace Rule
    {
        /// <summary>
        /// PropertyValidationRule
        /// 検証ルール
        /// </summary>
        /// <seealso cref="Allemex.Common.UIFrame.View.Rule.IValidationRule" />
        /// <seealso cref="Allemex.Common.UIFrame.View.Rule.IIValidationRuleOption" />
        internal class PropertyValidationRule : IValidationRule, IIValidationRuleOption
        {

            /// <summary>
            /// Gets the name of the property.
            /// </summary>
            /// <value>The name of the property.</value>
            public String PropertyName { get; private set; }

            /// <summary>
            /// Gets the return message.
            /// </summary>
            /// <value>The message.</value>
            public string ReturnMessage { get; private set; }

            /// <summary>
            /// Gets the when condtion.
            /// </summary>
            /// <value>The when condtion.</value>
            public Func<bool> WhenCondtion { get; private set; }

            /// <summary>
            /// Gets the return message action.
            /// </summary>
            /// <value>The return message action.</value>
            public Func<string> ReturnMessageAction { get; private set; }

            /// <summary>
            /// Initializes a new instance of the <see cref="PropertyValidationRule"/> class.
            /// </summary>
            /// <param name="propertyName">Name of the property.</param>
            public PropertyValidationRule(string propertyName)
            {
                PropertyName = propertyName;
            }

            /// <summary>
            /// メッセージ表示設定
            /// </summary>
            /// <param name="message">表示するメッセージ</param>
            /// <returns>IIValidationRuleOption.</returns>
            public IIValidationRuleOption WithMessge(string message)
            {
                ReturnMessage = message;
                return this;
            }

            /// <summary>
            /// 検証条件設定
            /// </summary>
            /// <param name="errorCheck">検証メソッド設定アクション</param>
            /// <returns>IIValidationRuleOption.</returns>
            public IIValidationRuleOption When(Func<bool> errorCheck)
            {
                WhenCondtion = errorCheck;
                return this;
            }

            /// <summary>
            /// 検証時実行アクション設定
            /// </summary>
            /// <param name="action">実行アクション</param>
            public void WithMessageAction(Func<string> action)
            {
                this.ReturnMessageAction = action;
            }
        }
    }
    #endregion PropertyValidationRule
}
