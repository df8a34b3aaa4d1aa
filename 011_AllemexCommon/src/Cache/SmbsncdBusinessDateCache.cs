/*
 * Keeps the business date and the previous operating-day value from a remote request in one lazily
 * loaded instance. The getters load through LoadDataIfNull on first use, or when the stored date
 * is blank, and pass a load failure on to the caller as an exception. An hourly DispatcherTimer
 * calls LoadData once the calendar day changes. LoadData refreshes only after a first lazy load
 * has succeeded, and both paths replace the whole BusinessDateInfo under one lock.
 */
using Allemex.Common.Cache;
using Allemex.Common.Cache.Interface;
using Allemex.Common.Cache.Model;
using Allemex.Common.Service;
using Allemex.Communication.VO.P8.A0541PD01;
using Allemex.Core.Logger;
using System;
using System.ComponentModel.Composition;
using System.Windows.Threading;

namespace Allemex.Common.Cache
{
    /// <summary>
    /// 영업일자(Cache)
    /// </summary>
    [Export("SmbsncdBusinessDateCache", typeof(ICacheComponent))]
    public class SmbsncdBusinessDateCache : ICacheComponent, ISmbsncdBusinessDateCache, ICache
    {
        /// <summary>
        /// This field is declared before _instance, so it already exists when the static
        /// initializer runs the private constructor. As a DispatcherTimer it raises Tick on the
        /// dispatcher of the thread that first touches this class.
        /// </summary>
        private static DispatcherTimer _timer = new DispatcherTimer();
        private static readonly SmbsncdBusinessDateCache _instance = new SmbsncdBusinessDateCache();
        /// <summary>
        /// Set only after a lazy load succeeds; LoadData checks it, so the timer never makes the
        /// first request on its own.
        /// </summary>
        private bool _isLoaded = false;
        private object _thisLock;

        public static SmbsncdBusinessDateCache Instance => _instance;

        private DateTime _currentDate;

        BusinessDateInfo _businessDateInfo;

        private SmbsncdBusinessDateCache()
        {
            _thisLock = new object();

            _timer.Tick += this.TimerTick;
            _timer.Interval = new System.TimeSpan(1, 0, 0);
            _timer.Start();

            _currentDate = DateTime.Now.Date;
        }

        private void TimerTick(object d, EventArgs e)
        {
            // Reloads only once the calendar date moves past _currentDate, which is advanced
            // even when LoadData swallows a failure, so no retry happens until the next day.
            if (DateTime.Now.Date > _currentDate)
            {
                LoadData();

                _currentDate = DateTime.Now.Date;
            }
        }

        #region ISmbsncdBusinessDateCache 멤버

        /// <summary>
        /// 영업일자(8자리)를 조회한다.
        /// </summary>
        /// <returns></returns>
        public string GetBusnDateSmbsncd()
        {
            LoadDataIfNull();

            return _businessDateInfo?.BUSNDATE;
        }

        /// <summary>
        /// 전 1영업 시작일을 조회한다.
        /// </summary>
        /// <returns></returns>
        public string GetBfr1OprgDayPrd()
        {
            LoadDataIfNull();

            return _businessDateInfo?.Bfr1OprgDayPrd;
        }
        #endregion

        #region ICacheComponent 멤버

        /// <summary>
        /// Loads when nothing is cached or BUSNDATE is blank, so after a failure the next getter
        /// call tries again. companyId is not used. A failure is logged and rethrown as a new
        /// Exception that does not carry the original as its inner exception.
        /// </summary>
        public void LoadDataIfNull(string companyId = null)
        {
            lock (_thisLock)
            {
                if (_businessDateInfo == null || string.IsNullOrWhiteSpace(_businessDateInfo.BUSNDATE))
                {
                    try
                    {
                        Set();
                        _isLoaded = true;
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Error(ex);
                        throw new Exception(StrUtil.Base64Decode("7JWE7J6E6re8U23rspTsi7wg7J6Q66OMIOyhsO2ajCDsi6TtjKghISEh"));
                    }
                }
            }
        }

        /// <summary>
        /// Reload for the timer. Unlike LoadDataIfNull, it does nothing before a first successful
        /// load, and it only logs failures. When the request itself throws, the previous values
        /// stay in place.
        /// </summary>
        public void LoadData()
        {
            lock (_thisLock)
            {
                if (_isLoaded)
                {
                    try
                    {
                        Set();
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Error(ex);
                    }
                }
            }
        }

        private void Set()
        {
            ResponseA0541PD01 result = CommonService.Request<ResponseA0541PD01>(new RequestA0541PD01(), StrUtil.Base64Decode("UFC15Zm466y85LqL7KGw7ZqM4piO64u56ZuG7ZWcIOydhO2DnOuhnCDrsJjtmZg="));

            // Replaces the cached object instead of updating it. PrmtInd is copied as well,
            // although only BUSNDATE and Bfr1OprgDayPrd are exposed here.
            _businessDateInfo = new BusinessDateInfo();
            _businessDateInfo.Bfr1OprgDayPrd = result.Bfr1OprgDayPrd;
            _businessDateInfo.BUSNDATE = result.BUSNDATE;
            _businessDateInfo.PrmtInd = result.PrmtInd;
        }
        #endregion
    }
}
