/*
 * User control that limits its text boxes to signed decimal input. A keystroke filter tests the
 * text as it would read after the keystroke, and a change handler clears the box when edits leave
 * text that does not fit. Both handlers share the same pattern.
 */
using Velritor.Plugin.Foreign.ViewModel;
using Allemex.Common.UIFrame.View;
using GalaSoft.MvvmLight.Messaging;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Velritor.Plugin.Foreign.View

{
    /// <summary>
    /// SwapTradingDocumentControl.xaml 的交互逻辑
    /// </summary>
    public partial class SwapTradingDocumentControl : UserControl
    {
        /// <summary>
        /// Optional leading minus, at least one digit, then at most one dot and more digits:
        /// "-12.", "3.50" pass; ".5" and "1.2.3" fail.
        /// </summary>
        Regex regex = new Regex(@"^[-]?\d+[.]?\d*$");
        public SwapTradingDocumentControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Typing "." after "12" tests "12." and is allowed; after "1.2" it tests "1.2." and is
        /// blocked.
        /// </summary>
        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            string str = textBox.Text.Insert(textBox.SelectionStart, e.Text);//把即将输入的值和原来的值整合起来
            e.Handled = !regex.IsMatch(str) && str != "-";//如果匹配到正则表达式,则Handled = false，可继续执行，Handled = true 立即中断操作,这些事件是在键盘输入之前发生的
        }
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            string str = (sender as TextBox).Text; //在文本框值发生改变时，如果内容不知足正则表达式则文本框置空
            // Catches edits that raise no text input, such as deletions: removing the 1 from "1.5"
            // leaves ".5", which fails, so the box is emptied.
            if (!regex.IsMatch(str) && str != "-")
            {
                (sender as TextBox).Text = null;
            }
        }



    }
}
