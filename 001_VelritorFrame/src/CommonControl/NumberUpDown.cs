/*
 * A WPF text box for numeric entry whose up and down template buttons add or subtract
 * CreasementUnit, and whose key filter admits digits, an optional decimal point and an optional
 * leading minus depending on AllowPoint and AllowSign. OnKeyDown screens each key and sets
 * isChanged for accepted ones, and OnKeyUp then reports the edit. On losing focus the whole text
 * is checked against the pattern chosen by getRegex, and text that fails is cleared. Reported
 * edits build a TextManualChangeModel, set IsTextManualChanged true on the first change, and pass
 * the model to Command through ExecuteCommand.
 */
namespace Velritor.Frame.CommonControl
{
    using Allemex.Core.Extension;
    using Allemex.Core.Logger;
    using Velritor.Frame.Model.CommonControl;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Text.RegularExpressions;

    /// <summary>
    /// 数值加减控件
    /// </summary>
    [TemplatePart(Name = "PART_UpButton", Type = typeof(Button))]
    [TemplatePart(Name = "PART_DownButton", Type = typeof(Button))]
    public class NumberUpDown : TextBox, ICommandSource
    {
        //输限制
        private Regex regexPrecntInput = new Regex(@"^[%]{0,1}$");
        //点
        private Regex regPoint = new Regex(@"^\d*[.]{0,1}\d*$");
        //负 ，点
        private Regex regPointSign = new Regex(@"^[-]{0,1}\d*[.]{0,1}\d*$");
        //负 ，整数
        private Regex regSign = new Regex(@"^[-]{0,1}\d*$");
        //整数 
        private Regex regInteger = new Regex(@"^\d*$");
        //%、空
        private Regex regex = new Regex(@"^[%]{0,1}$");
        /// <summary>
        /// 是否允许出现小数点
        /// </summary>
        public static readonly DependencyProperty AllowPointProperty =
            DependencyProperty.Register("AllowPoint", typeof(bool), typeof(NumberUpDown), new PropertyMetadata(false));

        /// <summary>
        /// 是否允许出现负号
        /// </summary>
        public static readonly DependencyProperty AllowSignProperty =
            DependencyProperty.Register("AllowSign", typeof(bool), typeof(NumberUpDown), new PropertyMetadata(false));
        
        /// <summary>
        /// Defaults to false. With AllowSign also false, getRegex picks the digits-only pattern, so
        /// decimal points are refused both while typing and on leaving focus.
        /// </summary>
        public bool AllowPoint
        {
            get { return (bool)GetValue(AllowPointProperty); }
            set { SetValue(AllowPointProperty, value); }
        }

        /// <summary>
        /// Defaults to false. Besides allowing a leading minus in OnKeyDown and the signed patterns
        /// in getRegex, it decides whether BtnDown_Click may show a negative result or clears the
        /// text instead.
        /// </summary>
        public bool AllowSign
        {
            get { return (bool)GetValue(AllowSignProperty); }
            set { SetValue(AllowSignProperty, value); }
        }

        /// <summary>
        /// 加减数值粒度，默认为1
        /// </summary>
        public static readonly DependencyProperty CreasementUnitProperty =
            DependencyProperty.Register("CreasementUnit", typeof(double), typeof(NumberUpDown), new PropertyMetadata(1d));

        /// <summary>
        /// 文本是否手动修改
        /// </summary>
        public static readonly DependencyProperty IsTextManualChangedProperty =
            DependencyProperty.Register("IsTextManualChanged", typeof(bool), typeof(NumberUpDown), new FrameworkPropertyMetadata(false) { BindsTwoWayByDefault = true });

        /// <summary>
        /// 默认加减数值
        /// </summary>
        public static readonly DependencyProperty DefaultCreasementValProperty =
            DependencyProperty.Register("DefaultCreasementVal", typeof(double), typeof(NumberUpDown), new PropertyMetadata(0d));

        /// <summary>
        /// 命令
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(ICommand), typeof(NumberUpDown),
                new PropertyMetadata((ICommand)null));

        /// <summary>
        /// 命令参数
        /// </summary>
        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.Register("CommandParameter", typeof(object), typeof(NumberUpDown),
                new PropertyMetadata((object)null));

        /// <summary>
        /// 命令作用目标
        /// </summary>
        public static readonly DependencyProperty CommandTargetProperty =
            DependencyProperty.Register("CommandTarget", typeof(IInputElement), typeof(NumberUpDown),
                new PropertyMetadata((IInputElement)null));

        //是否有变更
        private bool isChanged;
        //获取焦点时的文本
        private string oldValue;

        /// <summary>
        /// The step added or subtracted by the buttons, defaulting to 1. Both click handlers do
        /// nothing when it is 0 or double.MinValue.
        /// </summary>
        public double CreasementUnit
        {
            get { return (double)GetValue(CreasementUnitProperty); }
            set { SetValue(CreasementUnitProperty, value); }
        }

        /// <summary>
        /// The base used when the text yields no number. BtnUp_Click shows DefaultCreasementVal +
        /// CreasementUnit, but BtnDown_Click shows DefaultCreasementVal - CreasementUnit only when
        /// the default is not 0 or double.MinValue. With the defaults 0 and 1, Up on a blank box
        /// gives "1" and Down does nothing.
        /// </summary>
        public double DefaultCreasementVal
        {
            get { return (double)GetValue(DefaultCreasementValProperty); }
            set { SetValue(DefaultCreasementValProperty, value); }
        }

        /// <summary>
        /// Starts false and is only ever set to true within this class. Because the property binds
        /// two-way by default, that write reaches a bound source. Its value decides
        /// IsTextManualFirstChanged on the model sent to Command.
        /// </summary>
        public bool IsTextManualChanged
        {
            get { return (bool)GetValue(IsTextManualChangedProperty); }
            set { SetValue(IsTextManualChangedProperty, value); }
        }

        /// <summary>
        /// Receives a TextManualChangeModel on each reported edit through ExecuteCommand. A
        /// RoutedCommand is raised on CommandTarget, or on this control when that is null.
        /// </summary>
        public ICommand Command
        {
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Not necessary since this is an auto-property."),
            SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", Justification = "This is a dependency property accessor."),
            SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "Cannot apply to dependency properties.")]
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        /// <summary>
        /// ExecuteCommand passes the change model as the command argument, not this value.
        /// </summary>
        public object CommandParameter
        {
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Not necessary since this is an auto-property."),
            SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", Justification = "This is a dependency property accessor."),
            SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "Cannot apply to dependency properties.")]
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        public IInputElement CommandTarget
        {
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Not necessary since this is an auto-property."),
            SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", Justification = "This is a dependency property accessor."),
            SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "Cannot apply to dependency properties.")]
            get => (IInputElement)GetValue(CommandTargetProperty);
            set => SetValue(CommandTargetProperty, value);
        }

        /// <summary>
        /// Points the default style key at this type, so a style keyed to NumberUpDown is looked up
        /// in place of the TextBox one.
        /// </summary>
        static NumberUpDown()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NumberUpDown), new FrameworkPropertyMetadata(typeof(NumberUpDown)));
        }

        /// <summary>
        /// Hooks the button parts after the template is applied. A template lacking either part
        /// still works as a filtered text box, because a missing child comes back null and is
        /// skipped.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            Button btnUp = GetTemplateChild("PART_UpButton") as Button;
            if (btnUp != null)
            {
                btnUp.Click += new RoutedEventHandler(BtnUp_Click);
            }

            Button btnDown = GetTemplateChild("PART_DownButton") as Button;
            if (btnDown != null)
            {
                btnDown.Click += new RoutedEventHandler(BtnDown_Click);
            }
        }

        /// <summary>
        /// Adds CreasementUnit to the current number, starting from DefaultCreasementVal when the
        /// text is blank or whitespace. Text that yields no number is left as it is. For example,
        /// text "2.5" with a unit of 0.5 becomes "3".
        /// </summary>
        private void BtnUp_Click(object sender, RoutedEventArgs e)
        {
            if (CreasementUnit != 0 && CreasementUnit != double.MinValue)
            {
                try
                {
                    var txt = this.Text;
                    if (string.IsNullOrWhiteSpace(txt))
                    {
                        this.Text = (this.DefaultCreasementVal + this.CreasementUnit).ToString();
                    }
                    else
                    {
                        var Nullable = txt.ToNullableDouble();
                        if (Nullable.HasValue)
                        {
                            var val = Nullable.Value + this.CreasementUnit;
                            this.Text = val.ToString();
                        }
                    }

                    // This runs after either branch, so an edit is reported even when the text
                    // gave no number and stayed unchanged.
                    textManualChange();
                }
                catch (Exception ex)
                {
                    LogHelper.Error(ex);
                }
            }
        }

        /// <summary>
        /// Subtracts CreasementUnit, but a negative result while AllowSign is false clears the box
        /// instead of being shown. For example, text "0.5" with a unit of 1 and AllowSign false
        /// gives -0.5, so the text becomes empty.
        /// </summary>
        private void BtnDown_Click(object sender, RoutedEventArgs e)
        {
            if (CreasementUnit != 0 && CreasementUnit != double.MinValue)
            {
                try
                {
                    var Nullable = this.Text.ToNullableDouble();
                    if (Nullable.HasValue)
                    {
                        var val = Nullable.Value - this.CreasementUnit;
                        this.Text = val < 0 && !AllowSign ? "" : val.ToString();
                        textManualChange();
                    }
                    else if (DefaultCreasementVal != 0 && DefaultCreasementVal != double.MinValue)
                    {
                        // Reached when the text yields no number, such as when it is blank, so the
                        // step is taken from DefaultCreasementVal. A default of 5 with a unit of 1
                        // gives "4". With a default of 0, nothing is written or reported.
                        var defVal = DefaultCreasementVal - CreasementUnit;
                        this.Text = defVal < 0 && !AllowSign ? "" : defVal.ToString();
                        textManualChange();
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Error(ex);
                }
            }
        }

        /// <summary>
        /// Numpad and top-row digits, the decimal point and the minus key pass only under the rules
        /// below. Any other key except Tab is marked handled and skips base processing. Each
        /// accepted key sets isChanged so that OnKeyUp reports the edit.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            var txt = this.Text;
            if ((e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9)
                || e.Key == Key.Decimal || e.Key == Key.Subtract)
            {
                // A point is refused when AllowPoint is false, when the text already holds one, or
                // when the caret is at the start. So ".5" cannot be typed but "0.5" can.
                if (e.Key == Key.Decimal
                   && ((!AllowPoint) || txt.Contains(".") || this.CaretIndex == 0))
                {
                    e.Handled = true;
                    return;
                }
                else if (e.Key == Key.Decimal && (AllowSign && txt == "-"))   //小数点 前面有个 负
                {
                    e.Handled = true;
                    return;
                }
                else if (e.Key == Key.Subtract &&
                        (!AllowSign || txt.Contains("-") || this.CaretIndex != 0))
                {
                    // A minus is accepted only as the first character, only once, and only when
                    // AllowSign is true.
                    e.Handled = true;
                    return;
                }
                else if (e.Key == Key.NumPad0 && !string.IsNullOrWhiteSpace(txt) && regexPrecntInput.IsMatch(txt))
                {
                    // Zero is refused only while the text is exactly "%". An empty box matches the
                    // same pattern but is excluded by the whitespace test.
                    e.Handled = true;
                    return;
                }

                // OnKeyUp consumes this flag: it clears it and calls textManualChange. A filtered
                // key leaves the flag untouched.
                isChanged = true;
            }
            else if ((e.Key >= Key.D0 && e.Key <= Key.D9) ||
               (e.Key == Key.OemPeriod || e.Key == Key.OemMinus))
            {
                // The check compares against Shift alone. A key pressed with Shift alone goes to
                // the blocking branch below, while a combination such as Ctrl+Shift with a digit
                // falls into this branch.
                if (e.KeyboardDevice.Modifiers != ModifierKeys.Shift)
                {
                    if (e.Key == Key.OemPeriod &&
                           ((!AllowPoint) || txt.Contains(".") || this.CaretIndex == 0))
                    {
                        e.Handled = true;
                        return;
                    }
                    else if (e.Key == Key.OemPeriod && (AllowSign && txt == "-"))   //小数点 前面有个 负
                    {
                        e.Handled = true;
                        return;
                    }
                    else if (e.Key == Key.OemMinus &&
                        (!AllowSign || txt.Contains("-") || this.CaretIndex != 0))
                    {
                        e.Handled = true;
                        return;
                    }
                    else if (e.Key == Key.D0 && !string.IsNullOrWhiteSpace(txt) && regexPrecntInput.IsMatch(txt))
                    {
                        e.Handled = true;
                        return;
                    }

                    isChanged = true;

                }
                else if (e.Key != Key.Tab)  //对于Shif+数字的组合， 把所有符号都不允许输入
                {
                    e.Handled = true;
                    return;
                }
            }
            else if (e.Key != Key.Tab)
            {
                e.Handled = true;
                return;

            }

            // Only accepted keys and Tab reach the base TextBox handling.
            base.OnKeyDown(e);
        }

        /// <summary>
        /// The base handling runs first, then an edit flagged by OnKeyDown is reported once and the
        /// flag is reset. Holding a key down therefore reports a single change when the key is
        /// released.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            //有变更
            if (isChanged)
            {
                isChanged = false;
                //手动修改
                textManualChange();
            }
        }

        /// <summary>
        /// Records the text at focus so that OnLostFocus can tell whether leaving the box changed
        /// anything.
        /// </summary>
        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);
            //获取焦点时文本记录
            oldValue = Text;
        }

        /// <summary>
        /// Checks the whole text against the pattern from getRegex, which also covers text that did
        /// not pass through the key filter, such as text set from code.
        /// </summary>
        protected override void OnLostFocus(RoutedEventArgs e)
        {
            var txt = Text;
            try
            {
                // Text that does not fit the pattern is discarded. With both switches false, "-3"
                // and "1.5" both fail the digits-only pattern. A lone "-" or "." still passes the
                // signed or point patterns, because every part of them is optional.
                if (!getRegex().IsMatch(txt))
                {
                    Text = null;
                }
                else if (regex.IsMatch(txt))
                {
                    // An empty text matches every pattern from getRegex, so it reaches this branch
                    // and no command is raised.
                    Text = "";
                }
                else if (oldValue != Text)
                {
                    // Reached only when the text differs from the one recorded in OnGotFocus, so
                    // leaving the box unchanged raises nothing. This repeats textManualChange,
                    // except that it also clears oldValue on the first change.
                    var txtStatedModel = new TextManualChangeModel { IsTextManualChanged = true };
                    if (!IsTextManualChanged)
                    {
                        txtStatedModel.IsTextManualFirstChanged = true;
                        oldValue = null;
                        IsTextManualChanged = true;
                        ExecuteCommand(this, txtStatedModel);
                    }
                    else
                    {
                        txtStatedModel.IsTextManualFirstChanged = false;
                        ExecuteCommand(this, txtStatedModel);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }

            // The base call comes after validation, so whatever the base class does on losing
            // focus sees the corrected text.
            base.OnLostFocus(e);
        }

        /// <summary>
        /// 文本人工修改处理
        /// </summary>
        private void textManualChange()
        {
            // The first call while IsTextManualChanged is false marks the model as the first
            // change. It also sets the property before the command runs, so command handlers
            // already see it true.
            var txtStatedModel = new TextManualChangeModel { IsTextManualChanged = true };
            if (!IsTextManualChanged)
            {
                txtStatedModel.IsTextManualFirstChanged = true;
                IsTextManualChanged = true;
                ExecuteCommand(this, txtStatedModel);
            }
            else
            {
                txtStatedModel.IsTextManualFirstChanged = false;
                ExecuteCommand(this, txtStatedModel);
            }
        }

        /// <summary>
        /// 命令执行
        /// </summary>
        /// <param name="commandSource"></param>
        private void ExecuteCommand(ICommandSource commandSource, object val)
        {
            // A RoutedCommand is checked and executed against CommandTarget, falling back to this
            // control, while any other command uses its own CanExecute and Execute with the model
            // as argument. Nothing happens when Command is null or CanExecute returns false.
            // Exceptions from the command are logged instead of propagating to the key, click or
            // focus handler.
            try
            {
                ICommand command = commandSource.Command;
                if (command != null)
                {
                    IInputElement target = commandSource.CommandTarget;
                    RoutedCommand routed = command as RoutedCommand;
                    if (routed != null)
                    {
                        if (target == null)
                            target = commandSource as IInputElement;

                        if (routed.CanExecute(val, target))
                            routed.Execute(val, target);
                    }
                    else if (command.CanExecute(val))
                        command.Execute(val);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }
        }

        /// <summary>
        /// 根据开关获取正则
        /// </summary>
        /// <returns></returns>
        private Regex getRegex()
        {
            // Maps the two switches to one of four anchored patterns whose parts are all optional.
            // Both switches give minus, digits, point and digits; sign only gives minus and
            // digits; point only gives digits with one point; neither gives digits alone.
            if (AllowSign && AllowPoint)
                return regPointSign;
            else if (AllowSign && !AllowPoint)
                return regSign;
            else if (!AllowSign && AllowPoint)
                return regPoint;

            return regInteger;
        }

    }
}
