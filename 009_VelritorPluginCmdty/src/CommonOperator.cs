/*
 * Acts as a static event hub through which the plugin's controls signal each other without holding
 * references to one another. Each public static raise method invokes one static event and passes
 * its UserControl, flag, string or list straight through to whatever handlers are attached. A few
 * static properties hold state that everyone shares, such as whether the cover panel is showing
 * and the entrust click mode. The Remove…Event methods detach every handler from one event, so a
 * set of subscribers can be cleared before new ones attach. Because events and state are static,
 * an attached handler, and the object it belongs to, stays referenced until it is removed.
 */
using System.Windows.Controls;
using System.Windows;
using Velritor.Plugin.Cmdty.Model;
using System.Collections.ObjectModel;
using System;
using System.Linq;

namespace Velritor.Plugin.Cmdty
{
    public class CommonOperator
    {
        public static bool IsInitBlockSetting { get; set; } = false;

        /// <summary>
        /// 委托，增加块控件
        /// </summary>
        public static event AddBlockCtrlHandler OnAddBlockCtrlEvent;

        /// <summary>
        /// 遮盖面板事件
        /// </summary>
        public static event CoverPanelOpHandler OnCoverPanelHideOrShowEvent;

        /// <summary>
        /// Written by ShowCoverPanel before the event fires, so handlers and any later reader see
        /// the value just passed.
        /// </summary>
        public static bool IsShowCoverPanel { get; set; } = false;

        /// <summary>
        /// 修改块样式
        /// </summary>
        public static event ChangeBlockStyleHandler OnChangeBlockStyleEvent;

        /// <summary>
        /// 修改块初始化绑定行情
        /// </summary>
        public static event ChangeBlockBindingHandler OnChangeBlockBindingEvent;

        /// <summary>
        /// 委托,展开订单视图
        /// </summary>
        public static event ShowOrderWindowRemoveBlockHandler OnShowOrderWindowEvent;

        /// <summary>
        /// 委托，恢复指令栏
        /// </summary>
        public static event RestoredOrderControlAddBlockHandler OnRestoredOrderControlEvevt;

        /// <summary>
        /// 回车双击点击模式
        /// </summary>
        public static EnumEntrustClickType EntrustClickType { get; set; } = EnumEntrustClickType.DoubleClick;

        /// <summary>
        /// 报单区数量
        /// </summary>
        public static EnumEntrustBlockType BookOrderType { get; set; }

        /// <summary>
        /// 展开或隐藏报单区域
        /// </summary>
        /// <param name="usercontrol"></param>
        public static void ShowOrderWindowEvent(UserControl usercontrol)
        {
            // The null-conditional invoke makes raising a no-op when nothing is attached;
            // otherwise handlers run synchronously on the caller's thread, in the order they were
            // attached.
            OnShowOrderWindowEvent?.Invoke(usercontrol);
        }

        public static void RestoredOrderControlEvevt(UserControl usercontrol)
        {
            OnRestoredOrderControlEvevt?.Invoke(usercontrol);
        }

        /// <summary>
        /// 释放块资源事件
        /// </summary>
        public static event EventHandler OnReleaseBlockResource;

        /// <summary>
        /// 自选中改变事件
        /// </summary>
        public static event ChangedValueComboxEventHandler OnChangedComboxEvent;

        /// <summary>
        /// 自选列表更新
        /// </summary>
        public static event UpdateTrdrNmListEventHandler OnUpdateTrdrNmListEvent;

        /// <summary>
        /// 删除块
        /// </summary>
        public static event RemoveBlockHandler OnRemoveBlockEvent;

        /// <summary>
        /// 委托，下单刷新数据
        /// </summary>
        public static event AfterEntrustRefreshDataHandler OnAfterEntrustRefreshData;


        /// <summary>
        /// 删除块控件
        /// </summary>
        /// <param name="ctr"></param>
        public static void RemoveCtrol(UserControl ctr)
        {
            OnRemoveBlockEvent?.Invoke(ctr);
        }

        public static void RaiseAddBlockCtrl()
        {
            OnAddBlockCtrlEvent?.Invoke();
        }

        /// <summary>
        /// Detaches every handler currently attached to OnAddBlockCtrlEvent, and returns at once
        /// when there are none.
        /// </summary>
        public static void RemoveAddBlockCtrEvent()
        {
            if (OnAddBlockCtrlEvent == null)
            {
                return;
            }
            // GetInvocationList returns a snapshot array, so unsubscribing inside the loop does
            // not disturb the enumeration; OfType only filters by delegate type.
            var ItemsSourceDelegates = OnAddBlockCtrlEvent.GetInvocationList().OfType<AddBlockCtrlHandler>();
            if (ItemsSourceDelegates != null && ItemsSourceDelegates.Count() > 0)
            {
                foreach (var del in ItemsSourceDelegates)
                {
                    // Each -= removes one occurrence. A handler attached twice appears twice in
                    // the list and is removed twice, so the event is null afterwards.
                    OnAddBlockCtrlEvent -= del;
                }
            }
        }

        /// <summary>
        /// Detaches every handler from OnRemoveBlockEvent, using the same snapshot-then-remove
        /// steps as RemoveAddBlockCtrEvent.
        /// </summary>
        public static void RemoveBlockEvent()
        {
            if (OnRemoveBlockEvent == null)
            {
                return;
            }
            var ItemsSourceDelegates = OnRemoveBlockEvent.GetInvocationList().OfType<RemoveBlockHandler>();
            if (ItemsSourceDelegates != null && ItemsSourceDelegates.Count() > 0)
            {
                foreach (var del in ItemsSourceDelegates)
                {
                    OnRemoveBlockEvent -= del;
                }
            }
        }
        
        /// <summary>
        /// Detaches every handler from OnChangeBlockStyleEvent, using the same snapshot-then-remove
        /// steps.
        /// </summary>
        public static void RemoveChangeBlockStyleEvent()
        {
            if (OnChangeBlockStyleEvent == null)
            {
                return;
            }
            var ItemsSourceDelegates = OnChangeBlockStyleEvent.GetInvocationList().OfType<ChangeBlockStyleHandler>();
            if (ItemsSourceDelegates != null && ItemsSourceDelegates.Count() > 0)
            {
                foreach (var del in ItemsSourceDelegates)
                {
                    OnChangeBlockStyleEvent -= del;
                }
            }
        }

        /// <summary>
        /// Detaches every handler from OnChangeBlockBindingEvent, using the same
        /// snapshot-then-remove steps.
        /// </summary>
        public static void RemoveChangeBlockBindingEvent()
        {
            if (OnChangeBlockBindingEvent == null)
            {
                return;
            }
            var ItemsSourceDelegates = OnChangeBlockBindingEvent.GetInvocationList().OfType<ChangeBlockBindingHandler>();
            if (ItemsSourceDelegates != null && ItemsSourceDelegates.Count() > 0)
            {
                foreach (var del in ItemsSourceDelegates)
                {
                    OnChangeBlockBindingEvent -= del;
                }
            }
        }

        public static void ShowCoverPanel(bool IsShow)
        {
            // The flag is stored before the event is raised, so a handler that reads
            // IsShowCoverPanel sees the value it was called with.
            CommonOperator.IsShowCoverPanel = IsShow;
            OnCoverPanelHideOrShowEvent?.Invoke(IsShow);
        }

        public static void RaiseBlockStyleChanged()
        {
            OnChangeBlockStyleEvent?.Invoke();
        }

        public static void ChangeBlockBindingEvent()
        {
            OnChangeBlockBindingEvent?.Invoke();
        }

        /// <summary>
        /// 交易刷新数据
        /// </summary>
        public static void AfterEntrustRefreshData()
        {
            OnAfterEntrustRefreshData?.Invoke();
        }

        /// <summary>
        /// 释放块资源
        /// </summary>
        public static void ReleaseBlocks()
        {
            // Raised with both the sender and the event args null, so handlers must not
            // dereference either.
            OnReleaseBlockResource?.Invoke(null, null);
        }


        public static void ChangedCombox(string selectedTrdrNm)
        {
            // The selected name is forwarded unchanged, including null or empty values.
            OnChangedComboxEvent?.Invoke(selectedTrdrNm);
        }

        public static void UpdateTrdrNmList(ObservableCollection<string> list)
        {
            // Handlers receive the caller's collection object itself, so changes one handler makes
            // to it are visible to the caller and to later handlers.
            OnUpdateTrdrNmListEvent?.Invoke(list);
        }
    }
}
