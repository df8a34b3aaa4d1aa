using System;
using System.Globalization;

namespace Allemex.Common.Utils
{
    /// <summary>
    /// 系统时间同步服务
    /// </summary>
    public class TimeUtil
    {
        /// <summary>
        /// Raised after every Init, whether the time sync succeeded or failed.
        /// </summary>
        public static event Action QueryOverEventHandler;

        //基准时间
        private static DateTime baseTime;
        //计时器
        private static System.Diagnostics.Stopwatch timer;

        private static bool isInit = false;

        /// <summary>
        /// Asks the server for the current time and keeps a local stopwatch running from that
        /// point.
        /// </summary>
        public static void Init()
        {
            timer = new System.Diagnostics.Stopwatch();
            timer.Reset();
            InitData();
        }

        private static void InitData()
        {
            bool synced = false;
            try
            {
                Allemex.Communication.VO.P1.P1030C008.RequetP1030C008 RequetP1030C008 = new Communication.VO.P1.P1030C008.RequetP1030C008();
                //请求之前启动计时器
                timer.Start();

                var response = Common.Service.CommonService.Request<Allemex.Communication.VO.P1.P1030C008.ResponseP1030C008>(RequetP1030C008, "P1030C008");
                //获取接口返回时间
                long returnTiem = timer.ElapsedMilliseconds;
                //重新计时
                timer.Restart();
                IFormatProvider culture = new System.Globalization.CultureInfo("zh-CN", true);
                // If parsing fails, the sync is not marked as done and GetCurrentTime keeps using
                // the local clock.
                synced = DateTime.TryParseExact(string.Format("{0} {1}", response.txnDt, response.txnTm), "yyyy-MM-dd HH:mm:ss fff", culture, DateTimeStyles.None, out baseTime);
                // Assumes the server's time was stamped halfway through the round trip. For
                // example, a 300 ms round trip adds 150 ms.
                baseTime = baseTime.AddMilliseconds(Convert.ToInt32(returnTiem/2));
            }
            catch (Exception ex)
            {
                Allemex.Core.Logger.LogHelper.Error("[系统时间同步异常]", ex);
            }

            // Set only when the sync succeeded. From then on, GetCurrentTime uses baseTime and no
            // longer uses the local clock.
            isInit = synced;

            if (QueryOverEventHandler != null)
                QueryOverEventHandler();
        }

        public static DateTime GetCurrentTime()
        {
            if (isInit)
            {                
                return baseTime.AddMilliseconds(timer.ElapsedMilliseconds);
            }
            
            // Before Init has finished, this returns the local machine time.
            return DateTime.Now;
        }
    }
}
