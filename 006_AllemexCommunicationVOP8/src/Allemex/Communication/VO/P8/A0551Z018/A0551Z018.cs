using System.Collections.Generic;
using Allemex.Communication.Msg;
using Allemex.Core.Extension;
using Allemex.Communication;

namespace Allemex.Communication.VO.P8.A0551Z018
{
    /// <summary>
    /// strIntrnSvcID  "A0551Z018";
    /// strMethodCode  "002";
    /// strOprPgUIID    "P8fcAnalysisAnalyType";
    /// </summary>
    public class RequestA0551Z018 : RequestMsgBodyEntity
    {

        /// <summary>
        /// P8fcAnalysisAnalyType 请求Body-币对
        /// </summary>
        public string CcyPairEngShtNm { get; set; }
    }

    /// <summary>
    /// P8fcAnalysisAnalyType -返回Body
    /// </summary>
    public class ResponseA0551Z018 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// Has no initializer; this stays null when the response omits the group, so check it
        /// before iterating.
        /// </summary>
        public List<PrcTrndDsc> PrcTrndDscGroup { get; set; }

    }

    public class PrcTrndDsc 
    {
        /// <summary>
        /// 请求参数。币对
        /// </summary>
        public string CcyPairEngShtNm { get; set; }

        /// <summary>
        /// 请求参数。近3个月交易的起始日期
        /// </summary>
        public string TxnSrtDt { get; set; }

        /// <summary>
        /// 业务方向
        /// 0: 买入  1: 卖出
        /// </summary>
        public string BsnDsc { get; set; }
    }

}
