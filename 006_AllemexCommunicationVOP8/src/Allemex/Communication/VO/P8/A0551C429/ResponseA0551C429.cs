using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0551C429
{
    /// <summary>
    /// 해외선옵 증거금 조회[일별 내역] 응답 전문
    /// </summary>
    public class ResponseA0551C429 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// 통화
        /// </summary>
        public List<CcyGRP> CcyGRP { get; set; }

        /// <summary>
        /// 입출금금액
        /// </summary>
        public List<InoutAmtGRP> InoutAmtGrp { get; set; }

        /// <summary>
        /// 직접거래알선
        /// </summary>
        public List<DrtTnarGRP> DrtTnarGrp { get; set; }

        /// <summary>
        /// 현선물포지션별증거금
        /// </summary>
        public List<CurPosBydyGRP> CurPosBydyGrp { get; set; }

        /// <summary>
        /// 강제청산평가적립
        /// </summary>
        public List<ClsPosFudsGRP> ClsPosFudsGrp { get; set; }

        /// <summary>
        /// 선물청산포지션
        /// </summary>
        public List<FtrsClsPosGRP> FtrsClsPosGrp { get; set; }

        /// <summary>
        /// 선물청산포지션USD
        /// </summary>
        public List<FtrsClsPosGRP> FtrsClsPosUsdGrp { get; set; }
    }
}
