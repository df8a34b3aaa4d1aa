namespace Allemex.Communication.VO.P1.P1030C006
{
    /// <summary>
    /// 대상사용자체크S
    /// </summary>
    public class RequestP1030C006 : Msg.RequestMsgBodyEntity
    {
        /// <summary>
        /// 임직원번호성명
        /// </summary>
        public string EmpeIdLandNm { get; set; }

        /// <summary>
        /// 신용카드번호
        /// </summary>
        public string CrdtNo { get; set; }

        /// <summary>
        /// 이동전화번호
        /// </summary>
        public string MoveTelNo { get; set; }

    }
}
