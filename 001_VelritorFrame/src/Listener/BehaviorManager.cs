/*
 * Counts menu openings and control clicks per day in memory, keyed by day and flow type, and sends
 * them in batches to a user-behavior upload service. PutMenu and PutCtrl fill a shared concurrent
 * dictionary of RecordModel entries. A System.Threading.Timer is created once TimeUtil raises its
 * query-over event, and on every tick uploadTimer snapshots and clears the dictionary and passes
 * the records through UploadRecordWork and SaveByDateTime. LastedInternalTime is shared by the
 * timer callback and StopUploadTimer and marks the start of the current reporting window.
 * StarUploadTimer must be called before that event fires, or no periodic upload happens.
 */
namespace Velritor.Frame.Listener
{
    using System.Collections.Concurrent;
    using Bll.Interface;
    using Bll.Services;
    using Allemex.Communication.VO.P8.A0541ETA1;
    using Allemex.Core.Logger;
    using Allemex.Common.Env;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using Allemex.Common.UIFrame.Flow;
    using Allemex.Common.UIFrame.View;
    using Allemex.Common.Utils;

    /// <summary>  
    /// 按钮统计信息管理类。  
    /// </summary>
    public class BehaviorManager
    {
        /// <summary>  
        /// 单例。  
        /// </summary>  
        private static readonly BehaviorManager _instance;

        /// <summary>  
        /// 记录容器。  
        /// </summary>  
        private ConcurrentDictionary<string, RecordModel> _recordDictionary;

        /// <summary>  
        /// 行为统计信息的上报服务接口。  
        /// </summary>  
        private IUserBehaviorBllService _service;
        /// <summary>  
        /// 上传计时器。  
        /// </summary>
        private Timer _uploadTimer;
        /// <summary>  
        /// 上传统计记录的分批个数。  
        /// </summary>
        private int _uploadBatchCount;
        /// <summary>  
        /// 上传统计记录的间隔时间（单位：分钟）。  
        /// </summary>
        private int _uploadIntervalTime;
        /// <summary>  
        /// 记录内存统计的最新时间。  
        /// </summary>
        private DateTime _lastedInternalTime;
        /// <summary>  
        /// 是否已经开始上传计时器。  
        /// </summary>
        private bool _isUploadTimerStart;

        /// <summary>  
        /// 类的静态构造函数，初始化静态成员。  
        /// </summary>  
        static BehaviorManager()
        {
            // The single instance is built in the static constructor, so it exists before Instance
            // is first read.
            _instance = new BehaviorManager();
        }

        /// <summary>  
        /// 类的构造函数。  
        /// </summary>  
        private BehaviorManager()
        {
            this._recordDictionary = new ConcurrentDictionary<string, RecordModel>();
            // At most 40 records go into one upload request, and SaveByDateTime splits larger sets
            // into several requests.
            this._uploadBatchCount = 40;
            // The same 60 minutes serves as the timer's due time, as its period, and as the
            // nominal length of a reporting window in UploadRecordWork.
            this._uploadIntervalTime = 60;// 统计记录上报间隔时间（x分钟）。 
            this._service = new UserBehaviorBllService();
        }

        #region 静态单例和自动上报服务

        public static BehaviorManager Instance
        {
            get { return _instance; }
        }

        /// <summary>  
        /// 获取内存中保存的行为统计信息，最新的保存时间。  
        /// </summary>
        public DateTime LastedInternalTime
        {
            get { return _lastedInternalTime; }
            private set
            {
                _lastedInternalTime = value;
            }
        }

        /// <summary>  
        /// 是否已经开始上传计时器。  
        /// </summary>  
        public bool IsUploadTimerStart
        {
            get { return _isUploadTimerStart; }
            private set
            {
                _isUploadTimerStart = value;
            }
        }

        #endregion 静态单例和自动上报服务

        #region 保存数据

        /// <summary>  
        /// 保存菜单数据。  
        /// </summary>  
        /// <param name="flowType">当前组件视图类型。</param>  
        /// <param name="menuDesc">当前组件的菜单描述信息。</param>
        public void PutMenu(FlowType flowType, string menuDesc)
        {
            // 非目录菜单，并且是需要统计的数据项方可保存数据。  
            bool isStatistic = MenuDescriptionCache.Instance.IsMenuStatistic(flowType);
            // Nothing is recorded for FlowType.UnKnown or for flow types the menu description
            // cache does not mark as counted.
            if ((flowType != FlowType.UnKnown) && isStatistic)
            {
                // 记录当前时间。  
                DateTime curTime = GetCurrentTime();
                // The key has the form yyyyMMdd-FlowType, so each flow type gets one record per
                // day, and a control click with no SubFlowType builds the same key and updates the
                // same record.
                string idKey = curTime.ToString("yyyyMMdd") + "-" + flowType.ToString();

                // The record is fetched or created in one step, and the increment is done under a
                // lock on the record.
                // 将数据保存在记录容器中。  
                RecordModel tModel = this._recordDictionary.GetOrAdd(idKey, k =>
                {
                    RecordModel m = new RecordModel();
                    // Lvl2MenuId stays unset, so a record created here reports no parent menu id.
                    m.MenuId = flowType.ToString();
                    m.LastedDay = curTime.ToString("yyyyMMdd");
                    return m;
                });
                lock (tModel)
                {
                    tModel.MenuClickNum++;
                }
            }
        }

        /// <summary>  
        /// 保存点击数据。  
        /// </summary>  
        /// <param name="pageDefinition">当前组件视图的点击项所在的视图定义。</param>  
        /// <param name="ctrGrpId">组件组ID,唯一标识当前的组件。</param>  
        /// <param name="ctrDsc">组件描述。</param>  
        /// <param name="ctrType">组件类型。</param>
        public void PutCtrl(IPageDefinition pageDefinition, string ctrGrpId, string ctrDsc, string ctrType)
        {
            // A null page definition or an unknown flow type is ignored.
            if (pageDefinition != null && (pageDefinition.FlowType != FlowType.UnKnown))
            {
                // 记录当前时间。  
                DateTime curTime = GetCurrentTime();
                // With a SubFlowType the key becomes yyyyMMdd-FlowType-SubFlowType, which gives
                // each sub flow its own record, apart from the plain menu count.
                string idKey = curTime.ToString("yyyyMMdd")
                               + "-"
                               + (string.IsNullOrWhiteSpace(pageDefinition.SubFlowType) ? pageDefinition.FlowType.ToString() : (pageDefinition.FlowType + "-" + pageDefinition.SubFlowType));
                // The record is fetched or created in one step, so a timer clearing the container
                // cannot make the lookup fail.
                // 将数据保存在记录容器中。  
                RecordModel record = this._recordDictionary.GetOrAdd(idKey, k =>
                {
                    RecordModel m = new RecordModel();
                    m.LastedDay = curTime.ToString("yyyyMMdd");
                    m.MenuId = pageDefinition.FlowType.ToString();
                    m.Lvl2MenuId = pageDefinition.SubFlowType;
                    return m;
                });

                // 对于相同统计日内的相同菜单，扩充其控件的点击数据集合信息。  
                List<ClickInfo> lstClick = record.Clicks;
                // A null or empty click list is replaced below by a new one-element list instead
                // of being appended to.
                if (lstClick != null && lstClick.Count > 0)
                {
                    // Controls are matched by CtrGrpId only, so a later click with the same id
                    // keeps the description and type from its first click.
                    var clickInfo = lstClick.FirstOrDefault(m => m.CtrGrpId == ctrGrpId);
                    if (clickInfo != null)
                    {
                        // 获取现有的对象，并将它的点击次数+1。  
                        clickInfo.ClickCount++;
                    }
                    else
                    {
                        clickInfo = new ClickInfo { CtrGrpId = ctrGrpId, CtrDesc = ctrDsc, CtrType = ctrType, ClickCount = 1 };
                        // 追加一个点击记录对象。  
                        lstClick.Add(clickInfo);
                    }
                }
                else
                {
                    // 新创建一个对象，并执行点击次数+1。  
                    ClickInfo clickInfo = new ClickInfo { CtrGrpId = ctrGrpId, CtrDesc = ctrDsc, CtrType = ctrType, ClickCount = 1 };
                    record.Clicks = new List<ClickInfo> { clickInfo };
                }
            }
        }

        #endregion 保存数据

        #region 开始和结束定时器

        /// <summary>  
        /// 开始统计信息上报计时器。  
        /// 说明：在时间查询完成事件触发后，启动计时器。  
        /// </summary>
        public void StarUploadTimer()
        {
            // This call only subscribes. The timer itself is created in uploadTimer_Elapsed when
            // TimeUtil raises QueryOverEventHandler, so anything counted before that stays in
            // memory until the first tick.
            TimeUtil.QueryOverEventHandler += uploadTimer_Elapsed;
        }

        /// <summary>
        /// Runs on each query-over event. The flag turns every firing after the first into a no-op,
        /// so only one timer is created.
        /// </summary>
        private void uploadTimer_Elapsed()
        {
            // 如果已经开始上传计时器，则直接返回。
            if (IsUploadTimerStart)
            {
                return;
            }
            // 初始化一个定时器，并开启计时器。
            TimeSpan dueTime = TimeSpan.FromMinutes(this._uploadIntervalTime);
            TimeSpan period = TimeSpan.FromMinutes(this._uploadIntervalTime);

            // 保存该定时器开始统计的时间。  
            LastedInternalTime = GetCurrentTime();
            // The first tick comes one full interval after start and then once every interval. For
            // example, a start at 10:15 gives uploads at 11:15, 12:15 and so on.
            this._uploadTimer = new System.Threading.Timer(uploadTimer, null, dueTime, period);
            // 将定时器状态设置为已开启。  
            IsUploadTimerStart = true;
        }

        /// <summary>  
        /// 获取当前时间的封装方法。  
        /// </summary>  
        /// <returns></returns>
        private DateTime GetCurrentTime()
        {
            // All record keys and window bounds come from TimeUtil.GetCurrentTime.
            return TimeUtil.GetCurrentTime();
        }


        /// <summary>
        /// 关闭定时器。
        /// </summary>
        public void StopUploadTimer()
        {
            if (IsUploadTimerStart)
            {
                try
                {
                    // A due time of Timeout.Infinite stops the timer from scheduling further
                    // callbacks before the final upload below.
                    this._uploadTimer.Change(Timeout.Infinite, 20);
                    // Sends whatever has built up since the last tick, using the current window
                    // start.
                    UploadRecordWork(LastedInternalTime);
                }
                catch (Exception e)
                {
                    LogHelper.Error(e);
                }
            }
        }

        #endregion 开始和结束定时器

        #region 统计上报

        /// <summary>  
        /// 上报统计信息的定时器。  
        /// </summary>
        private void uploadTimer(object state)
        {
            // 用于统计记录的时间。  
            DateTime tempTime = LastedInternalTime;
            // 记录最新的统计时间。
            LastedInternalTime = GetCurrentTime();

            // The window sent starts at the previous tick, while LastedInternalTime already holds
            // the new start before the upload runs.
            UploadRecordWork(tempTime);
        }

        private void UploadRecordWork(DateTime tempTime)
        {
            try
            {
                // 保存当前记录集合，置空记录容器。
                List<RecordModel> models = this._recordDictionary.Values.ToList();
                // 清空记录容器。  
                this._recordDictionary.Clear();

                // An empty snapshot sends no request.
                if (models.Count > 0)
                {
                    // 如果本统计周期跨天，则按日期分为两次统计。  
                    DateTime finishTime = tempTime.AddMinutes(this._uploadIntervalTime);
                    // The window end is nominal: the start plus the interval, not the actual time
                    // of the call.
                    string startDay = tempTime.ToString("yyyyMMdd");
                    string finishDay = finishTime.ToString("yyyyMMdd");
                    // A window that crosses midnight, for example a start at 23:30 giving an end
                    // at 00:30 the next day, splits the records by the day stored in LastedDay.
                    if (startDay == finishDay)
                    {
                        // 同一天的统计，直接分批上报。  
                        SaveByDateTime(models, tempTime.ToString("HH:mm:ss"), finishTime.ToString("HH:mm:ss"));
                    }
                    else
                    {
                        // Each group carries the records whose LastedDay equals its key.
                        var gModels = models.GroupBy(m => m.LastedDay).Select(m => new
                        {
                            Key = m.Key,
                            Values = models.Where(k => k.LastedDay == m.Key).ToList()
                        });
                        foreach (var value in gModels)
                        {
                            // Records stamped with the end day get the range from midnight of that
                            // day up to the end time.
                            if (finishDay == value.Key)
                            {
                                // This begin string carries a day prefix, unlike the plain
                                // HH:mm:ss used in the same-day case.
                                string bt = finishDay + "-" + "00:00:00";
                                SaveByDateTime(value.Values, bt, finishTime.ToString("HH:mm:ss"));
                            }
                            else
                            {
                                // Records from any other day get the range from the start time to
                                // the end of the start day, written as 24:00:00.
                                string ed = startDay + "-" + "24:00:00";
                                SaveByDateTime(value.Values, tempTime.ToString("HH:mm:ss"), ed);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown, so a failed pass does not stop the timer,
                // and the records already cleared are not restored.
                LogHelper.Error(e);
            }
        }

        /// <summary>  
        /// 分批次保存记录。  
        /// </summary>  
        /// <param name="models">需要保存的集合。</param>  
        /// <param name="begin">开始时间。</param>  
        /// <param name="end">结束时间。</param>
        private void SaveByDateTime(List<RecordModel> models, string begin, string end)
        {
            try
            {
                int count = models.Count;
                // The loop consumes the caller's list from the front. For example, 95 records give
                // requests of 40, 40 and 15.
                while (count > 0)
                {
                    int length = count > this._uploadBatchCount ? this._uploadBatchCount : count;

                    RequestA0541ETA1 request = new RequestA0541ETA1();
                    // User and company are read from Environments when the request is sent, not
                    // when the click was counted.
                    request.EMPEIDLANDNM = Environments.Instance.CurUser.EmpeIdLandNm;
                    request.CstID = Environments.Instance.CurCompany.CompanyId;
                    request.BsnsStTm = begin;
                    request.BsnsEdTm = end;
                    List<CtrGrpVo> ctrs = new List<CtrGrpVo>();
                    for (int i = 0; i < length; i++)
                    {
                        var model = models[0];
                        models.Remove(model);
                        // A record with a blank MenuId is removed and counted toward the batch but
                        // not sent, so a request can hold fewer than 40 entries, or none.
                        if (!string.IsNullOrWhiteSpace(model.MenuId))
                        {
                            // 转换数据结构。  
                            CtrGrpVo dto = ConvertRecordModelToCtrGrpVo(model);
                            ctrs.Add(dto);
                        }

                        count--;
                        model = null;
                    }
                    request.CtrGrp = ctrs;

                    // 调用通讯上传。  
                    try
                    {
                        // A failing request is logged and the loop moves on to the next batch.
                        // That batch's records are already removed and are not retried.
                        this._service.UploadRecord(request);
                    }
                    catch (Exception e)
                    {
                        LogHelper.Error(e);
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.Error(e);
            }
        }

        /// <summary>  
        /// 转换为图形化通讯的数据结构对象。  
        /// </summary>  
        /// <param name="model">记录模型。</param>  
        /// <returns>图形化通讯的数据结构对象。</returns>
        private CtrGrpVo ConvertRecordModelToCtrGrpVo(RecordModel model)
        {
            CtrGrpVo dto = new CtrGrpVo();
            dto.MenuID = model.MenuId;
            dto.PrnMenuID = model.Lvl2MenuId;
            // The menu click count is sent as text, and a record created only by PutCtrl sends 0.
            dto.AdOnly1clckNum = model.MenuClickNum.ToString();

            // 点击控件信息赋值。  
            List<ClickInfo> clicks = model.Clicks;
            // A record with no clicks leaves CltCtrGrp unset instead of setting it to an empty
            // list.
            if (clicks != null && clicks.Count > 0)
            {
                List<CltCtrGrpVo> lst = new List<CltCtrGrpVo>();
                foreach (var ctr in clicks)
                {
                    CltCtrGrpVo ctrDto = new CltCtrGrpVo();
                    ctrDto.CtrGrpID = ctr.CtrGrpId;
                    ctrDto.CtrGrpInfDsc = ctr.CtrDesc;
                    ctrDto.CMPTTP = ctr.CtrType;
                    // Click counts are sent as strings, like the menu count.
                    ctrDto.AdClckNum = ctr.ClickCount.ToString();
                    lst.Add(ctrDto);
                }

                // 获取当前统计周期下的点击数据。  
                dto.CltCtrGrp = lst;
            }

            return dto;
        }

        #endregion 统计上报
    }
}
