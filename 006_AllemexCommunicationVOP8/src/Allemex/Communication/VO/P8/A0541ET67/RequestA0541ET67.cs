using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541ET67
{
    /// <summary>
    /// Operator entry nested under a process; carries the operator's contact details and its own
    /// list of permission limits.
    /// </summary>
    public class OprGrpVO
    {
        /// <summary>
        /// 이력일자
        /// </summary>
        public string StmAhnId { get; set; }
        /// <summary>
        /// 통행자원
        /// </summary>
        public string EntpOprId { get; set; }
        /// <summary>
        /// 통행권명
        /// </summary>
        public string EntpOprNm { get; set; }
        /// <summary>
        /// 담당자명
        /// </summary>
        public string EmpeIdLandNm { get; set; }
        /// <summary>
        /// 전화번호
        /// </summary>
        public string MoveTelNo { get; set; }
        /// <summary>
        /// 제한자원
        /// </summary>
        public List<LimitGrpVO> LimitGrp { get; set; }
    }

    /// <summary>
    /// One process in the reply, with the operators allowed to act on it; OprList is not
    /// initialised here, so it stays null until assigned or filled by deserialization.
    /// </summary>
    public class ProcessPdGrpVO
    {
        /// <summary>
        /// 프로세스ID
        /// </summary>
        public string PdId { get; set; }
        /// <summary>
        /// 프로세스명
        /// </summary>
        public string PdNm { get; set; }
        /// <summary>
        /// 통행권
        /// </summary>
        public List<OprGrpVO> OprList { get; set; }
    }

    /// <summary>
    /// Lookup request; the process and staff fields narrow the search for the given customer.
    /// </summary>
    public class RequestA0541ET67 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 고객ID
        /// </summary>
        public string CstId { get; set; }

        /// <summary>
        /// 프로세스ID
        /// </summary>
        public string PdId { get; set; }

        /// <summary>
        /// 직원ID
        /// </summary>
        public string EmpeIdLandNm { get; set; }
    }

    /// <summary>
    /// PdGrp is null unless set or present in the reply.
    /// </summary>
    public class ResponseA0541ET67 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// 프로세스그룹
        /// </summary>
        public List<ProcessPdGrpVO> PdGrp { get; set; }
    }
}
