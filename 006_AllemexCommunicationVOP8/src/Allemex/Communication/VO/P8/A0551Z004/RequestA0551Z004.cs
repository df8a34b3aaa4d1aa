using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0551Z004
{
    /// <summary>
    /// 알림서비스 게시
    /// </summary>
    public class RequestA0551Z004 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 국제투자자문보고서식별자
        /// </summary>
        public string IntlgIvsCnsltRptID { get; set; }

        /// <summary>
        /// 고객번호
        /// </summary>
        public string CstID { get; set; }

        /// <summary>
        /// 요청메시지식별번호
        /// </summary>
        public string RqsMsgIDNo { get; set; }

        /// <summary>
        /// 기관작업자식별자
        /// </summary>
        public string EntpOprID { get; set; }

        /// <summary>
        /// 파일경로명
        /// </summary>
        public string FileRteNm { get; set; }

        /// <summary>
        /// 레코드식별자
        /// </summary>
        public string RcrdIdr { get; set; }

        /// <summary>
        /// CF사항그룹
        /// </summary>
        public List<CFDtlGroup> CFDtlGroup { get; set; }

        /// <summary>
        /// CF일자별요약그룹
        /// </summary>
        public List<CFFrqGroup> CFFrqGroup { get; set; }

        /// <summary>
        /// 배합론그룹
        /// </summary>
        public List<FwdTxnGroup> FwdTxnGroup { get; set; }

        /// <summary>
        /// 가격변동거래그룹
        /// </summary>
        public List<PdWtTxnGroup> PdWtTxnGroup { get; set; }

        /// <summary>
        /// 가격변동포트폴리오거래그룹
        /// </summary>
        public List<PdWtPrtflTxnGroup> PdWtPrtflTxnGroup { get; set; }
    }
}
