using Allemex.Communication.VO.P8.A0541ET68;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Allemex.Communication.VO.P8.A0541ET68
{
    /// <summary>
    /// 정산계좌 정보조회(프로그램이 자동으로 호출)  요청
    /// </summary>
    public class RequestA0541ET68 : Allemex.Communication.Msg.RequestMsgBodyEntity
    {
        /// <summary>
        /// 고객ID
        /// </summary>
        public string CstID { get; set; }

        /// <summary>
        /// 통화코드
        /// </summary>
        public string CcyCd { get; set; }

        /// <summary>
        /// 정산계좌유형목록
        /// </summary>
        public List<AccTp> AccTpList = new List<AccTp>();

        /// <summary>
        /// 상품식별ID
        /// </summary>
        public string PDID { get; set; }
    }

    /// <summary>
    /// 정산계좌유형목록
    /// </summary>
    public class AccTp
    {
        /// <summary>
        /// 정산계좌유형코드
        /// </summary>
        public string SetlAccTpCd { get; set; }
    }
}
