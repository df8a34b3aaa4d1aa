/*
 * Holds one business-date lookup result as three settable string properties, with no parsing,
 * validation or defaults, so each unset value stays null.
 */
namespace Allemex.Common.Cache.Model
{
    /// <summary>
    /// 업무일자 조회
    /// </summary>
    public class BusinessDateInfo
    {
        #region [[ Property Values ]]
        public string Bfr1OprgDayPrd { get; set; }
        /// <summary>
        /// 업무일자
        /// </summary>
        public string BUSNDATE { get; set; }
        public string PrmtInd { get; set; }
        #endregion
    }
}
