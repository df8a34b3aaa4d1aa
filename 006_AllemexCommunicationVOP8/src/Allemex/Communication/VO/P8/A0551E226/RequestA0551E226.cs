using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551E226
{
    /// <summary>
    /// 해외투자합의 취소 요청전문
    /// </summary>
    public class RequestA0551E226 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 외환거래관리번호
        /// </summary>
        public string FxTnARID { get; set; }

        /// <summary>
        /// 데이터구분
        /// </summary>
        public string RcrdIdr { get; set; }
    }
}
