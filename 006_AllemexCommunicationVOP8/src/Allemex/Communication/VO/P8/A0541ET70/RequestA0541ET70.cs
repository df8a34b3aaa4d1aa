using Allemex.Communication.VO.P8.A0541ET70;
using Newtonsoft.Json;

namespace Allemex.Communication.VO.P8.A0541ET70
{
    /// <summary>
    /// 은행계좌 잔액조회  요청
    /// </summary>
    public class RequestA0541ET70 : Allemex.Communication.Msg.RequestMsgBodyEntity
    {
        /// <summary>
        /// 상품식별ID
        /// </summary>
        public string PDID { get; set; }

        /// <summary>
        /// 계좌명
        /// </summary>
        public string AccNm { get; set; }

        /// <summary>
        /// 계좌 ID
        /// </summary>
        public string AccID { get; set; }


        /// <summary>
        /// 통화코드
        /// </summary>
        public string CcyCd { get; set; }


        /// <summary>
        /// 현금교환코드
        /// </summary>
        public string CshExCd { get; set; }

        /// <summary>
        /// 고객ID
        /// </summary>
        public string CstID { get; set; }
    }
}
