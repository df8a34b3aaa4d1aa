/*
 * Gives a TextBlock found inside a ContentPresenter character-ellipsis trimming and, when
 * AutoShowTooltipWhenEllipsed is true, a tooltip with the full text whenever that text no longer
 * fits. Attaching only subscribes to the presenter's Loaded and Unloaded events. Loaded finds the
 * TextBlock and hooks its Text changes and SizeChanged, and Unloaded removes those hooks. Both
 * triggers end in OnShowTextCalTooltip, which measures the text and sets or clears the tooltip.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using System.Runtime.CompilerServices;
using Allemex.Core.Utils;
using Allemex.Core.Logger;
using System.Windows.Interactivity;
using System.Reflection;

namespace Allemex.Common.UIFrame.Behavior
{
    /// <summary>
    /// 选择器文本溢出行为
    /// ComboBox、ListBox、ListView这几个的SelectedItem是ContentPresenter，而TabVontrol的SelectedItem是Border，需要分开处理
    /// </summary>
    public class SelectorEllipseBehavior : System.Windows.Interactivity.Behavior<DependencyObject>
    {
        private MethodInfo methodInfo = typeof(TextBlock).GetMethod("CalculateIsTextTrimmed", BindingFlags.Instance | BindingFlags.NonPublic);
        private object[] CalculateArgs = new object[] { 0, 0, 0, 0, 0 };


        /// <summary>
        /// Hides the base AssociatedObject: the base one is the attached ContentPresenter, while
        /// this one is the TextBlock found on Loaded and stays null until then.
        /// </summary>
        public TextBlock AssociatedObject { get; set; }

        /// <summary>
        /// Defaults to true in the metadata; the Loaded, Unloaded and measuring code each read its
        /// current value.
        /// </summary>
        public static readonly DependencyProperty AutoShowTooltipWhenEllipsedProperty =
            DependencyProperty.Register("AutoShowTooltipWhenEllipsed", typeof(bool), typeof(SelectorEllipseBehavior), new UIPropertyMetadata(true));

        /// <summary>
        /// 溢出时自动显示TOOLTIP
        /// </summary>
        public bool AutoShowTooltipWhenEllipsed
        {
            get { return (bool)GetValue(AutoShowTooltipWhenEllipsedProperty); }
            set { SetValue(AutoShowTooltipWhenEllipsedProperty, value); }
        }

        /// <summary>
        /// 绑定处理
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();

            ContentPresenter cp = base.AssociatedObject as ContentPresenter;
            // Attached to anything other than a ContentPresenter, the behavior subscribes to
            // nothing and stays inert.
            if (cp == null)
                return;

            cp.Loaded += ContentPresenter_Loaded;
            cp.Unloaded += ContentPresenter_Unloaded;
        }



        /// <summary>
        /// 查找TextBlock 加入配置处理
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        void ContentPresenter_Loaded(object d, RoutedEventArgs e)
        {
            ContentPresenter cp = d as ContentPresenter;
            if (cp == null)
                return;

            // The TextBlock is looked up again on every Loaded, which can fire more than once.
            AssociatedObject = VisualTreeFinder.Instance.GetChildObject<TextBlock>(cp);
            if (AssociatedObject == null)
                return;

            // Trimming already set on the TextBlock is kept; only None is replaced, because the
            // overflow check runs only while trimming is on.
            if (AssociatedObject.TextTrimming == TextTrimming.None)
            {
                AssociatedObject.TextTrimming = TextTrimming.CharacterEllipsis;
            }

            //显示TOOLTIP的情况
            if (this.AutoShowTooltipWhenEllipsed)
            {
                // A descriptor-based value-changed handler is held until removed, so Unloaded
                // pairs each add with RemoveValueChanged.
                DependencyPropertyDescriptor.FromProperty(TextBlock.TextProperty, typeof(TextBlock)).AddValueChanged(this.AssociatedObject, cp_Loaded);
                AssociatedObject.SizeChanged += cp_SizeChanged;
            }
        }

        void ContentPresenter_Unloaded(object d, RoutedEventArgs e)
        {
            if (this.AssociatedObject != null && this.AutoShowTooltipWhenEllipsed)
            {
                DependencyPropertyDescriptor.FromProperty(TextBlock.TextProperty, typeof(TextBlock)).RemoveValueChanged(this.AssociatedObject, cp_Loaded);
                AssociatedObject.SizeChanged -= cp_SizeChanged;
            }
            
        }


        /// <summary>
        /// 反绑定处理
        /// </summary>
        /// <remarks>解除事件的订阅等</remarks>
        protected override void OnDetaching()
        {
            base.OnDetaching();

            ContentPresenter cp = base.AssociatedObject as ContentPresenter;
            if (cp == null)
                return;
            if (this.AutoShowTooltipWhenEllipsed)
            {
                cp.Loaded -= ContentPresenter_Loaded;
                cp.Unloaded -= ContentPresenter_Unloaded;
            }
        }

        #region ContentPresenter处理

        [MethodImpl(MethodImplOptions.NoInlining)]
        void cp_Loaded(object d, EventArgs e)
        {
            if (this.AssociatedObject.IsLoaded && this.AutoShowTooltipWhenEllipsed)
            {
                // On the UI thread the check is queued at Background priority, so it runs after
                // pending layout, once ActualWidth reflects the new text.
                if (this.Dispatcher.CheckAccess())
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action<object>(OnShowTextCalTooltip), null);
                else
                    this.OnShowTextCalTooltip(null);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void cp_SizeChanged(object d, SizeChangedEventArgs e)
        {
            if (this.AssociatedObject.IsLoaded && this.AutoShowTooltipWhenEllipsed)
            {
                this.Dispatcher.Invoke(DispatcherPriority.Background, new Action<object>(OnShowTextCalTooltip), null);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnShowTextCalTooltip(object d)
        {
            try
            {
                //计算该TextBox的文本是否溢出
                if (this.AutoShowTooltipWhenEllipsed && this.AssociatedObject.TextTrimming != TextTrimming.None)
                {
                    TextBlock tb = this.AssociatedObject;

                    // Empty text needs no tooltip, and a zero ActualWidth means no layout yet,
                    // which would make any text compare as trimmed.
                    if (string.IsNullOrEmpty(tb.Text) || tb.ActualWidth == 0)
                        return;

                    if (this.CalculateIsTextTrimmed(tb))//文本真的溢出了，添加显示TOOLTIP
                    {
                        ModifyTooltip(tb, tb.Text);
                    }
                    else
                    {
                        ModifyTooltip(tb, null);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged, not rethrown, so a failed measurement does not escape
                // into the dispatcher loop.
                LogHelper.Error(ex);
            }
        }

        /// <summary>
        /// 修改TOOLTIP
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ModifyTooltip(TextBlock d, string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                d.ToolTip = null;
                return;
            }

            ToolTip t = new ToolTip();
            t.Content = text;
            d.ToolTip = t;
        }


        /// <summary>
        /// Measures the text as one unwrapped line in the TextBlock's font and current culture,
        /// then compares it with the rendered width. Text measuring 120 against an ActualWidth of
        /// 100 counts as trimmed; at an ActualWidth of 120 it does not, since the comparison is
        /// strict.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual bool CalculateIsTextTrimmed(TextBlock tb)
        {
            Typeface typeface = new Typeface(tb.FontFamily, tb.FontStyle, tb.FontWeight, tb.FontStretch);
            FormattedText formattedText = new FormattedText(tb.Text, System.Threading.Thread.CurrentThread.CurrentCulture, tb.FlowDirection, typeface, tb.FontSize, tb.Foreground);

            return tb.ActualWidth < formattedText.Width;
        }

        #endregion
    }

     /// <summary>
     /// TabHeader溢出行为
     /// </summary>
     public class TabHeaderEllipseBehavior : SelectorEllipseBehavior
     {
         public TabHeaderEllipseBehavior()
             : base()
         {
             // Overrides the metadata default of true, so tab headers get ellipsis trimming only;
             // Loaded adds no hooks and no tooltip is set.
             this.AutoShowTooltipWhenEllipsed = false;
         }
     }
    
}
