/*
 * Collects usage statistics by attaching WPF class-level handlers for clicks, focus, selection
 * changes, date clicks and double-clicks on several control types. RegisterControlEvent is the
 * entry point: it calls each Register method, and they all go through RegisterClassEvent, which
 * remembers the types already registered. Each handler funnels into DealTrackInfo. That method
 * records a control only when its Name follows the w_Ctrl_UI prefix convention checked by
 * IsCustomizedName, and it passes the shortened name and the control's DataContext page to
 * BehaviorManager. The single shared instance is created in the static constructor and reached
 * through Instance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Velritor.Frame.CommonControl;
using Velritor.Frame.CommonControl.Date;
using Velritor.Frame.CommonControl.DateRangePlus;
using Allemex.Common.UIFrame.View;
using Allemex.Core.Logger;
using Allemex.Core.Utils;

namespace Velritor.Frame.Listener
{
    /// <summary>
    /// 用户行为统计的事件监听
    /// </summary>
    public class EventListener
    {
        /// <summary>
        /// 已经创建好事件的控件类型
        /// 当新动态出现时，需要对该类型进行更新
        /// </summary>
        private List<Type> registedTypes;
        /// <summary>
        /// 单例
        /// </summary>
        private static EventListener listener;

        /// <summary>
        /// Runs once before the type is first used, so Instance is never null.
        /// </summary>
        static EventListener()
        {
            listener = new EventListener();
        }

        private EventListener()
        {
            // Holds the types that already have a class handler; the check is by type only, so a
            // later registration for the same type with a different event is skipped.
            registedTypes = new List<Type>();
        }

        /// <summary>
        /// 实例
        /// </summary>
        public static EventListener Instance
        {
            get { return listener; }
        }

        /// <summary>
        /// 注册控件点击事件
        /// </summary>
        public void RegisterControlEvent()
        {
            //进行控制被点击事件的注册
            //之所以采取预先生成事件的方式，而不是统一处理所有事件再进行筛选
            //主要考虑是：统一处理无法将名称、类型对应起来
            RegisterButtonEvent();
            //进行输入框获取焦点时间的注册
            RegisterTxbFocusEvent();
            //下拉选择框选中选项改变的事件注册
            RegisterCbxSelectChangedEvent();
            //日期选择框点击
            RegisterDateClickEvent();
            //查询框
            RegisterSearchCtrlFocusEvent();
            //列表双击
            RegisterListDoubleClickEvent();
        }

        /// <summary>
        /// 按钮点击事件
        /// </summary>
        public EventListener RegisterButtonEvent()
        {
            // handledEventsToo is true in every registration here, so events already marked
            // handled by a control's own logic are still tracked.
            return RegisterClassEvent(typeof(ButtonBase),
                ButtonBase.ClickEvent,
                new RoutedEventHandler(OnControlClick), true);
        }

        /// <summary>
        /// 输入框获取焦点事件
        /// </summary>
        /// <returns></returns>
        public EventListener RegisterTxbFocusEvent()
        {
            return RegisterClassEvent(typeof(TextBox),
                UIElement.GotFocusEvent,
                new RoutedEventHandler(OnTextBoxGotFocus), true);
        }

        /// <summary>
        /// 下拉选择框选中选项改变的事件注册
        /// </summary>
        /// <returns></returns>
        public EventListener RegisterCbxSelectChangedEvent()
        {
            return RegisterClassEvent(typeof(ComboBox),
                Selector.SelectionChangedEvent,
                new RoutedEventHandler(OnComboBoxSelectionChanged), true);
        }
        
        /// <summary>
        /// 日期选择框点击
        /// </summary>
        public EventListener RegisterDateClickEvent()
        {
            // The unqualified DateRangeInputUI, the one in the DateRange namespace and DateInputUI
            // are separate types, each with its own DateClickRoutedEvent, so all three are
            // registered, chained through the returned instance.
            return RegisterClassEvent(typeof(DateRangeInputUI), DateRangeInputUI.DateClickRoutedEvent,
              new RoutedEventHandler(OnDateRangeInputCalendarClose), true)
            .RegisterClassEvent(typeof(Frame.CommonControl.DateRange.DateRangeInputUI), Frame.CommonControl.DateRange.DateRangeInputUI.DateClickRoutedEvent,
              new RoutedEventHandler(OnDateRangeInputCalendarClose), true)
              .RegisterClassEvent(typeof(DateInputUI), DateInputUI.DateClickRoutedEvent,
              new RoutedEventHandler(OnDateRangeInputCalendarClose), true); 
        }

        /// <summary>
        /// 查询框
        /// </summary>
        /// <returns></returns>
        public EventListener RegisterSearchCtrlFocusEvent()
        {
            return RegisterClassEvent(typeof(SearchControl),
                UIElement.GotFocusEvent,
                new RoutedEventHandler(OnSearchControlGotFocus), true);
        }
        
        /// <summary>
        /// 列表双击
        /// </summary>
        public EventListener RegisterListDoubleClickEvent()
        {
            //ListBox
            RegisterClassEvent(typeof(ListBoxItem),
              Control.MouseDoubleClickEvent,
              new RoutedEventHandler(OnListBoxItemDoubleClick), true);

            //GridView（DataGrid）
            return RegisterClassEvent(typeof(DataGridRow),
                Control.MouseDoubleClickEvent,
                new RoutedEventHandler(OnDataGridRowDoubleClick), true);
        }


        #region 点击事件

        /// <summary>
        /// 容器开启中的控件点击事件
        /// </summary>
        public EventListener RegisterClassEvent(Type classType, RoutedEvent routedEvent, RoutedEventHandler handler, bool handledEventsToo)
        {
            // Errors are logged and the same instance is returned either way, so a chain of
            // Register calls continues past a failed one; a type is recorded only after
            // EventManager accepts its handler.
            try
            {
                // WPF class handlers cannot be removed, so this check keeps a repeated
                // RegisterControlEvent call from attaching duplicate handlers that would record
                // each event twice.
                if (!registedTypes.Contains(classType))
                {
                    //对容器类型进行事件的订阅
                    EventManager.RegisterClassHandler(classType, routedEvent, handler, handledEventsToo);
                    //记录已经订阅事件的类型
                    registedTypes.Add(classType);
                }
                return this;
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
            }
            return this;
        }
        #endregion

        /// <summary>
        /// 设置控件的点击事件
        /// </summary>
        private void OnControlClick(object sender, RoutedEventArgs e)
        {
            // Buttons, text boxes, combo boxes, date inputs and search controls all report the
            // Ctrl track type with the sender itself as the tracked control.
            DealTrackInfo(sender, Helper.TrackDataHelper.TrackDataTypeEnum.Ctrl.ToString());
        }

        /// <summary>
        /// 设置输入框的焦点获取事件
        /// </summary>
        private void OnTextBoxGotFocus(object sender, RoutedEventArgs e)
        {
            DealTrackInfo(sender, Helper.TrackDataHelper.TrackDataTypeEnum.Ctrl.ToString());
        }

        /// <summary>
        /// 设置下拉选择框的选中项改变事件
        /// </summary>
        private void OnComboBoxSelectionChanged(object sender, RoutedEventArgs e)
        {
            DealTrackInfo(sender, Helper.TrackDataHelper.TrackDataTypeEnum.Ctrl.ToString());
        }

        /// <summary>
        /// 设置日期选择框的点击事件
        /// </summary>
        private void OnDateRangeInputCalendarClose(object sender, RoutedEventArgs e)
        {
            DealTrackInfo(sender, Helper.TrackDataHelper.TrackDataTypeEnum.Ctrl.ToString());
        }

        /// <summary>
        /// 设置查询控件的焦点获取事件
        /// </summary>
        private void OnSearchControlGotFocus(object sender, RoutedEventArgs e)
        {
            DealTrackInfo(sender, Helper.TrackDataHelper.TrackDataTypeEnum.Ctrl.ToString());
        }

        /// <summary>
        /// 设置列表上DataGrid的双击事件
        /// </summary>
        private void OnDataGridRowDoubleClick(object sender, RoutedEventArgs e)
        {
            // Tracking keys on the Name of the enclosing DataGrid rather than the row; a missing
            // parent gives null, which DealTrackInfo ignores.
            DataGridRow dg = sender as DataGridRow;
            if (dg != null)
            {
                DataGrid grd = VisualTreeFinder.Instance.GetParent<DataGrid>(dg);
                DealTrackInfo(grd, Helper.TrackDataHelper.TrackDataTypeEnum.Ctrl.ToString());
            }
        }

        /// <summary>
        /// 设置列表上ListBoxItem的双击事件
        /// </summary>
        private void OnListBoxItemDoubleClick(object sender, RoutedEventArgs e)
        {
            ListBoxItem li = sender as ListBoxItem;
            if (li != null)
            {
                Stopwatch time = Stopwatch.StartNew();
                // As with grid rows, the parent ListBox is what gets tracked.
                ListBox lst = VisualTreeFinder.Instance.GetParent<ListBox>(li);
                time.Stop();
                long timeElaps = time.ElapsedMilliseconds;
                DealTrackInfo(lst, Helper.TrackDataHelper.TrackDataTypeEnum.Ctrl.ToString());
            }
        }

        /// <summary>
        /// 处理页面或者功能统计
        /// </summary>
        private void DealTrackInfo(object obj, string trackType)
        {
            try
            {
                // Anything that is not a Control, including null, is ignored.
                Control ctrl = obj as Control;
                if (ctrl != null)
                {
                    string name = ctrl.Name;
                    string shName;
                    if (IsCustomizedName(name, out shName))
                    {
                        //记录行为数据
                        IPageDefinition page = ctrl.DataContext as IPageDefinition;
                        // The page comes from the control's DataContext, so the action is
                        // attributed to whichever view model is bound there; the short name, not
                        // the full control name, is recorded.
                        BehaviorManager.Instance.PutCtrl(page, shName, null, trackType);

                        var windowFlowType = page.FlowType;
                        string subFlowType = page.SubFlowType;
                        // Also echoes the flow types and the short name to the console.
                        Console.WriteLine(string.Format("flowType:{0},subType:{1},control:{2}", windowFlowType, subFlowType, shName));
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception during tracking is logged here, so statistics code never
                // propagates an error into the UI event.
                LogHelper.Error(ex);
            }
        }

        /// <summary>
        /// 是否为自定义的名称
        /// </summary>
        /// <param name="name"></param>
        /// <param name="shortName">去除特定前缀后的控件名</param>
        /// <returns></returns>
        private bool IsCustomizedName(string name, out string shortName)
        {
            // Example: "w_Ctrl_UI_Query" leaves "_Query", which splits to ["Query"] and gives the
            // short name Query; "w_Ctrl_UI_Query_Btn" yields two fields and "w_Ctrl_UI" alone
            // yields none, so both return false with shortName empty.
            bool isCustomized = false;
            shortName = string.Empty;
            if (!string.IsNullOrWhiteSpace(name))
            {
                //定义控制行为数据的控件名以“w_Ctrl_UI”开头
                if (name.StartsWith("w_Ctrl_UI"))
                {
                    // RemoveEmptyEntries drops the empty piece before the underscore that follows
                    // the prefix, and any empty pieces from doubled underscores.
                    string[] fields = name.Substring("w_Ctrl_UI".Length).Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                    // Exactly one field must follow the prefix, and it becomes the short name.
                    if (fields.Length == 1)
                    {
                        isCustomized = true;
                        shortName = fields[0];
                    }
                }
            }
            return isCustomized;
        }
    }
}
