/*
 * Response body for A0541H237: a list of ResponseOrdrGrp rows, each carrying the sequence number,
 * order record ID and tracking number fields also found on RequestOrdrGrp, plus two result fields.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541H237
{
    public class ResponseA0541H237 : ResponseMsgBodyEntity
    {
        public List<ResponseOrdrGrp> OrdrGrp { get; set; }

        /// <summary>
        /// The constructor sets nothing, so OrdrGrp stays null until it is assigned.
        /// </summary>
        public ResponseA0541H237()
        {

        }
    }

    public class ResponseOrdrGrp
    {
        /// <summary>
        /// 일련번호
        /// </summary>
        public string RECORDSEQNO { get; set; }

        /// <summary>
        /// 펀드거래주문기록ID
        /// </summary>
        public string FndsTxnOrdrRcrdID { get; set; }

        /// <summary>
        /// 투자자예치금확정구분코드
        /// </summary>
        public string MnpltScsInd { get; set; }

        /// <summary>
        /// 메시지응답정보내용
        /// </summary>
        public string MsgRpInfDsc { get; set; }

        /// <summary>
        /// 외부통합추적번호
        /// </summary>
        public string OvrlsttnTrckNo { get; set; }
    }
}
