/*
 * A ComboBox that runs SelectedChangedCommand when its selection changes while the drop-down is
 * open, passing the SelectionChangedEventArgs as the command parameter. Selection changes made
 * while the box is closed do not run the command.
 */
using System.Windows;
using System.Windows.Controls;

namespace Velritor.Frame.CommonControl
{
    /// <summary>
    /// 特殊选择宽，主要为了满足FF需求：点击当前项的时候触发完成事件
    /// </summary>
    public class SpecialDropBox : ComboBox
    {
        /// <summary>
        /// This class never reads DisplayValue; the value is only stored for bindings.
        /// </summary>
        public static readonly DependencyProperty DisplayValueProperty =
            DependencyProperty.Register("DisplayValue", typeof(string),
           typeof(SpecialDropBox),
           new PropertyMetadata(null));

        public static readonly DependencyProperty SelectedChangedCommandProperty =
            DependencyProperty.Register("SelectedChangedCommand", typeof(System.Windows.Input.ICommand),
           typeof(SpecialDropBox),
           new PropertyMetadata(null));

        public string DisplayValue
        {
            get { return (string)GetValue(DisplayValueProperty); }
            set { SetValue(DisplayValueProperty, value); }
        }

        public System.Windows.Input.ICommand SelectedChangedCommand
        {
            get { return (System.Windows.Input.ICommand)GetValue(SelectedChangedCommandProperty); }
            set { SetValue(SelectedChangedCommandProperty, value); }
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            // The base call comes first so that SelectionChanged handlers run before the command,
            // and any of them can stop it by setting Handled.
            base.OnSelectionChanged(e);

            if (SelectedChangedCommand != null)
            {
                if (!e.Handled)
                {
                    // Only picks made in the open list count, so setting SelectedItem in code
                    // while the box is closed does not execute the command.
                    if (this.IsDropDownOpen == true)
                    {
                        // The command runs only when CanExecute allows it for the same event args.
                        if (SelectedChangedCommand.CanExecute(e))
                        {
                            SelectedChangedCommand.Execute(e);
                        }
                    }
                }
            }
        }
    }
}
