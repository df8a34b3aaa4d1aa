/*
 * A modal dialog window that can only be created through its static helpers, because the
 * constructor is private. The full Show overload copies the title, the content, an optional
 * key/value dictionary, a memo, the button set and the auto-close settings into properties. When
 * auto-close is requested it starts a one-second countdown, then blocks on ShowDialog and returns
 * MessageBoxResult. The confirm and cancel click handlers turn the clicked button into a result
 * according to MessageBoxBtn, stop the countdown and close. When the countdown reaches zero it
 * closes the window without setting a result. GetShowWindow instead hands back an unshown window
 * with an OK button only.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Media.Animation;


namespace Velritor.Frame.CommonControl
{
    /// <summary>
    /// ConfirmMessageBox.xaml 的交互逻辑
    /// </summary>
    public partial class ConfirmMessageBox : Window
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        private ConfirmMessageBox()
        {
            // Loads the XAML layout, which supplies ConfirmBtn and the event hookups used below.
            InitializeComponent();
        }

        #region 依赖属性定义

        /// <summary>
        /// 弹出消息框的标题
        /// </summary>
        public string MessageTitle
        {
            get { return (string)GetValue(MessageTitleProperty); }
            set { SetValue(MessageTitleProperty, value); }
        }
        public static readonly DependencyProperty MessageTitleProperty =
            DependencyProperty.Register("MessageTitle", typeof(string), typeof(ConfirmMessageBox), new PropertyMetadata(null));


        /// <summary>
        /// 弹出消息框的内容
        /// </summary>
        public string MessageContent
        {
            get { return (string)GetValue(MessageContentProperty); }
            set { SetValue(MessageContentProperty, value); }
        }
        public static readonly DependencyProperty MessageContentProperty =
            DependencyProperty.Register("MessageContent", typeof(string), typeof(ConfirmMessageBox), new PropertyMetadata(null));

        /// <summary>
        /// 弹出消息框内容的对齐方式
        /// </summary>
        public TextAlignment MessageContentTextAlignment
        {
            get { return (TextAlignment)GetValue(MessageContentTextAlignmentProperty); }
            set { SetValue(MessageContentTextAlignmentProperty, value); }
        }
        /// <summary>
        /// The default is Center; Show switches it to Left when a non-empty dictionary is passed.
        /// </summary>
        public static readonly DependencyProperty MessageContentTextAlignmentProperty =
            DependencyProperty.Register("MessageContentTextAlignment", typeof(TextAlignment), typeof(ConfirmMessageBox), new PropertyMetadata(TextAlignment.Center));

        /// <summary>
        /// 消息的数据集合
        /// </summary>
        public Dictionary<string, string> MessageContentDic
        {
            set { SetValue(MessageContentDicProperty, value); }
            get { return (Dictionary<string, string>)GetValue(MessageContentDicProperty);  }
        }
        public static readonly DependencyProperty MessageContentDicProperty = DependencyProperty.Register("MessageContentDic", typeof(Dictionary<string, string>), typeof(ConfirmMessageBox), new PropertyMetadata(null));

        /// <summary>
        /// 消息的数据集合可见性
        /// </summary>
        public Visibility MessageContentDicVisibility
        {
            set { SetValue(MessageContentDicVisibilityProperty, value); }
            get { return (Visibility)GetValue(MessageContentDicVisibilityProperty); }
        }
        /// <summary>
        /// The default is Collapsed, so windows from GetShowWindow never show the dictionary area.
        /// </summary>
        public static readonly DependencyProperty MessageContentDicVisibilityProperty = DependencyProperty.Register("MessageContentDicVisibility", typeof(Visibility), typeof(ConfirmMessageBox), new PropertyMetadata(Visibility.Collapsed));

        /// <summary>
        /// 消息的备注
        /// </summary>
        public string MessageContentMemo
        {
            set { SetValue(MessageContentMemoProperty, value); }
            get { return (string)GetValue(MessageContentMemoProperty); }
        }
        public static readonly DependencyProperty MessageContentMemoProperty = DependencyProperty.Register("MessageContentMemo", typeof(string), typeof(ConfirmMessageBox), new PropertyMetadata(null));

        /// <summary>
        /// 消息的备注可见性
        /// </summary>
        public Visibility MessageContentMemoVisibility
        {
            set { SetValue(MessageContentMemoVisibilityProperty, value); }
            get { return (Visibility)GetValue(MessageContentMemoVisibilityProperty); }
        }
        public static readonly DependencyProperty MessageContentMemoVisibilityProperty = DependencyProperty.Register("MessageContentMemoVisibility", typeof(Visibility), typeof(ConfirmMessageBox), new PropertyMetadata(Visibility.Collapsed));


        /// <summary>
        /// 弹出消息框的按钮
        /// </summary>
        public MessageBoxButton MessageBoxBtn
        {
            get { return (MessageBoxButton)GetValue(MessageBoxBtnProperty); }
            set { SetValue(MessageBoxBtnProperty, value); }
        }
        /// <summary>
        /// MessageBoxBtn picks the result that each click handler assigns; it defaults to OK.
        /// </summary>
        public static readonly DependencyProperty MessageBoxBtnProperty =
            DependencyProperty.Register("MessageBoxBtn", typeof(MessageBoxButton), typeof(ConfirmMessageBox), new PropertyMetadata(MessageBoxButton.OK));

        /// <summary>
        /// 取消按钮可见性
        /// </summary>
        public Visibility CancalButtonVisibility
        {
            get { return (Visibility)GetValue(CancalButtonVisibilityProperty); }
            set { SetValue(CancalButtonVisibilityProperty, value); }
        }
        /// <summary>
        /// The default is Visible, but both Show and GetShowWindow collapse it when the button set
        /// is OK.
        /// </summary>
        public static readonly DependencyProperty CancalButtonVisibilityProperty =
            DependencyProperty.Register("CancalButtonVisibility", typeof(Visibility), typeof(ConfirmMessageBox), new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// 是否自动关闭
        /// </summary>
        public bool IsAutoClose
        {
            get;
            set;
        }

        /// <summary>
        /// 自动关闭时间
        /// </summary>
        public int AutoCloseTime
        {
            // Seconds left before the window closes by itself. Show passes -1 when auto-close is
            // off, and RunTimer replaces any value below 1 with 30.
            get;
            set;
        }

        /// <summary>
        /// 点击按钮的结果
        /// </summary>
        public MessageBoxResult MessageBoxResult
        {
            get { return (MessageBoxResult)GetValue(MessageBoxResultProperty); }
            set { SetValue(MessageBoxResultProperty, value); }
        }
        /// <summary>
        /// The default is None. It stays None when the window closes any other way than a button
        /// click, including the countdown.
        /// </summary>
        public static readonly DependencyProperty MessageBoxResultProperty =
                               DependencyProperty.Register("MessageBoxResult", typeof(MessageBoxResult), typeof(ConfirmMessageBox), new PropertyMetadata(MessageBoxResult.None));

        #endregion

        /// <summary>
        /// 确认按钮被点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConfirmBtn_Click(object sender, RoutedEventArgs e)
        {
            // Confirm maps OK and OKCancel to OK, and YesNo and YesNoCancel to Yes.
            if (this.MessageBoxBtn == MessageBoxButton.OK || this.MessageBoxBtn == MessageBoxButton.OKCancel)
            {
                this.MessageBoxResult = System.Windows.MessageBoxResult.OK;
            }
            else if (this.MessageBoxBtn == MessageBoxButton.YesNo || this.MessageBoxBtn == MessageBoxButton.YesNoCancel)
            {
                this.MessageBoxResult = System.Windows.MessageBoxResult.Yes;
            }
            // The timer exists only when auto-close was requested. It is stopped so the countdown
            // does not keep ticking after the window has closed.
            if (_dispatcherTimer != null)
            {
                _dispatcherTimer.Stop();
            }
            this.Close();
        }

        /// <summary>
        /// 取消按钮被点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            // Cancel maps OK to None (that button is collapsed in this mode), OKCancel to Cancel,
            // and both YesNo and YesNoCancel to No; no path here produces Cancel for YesNoCancel.
            if (this.MessageBoxBtn == MessageBoxButton.OK)
            {
                this.MessageBoxResult = System.Windows.MessageBoxResult.None;
            }
            else if (this.MessageBoxBtn == MessageBoxButton.OKCancel)
            {
                this.MessageBoxResult = System.Windows.MessageBoxResult.Cancel;
            }
            else if (this.MessageBoxBtn == MessageBoxButton.YesNo || this.MessageBoxBtn == MessageBoxButton.YesNoCancel)
            {
                this.MessageBoxResult = System.Windows.MessageBoxResult.No;
            }
            if (_dispatcherTimer != null)
            {
                _dispatcherTimer.Stop();
            }
            this.Close();
        }

        /// <summary>
        /// 定时器
        /// </summary>
        DispatcherTimer _dispatcherTimer = null;

        /// <summary>
        /// 初始化定时器
        /// </summary>
        private void RunTimer()
        {
            _dispatcherTimer = new DispatcherTimer();
            // For example, the -1 that Show passes, or 0, becomes a 30-second countdown.
            if (this.AutoCloseTime < 1)
            {
                this.AutoCloseTime = 30;
            }
            // A one-second interval makes each tick take one unit off AutoCloseTime, so the value
            // is in seconds; the first tick comes one second after the start.
            _dispatcherTimer.Interval = new TimeSpan(0, 0, 1);
            _dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
            _dispatcherTimer.Start();
        }
        /// <summary>
        /// 自动关闭窗口事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            // Worked example: with AutoCloseTime 3, the ticks show "确定(2)", "确定(1)", "确定(0)", and
            // the third tick closes the window after about three seconds, leaving MessageBoxResult
            // as None.
            this.AutoCloseTime--;
            ConfirmBtn.Content = string.Format("确定({0})", this.AutoCloseTime.ToString());
            if (AutoCloseTime < 1)
            {
                _dispatcherTimer.Stop();
                this.Close();
            }
        }


        /// <summary>
        /// 显示带确定按钮对话框
        /// </summary>
        /// <param name="messageContent"></param>
        /// <returns></returns>
        public static MessageBoxResult Show(string messageContent)
        {
            // These short overloads fill in the title "提示" and the button set, and all of them end
            // up in the full Show overload.
            return Show("提示", messageContent, MessageBoxButton.OK);
        }

        /// <summary>
        /// 显示带确定按钮对话框
        /// </summary>
        /// <param name="messageTitle"></param>
        /// <param name="messageContent"></param>
        /// <returns></returns>
        public static MessageBoxResult Show(string messageTitle, string messageContent)
        {
            return Show(messageTitle, messageContent, MessageBoxButton.OK);
        }

        /// <summary>
        /// 显示带确定取消按钮对话框
        /// </summary>
        /// <param name="messageContent"></param>
        /// <returns></returns>
        public static MessageBoxResult ShowConfirm(string messageContent)
        {
            return Show("提示", messageContent, MessageBoxButton.OKCancel);
        }

        /// <summary>
        /// 显示带确定取消按钮对话框
        /// </summary>
        /// <param name="messageTitle"></param>
        /// <param name="messageContent"></param>
        /// <returns></returns>
        public static MessageBoxResult ShowConfirm(string messageTitle, string messageContent)
        {
            return Show(messageTitle, messageContent, MessageBoxButton.OKCancel);
        }
        /// <summary>
        /// 显示
        /// </summary>
        /// <param name="messageTitle"></param>
        /// <param name="messageContent"></param>
        /// <param name="button"></param>
        /// <returns></returns>
        public static MessageBoxResult Show(string messageTitle, string messageContent, MessageBoxButton button)
        {
            // No owner and no auto-close; the -1 countdown value is never used because the timer
            // does not start.
            return Show(null, messageTitle, messageContent, button, false, -1);
        }
        /// <summary>
        /// 显示（带附件）
        /// </summary>
        /// <param name="messageTitle">标题</param>
        /// <param name="messageContent">正文</param>
        /// <param name="messageContentDic">附件（值为键值对集合）</param>
        /// <param name="messageContentMemo">附件（备注）</param>
        /// <param name="button">按钮</param>
        /// <returns></returns>
        public static MessageBoxResult ShowAttach(string messageTitle, string messageContent, Dictionary<string, string> messageContentDic = null, string messageContentMemo = null, MessageBoxButton button = MessageBoxButton.OK)
        {
            // The dictionary and memo are passed on unchanged; Show decides from them whether each
            // area is visible.
            return Show(null, messageTitle, messageContent, button, false, -1, messageContentDic, messageContentMemo);
        }
        /// <summary>
        /// 显示
        /// </summary>
        /// <param name="owner">拥有者</param>
        /// <param name="messageTitle"></param>
        /// <param name="messageContent"></param>
        /// <param name="button"></param>
        /// <param name="isAutoClose">是否自动关闭</param>
        /// <param name="autoCloseTime">自动关闭时间（默认为30）</param>
        /// <returns></returns>
        public static MessageBoxResult Show(Window owner, string messageTitle, string messageContent, MessageBoxButton button, bool isAutoClose,int autoCloseTime, Dictionary<string, string> messageContentDic = null, string messageContentMemo = null)
        {
            ConfirmMessageBox cb = new ConfirmMessageBox();
            if (owner != null)
            {
                cb.Owner = owner;
            }
            cb.MessageTitle = messageTitle;
            cb.MessageContent = messageContent;
            // The content is left-aligned only when the dictionary has entries. An empty
            // dictionary still makes the dictionary area visible, but the content stays centered.
            cb.MessageContentTextAlignment = (messageContentDic!=null && messageContentDic.Count>0) ? TextAlignment.Left : TextAlignment.Center;
            if (messageContentDic != null)
            {
                cb.MessageContentDicVisibility = Visibility.Visible;
                cb.MessageContentDic = messageContentDic;
            }
            else
            {
                cb.MessageContentDicVisibility = Visibility.Collapsed;
            }
            // The memo area appears only for a non-empty string; otherwise MessageContentMemo is
            // left at its null default.
            if (string.IsNullOrEmpty(messageContentMemo))
            {
                cb.MessageContentMemoVisibility = Visibility.Collapsed;
            }
            else
            {
                cb.MessageContentMemoVisibility = Visibility.Visible;
                cb.MessageContentMemo = messageContentMemo;
            }
            cb.MessageBoxBtn = button;
            // Only the OK button set hides the cancel button; OKCancel, YesNo and YesNoCancel show
            // it.
            cb.CancalButtonVisibility = button == MessageBoxButton.OK ? Visibility.Collapsed : Visibility.Visible;
            cb.IsAutoClose = isAutoClose;
            cb.AutoCloseTime = autoCloseTime;
            if (isAutoClose == true)
            {
                // The countdown is started before ShowDialog, so it is already running when the
                // dialog opens.
                cb.RunTimer();
            }
            // Topmost is set and then cleared before the window is shown, so the dialog ends up
            // not topmost.
            cb.Topmost = true;
            cb.Topmost = false;

            // ShowDialog blocks until the window closes, while it keeps handling dispatcher
            // messages, so the countdown ticks still run.
            cb.ShowDialog();
            
            // The result is read after the window has closed; it holds whatever the click handlers
            // set, or None.
            return cb.MessageBoxResult;
        }

        /// <summary>
        /// 获取窗口
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="messageTitle"></param>
        /// <param name="messageContent"></param>
        /// <returns></returns>
        public static Window GetShowWindow(Window owner, string messageTitle, string messageContent)
        {
            // Unlike Show, this neither shows the window nor starts a timer; the caller must show
            // it and read MessageBoxResult itself.
            ConfirmMessageBox cb = new ConfirmMessageBox();
            if (owner != null)
            {
                cb.Owner = owner;
            }
            cb.MessageTitle = messageTitle;
            cb.MessageContent = messageContent;
            cb.MessageBoxBtn = MessageBoxButton.OK;
            cb.CancalButtonVisibility = Visibility.Collapsed;
            cb.MessageContentTextAlignment = TextAlignment.Center;
            return cb;
        }


        /// <summary>
        /// 窗体拖动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selfWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove requires the left button to be held down, which is true inside this
            // MouseLeftButtonDown handler.
            this.DragMove();
        }
    }
    
}
