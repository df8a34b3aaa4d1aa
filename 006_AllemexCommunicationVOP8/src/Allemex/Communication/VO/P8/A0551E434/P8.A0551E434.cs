using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551E434
{
    /// <summary>
    ///     요청메시지 바디를 표현한다.
    /// </summary>
    public class RequestA0551E434 : RequestMsgBodyEntity
    {
        /// <summary>
        ///     출하세션약정ID
        /// </summary>
        public string ShrctTnArID { get; set; }

        /// <summary>
        ///     고객약정ID
        /// </summary>
        public string FnMkTnARID { get; set; }

        /// <summary>
        ///     고객환약정종료가(마감가)
        /// </summary>
        public string FrCltFxTnCstNrEndPrc { get; set; }

        /// <summary>
        ///     고객환약정스왑포인트가
        /// </summary>
        public string FrCltFxTnCstSwpPtNum { get; set; }

        /// <summary>
        ///     고객환약정결제가(기준가)
        /// </summary>
        public string FrCltFxTnCstDstlPrc { get; set; }

        /// <summary>
        ///     비용포인트차이
        /// </summary>
        public string CostFltPntDif { get; set; }

        /// <summary>
        ///     영업점 거래ID
        /// </summary>
        public string BrAhnTrID { get; set; }
    }

    /// <summary>
    ///     응답메시지 바디를 표현한다.
    /// </summary>
    public class ResponseA0551E434 : ResponseMsgBodyEntity
    {
        /// <summary>
        ///     Process Status
        /// </summary>
        public string PROCSTATUS { get; set; }
    }
}
