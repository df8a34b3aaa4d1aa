namespace Allemex.Communication.VO.P8.A0551Z002
{
    /// <summary>
    /// 알림설정 원격지 배송 일자 리스트 요청 list 단위 정보 
    /// </summary>
    public class RemoteDeliveryDateInfo
    {
        /// <summary>
        /// 원격지배송일자
        /// </summary>
        public string DstlDlvDt { get; set; }
    }
}
