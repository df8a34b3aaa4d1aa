/*
 * Base view-model that keeps named sets of property validation rules and reports their results
 * through INotifyDataErrorInfo. Derived classes register rules in an overridden SetValidtionRule,
 * using RuleFor directly or inside RuleSet to target a named set, and each rule lands in whichever
 * set name is current at that moment. Validate checks every property of a set, caches one message
 * per property, then raises PropertyChanged for those properties so bound views can re-read errors
 * through GetErrors. Two flags coordinate this: IsIntializing mutes the PropertyChangedEx hook
 * during loads and validation, and IsUserIntialized makes GetErrors serve cached results instead
 * of re-running the default set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using Allemex.Common.UIFrame.Rule;
using Allemex.Common.UIFrame.View;
using Allemex.Common.UIFrame.View.Rule;
using Allemex.Core.Ex;
using Allemex.Core.Logger;
using Allemex.Core.Utils;
using GalaSoft.MvvmLight;

namespace Allemex.Common.UIFrame.View
{
    public class BaseObservableObject : ObservableObject, INotifyDataErrorInfo, IValidationTrigger
    {
        #region 初始化状态

        bool _IsIntializing = false;

        /// <summary>
        /// While true, the constructor's PropertyChanged handler skips PropertyChangedEx.
        /// SafeLoadOperation and Validate both set it and reset it to false when done, so it does
        /// not nest: a Validate run inside a SafeLoadOperation action clears it before that action
        /// finishes.
        /// </summary>
        protected bool IsIntializing
        {
            get => _IsIntializing;
            set => _IsIntializing = value;
        }

        #endregion

        #region constract

        /// <summary>
        /// Target set for RuleFor; "DEFAULT" unless RuleSet has swapped it for the duration of its
        /// action. GetErrors also validates against whatever set this names.
        /// </summary>
        protected string defaultRuleSetName;

        //Dictionary <RuleSetName, List<Rule>>
        Dictionary<string, List<IValidationRule>> _dicRule;

        //Dictionary <PropertyName, Message> self store validation result
        Dictionary<string, string> _dicRlueResult;

        /// <summary>
        /// SetValidtionRule is a virtual call made from the base constructor, so an override runs
        /// before the derived constructor body and may only use state ready by then. The
        /// PropertyChanged handler is attached after rules are registered.
        /// </summary>
        public BaseObservableObject()
        {
            defaultRuleSetName = "DEFAULT";
            _dicRule = new Dictionary<string, List<IValidationRule>>();
            _dicRlueResult = new Dictionary<string, string>();

            //设置验证规则
            SetValidtionRule();

            //绑定属性改变相关事件
            PropertyChanged += (d, e) =>
            {
                var propertyName = e.PropertyName;

                if (!IsIntializing)
                {
                    PropertyChangedEx(propertyName);
                }
            };
        }

        /// <summary>
        /// A null action does nothing; an exception from the action is rethrown, and the finally
        /// block clears the flag either way.
        /// </summary>
        public void SafeLoadOperation(Action action)
        {
            if (action == null) return;

            try
            {
                IsIntializing = true;
                action();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                IsIntializing = false;
            }
        }

        /// <summary>
        /// Called with the changed property name for each PropertyChanged raised while
        /// IsIntializing is false; the base version does nothing.
        /// </summary>
        protected virtual void PropertyChangedEx(string propertyName)
        {
            return;
        }

        #endregion

        #region IValidationRule

        /// <summary>
        /// Override point for registering rules; invoked once, from the constructor.
        /// </summary>
        public virtual void SetValidtionRule()
        {
            return;
        }

        #endregion

        #region INotifyDataErrorInfo

        /// <summary>
        /// 错误通知相关属性
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        /// <summary>
        /// True only while the public Validate runs, so the notifications it raises read cached
        /// messages rather than triggering another rule run.
        /// </summary>
        protected bool IsUserIntialized { get; set; } = false;

        /// <summary>
        /// Constant true, so it never reflects whether any message is cached.
        /// </summary>
        public bool HasErrors => true;

        /// <summary>
        /// Outside a Validate call this re-runs the default set for the property; the private
        /// Validate returns true when a rule fires, so a property with no firing rule yields null.
        /// Example: a rule whose condition is true with message "Required" makes this return a
        /// one-item list holding "Required".
        /// </summary>
        public IEnumerable GetErrors(string propertyName)
        {
            if (IsUserIntialized)
            {
                return GetErrorList(propertyName);
            }
            else
            {
                if (Validate(defaultRuleSetName, propertyName))
                {
                    return GetErrorList(propertyName);
                }
                else
                {
                    return null;
                }
            }
        }

        #endregion

        #region IValidationTrigger

        /// <summary>
        /// Discards the per-property messages and returns only whether every property passed.
        /// </summary>
        public bool Validate(string ruleSetName)
        {
            Dictionary<string, string> errorsDict = new Dictionary<string, string>();

            return Validate(ruleSetName, ref errorsDict);
        }

        /// <summary>
        /// Returns true for a blank set name, an unknown set, a null or empty rule list, or after
        /// ExManager handles an exception; false only when some property produced an error. Failing
        /// properties go into errorsDict via Add, so a caller-supplied dictionary already holding
        /// that name throws, which is handled here and ends in true.
        /// </summary>
        public bool Validate(string ruleSetName, ref Dictionary<string, string> errorsDict)
        {
            if (string.IsNullOrWhiteSpace(ruleSetName)) return true;
            if (errorsDict == null) errorsDict = new Dictionary<string, string>();

            try
            {
                IsUserIntialized = true;
                IsIntializing = true;                                         //设置设置正在初始化，目的是 抑制属性改变以及CommandManager的触发

                if (_dicRule.TryGetValue(ruleSetName, out List<IValidationRule> rule))
                {
                    if (rule != null && rule.Count > 0)
                    {
                        // Each property is checked once even when several rules target it.
                        var lstProperty = rule.Select(d => d.PropertyName).Distinct();

                        bool ret = true;

                        foreach (var pro in lstProperty)
                        {
                            string strErrorMessage = null;
                            if (Validate(ruleSetName, pro, ref strErrorMessage))
                            {
                                ret = false;
                                errorsDict.Add(pro, strErrorMessage);
                            }
                        }

                        // Raised only after all properties are checked, while IsUserIntialized is
                        // still true, so GetErrors answers from the fresh cache.
                        foreach (var pro in lstProperty)
                        {
                            RaisePropertyChanged(pro);
                        }

                        return ret;
                    }
                }

            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex);
            }
            finally
            {
                IsIntializing = false;                                       //设置设置完成初始化，目的是 抑制属性改变以及CommandManager的触发
                IsUserIntialized = false;
            }

            return true;
        }

        /// <summary>
        /// Rules registered by actions before an exception stay registered; the exception is
        /// logged, not rethrown, and the previous set name is restored in every case.
        /// </summary>
        public void RuleSet(string ruleSetName, Action actions)
        {
            if (string.IsNullOrWhiteSpace(ruleSetName))
                throw new ArgumentNullException("RuleSetName not set please use RuleSet(string ruleSet,Action actions) ");

            if (actions != null)
            {
                var defaultRuleSetName_bak = defaultRuleSetName;

                try
                {
                    //RuleSet("A").RuleFor(x=>x.Namen) 等价于 Rule("A"). RulrFor(x=>x.Name)
                    defaultRuleSetName = ruleSetName;
                    actions();
                }
                catch (Exception ex)
                {
                    LogHelper.Error(ex);
                }
                finally
                {
                    defaultRuleSetName = defaultRuleSetName_bak;
                }
            }
        }

        /// <summary>
        /// Example: RuleFor(() =&gt; Name) creates a rule keyed by the property's name, stores it
        /// in the current set and returns the new rule.
        /// </summary>
        public IIValidationRuleOption RuleFor<TProperty>(Expression<Func<TProperty>> propertyName)
        {
            return Rule(defaultRuleSetName, propertyName);
        }

        #endregion

        #region Common

        /// <summary>
        /// A missing entry or a whitespace message gives null, which is how a cleared error is
        /// reported.
        /// </summary>
        private List<string> GetErrorList(string propertyName)
        {
            if (_dicRlueResult.TryGetValue(propertyName, out string strErrorMessage) && !string.IsNullOrWhiteSpace(strErrorMessage))
            {
                return new List<string>() { strErrorMessage };
            }

            return null;
        }

        private bool Validate(string ruleSetName, string propertyName)
        {
            string strErrorMessage = null;
            return Validate(ruleSetName, propertyName, ref strErrorMessage);
        }

        /// <summary>
        /// Returns true when a rule's condition fires, meaning the property is in error. Rules for
        /// the property run in registration order, those without a WhenCondtion are skipped, each
        /// evaluated rule overwrites the cached message, and the first firing rule stops the loop.
        /// Example: A (false) then B (true, "Too long") caches "Too long" and returns true; both
        /// false caches an empty string and returns false.
        /// </summary>
        private bool Validate(string ruleSetName, string propertyName, ref string strErrorMessage)
        {
            if (_dicRule.TryGetValue(ruleSetName, out List<IValidationRule> rule))
            {
                if (rule != null)
                {
                    List<IValidationRule> val = rule.Where(d => d.PropertyName == propertyName).ToList();
                    if (val != null && val.Count > 0)
                    {
                        foreach (var v in val)
                        {
                            var when = v.WhenCondtion;
                            if (when != null)
                            {
                                var valid = when();
                                var msg = string.Empty;
                                if (valid == true)
                                {
                                    var messageAction = v.ReturnMessageAction;
                                    // A message delegate takes precedence over the fixed
                                    // ReturnMessage and is evaluated at validation time.
                                    msg = messageAction == null ? v.ReturnMessage : messageAction?.Invoke();
                                    strErrorMessage = msg;
                                }

                                if (_dicRlueResult.ContainsKey(propertyName))
                                {
                                    _dicRlueResult[propertyName] = msg;
                                }
                                else
                                {
                                    _dicRlueResult.Add(propertyName, msg);
                                }

                                if (valid == true)
                                    return valid;
                            }
                        }
                    }
                }
            }

            return false;
        }

        private IIValidationRuleOption Rule<TProperty>(string ruleSet, Expression<Func<TProperty>> propertyName)
        {
            if (string.IsNullOrWhiteSpace(ruleSet))
                ruleSet = defaultRuleSetName;

            var rule = new PropertyValidationRule(PropertyExpression.GetPropertyName(propertyName));

            // Stored under defaultRuleSetName, so the set depends on whether RuleFor runs inside a
            // RuleSet action.
            AddRule(defaultRuleSetName, rule);

            return rule;
        }

        /// <summary>
        /// Creates the set's list when the set is new or holds null; duplicate rules are kept and
        /// each runs in turn.
        /// </summary>
        private void AddRule(string ruleSet, IValidationRule rule)
        {
            List<IValidationRule> lstRules;

            if (_dicRule.ContainsKey(ruleSet))
            {
                lstRules = _dicRule[ruleSet];

                if (lstRules == null)
                {
                    lstRules = new List<IValidationRule>();
                    _dicRule[ruleSet] = lstRules;
                }

                lstRules.Add(rule);
            }
            else
            {
                List<IValidationRule> lstRrule = new List<IValidationRule>();
                lstRrule.Add(rule);

                _dicRule.Add(ruleSet, lstRrule);
            }
        }

        #endregion
    }
}
