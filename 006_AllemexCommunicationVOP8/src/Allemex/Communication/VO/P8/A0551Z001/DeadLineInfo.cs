namespace Allemex.Communication.VO.P8.A0551Z001
{
    /// <summary>
    /// 알림설정 마감시간 정보
    /// </summary>
    public class DeadLineInfo
    {
        /// <summary>
        /// Held as a string, so no date or time format is enforced here.
        /// </summary>
        public string TxnDtStrt { get; set; }
    }
}
