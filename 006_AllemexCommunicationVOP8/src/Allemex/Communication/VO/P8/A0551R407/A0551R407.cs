using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551R407
{
    /// <summary>
    /// This request changes the quote confirmation status of one tracked order, identified by ID.
    /// </summary>
    public class RequestA0551R407 : RequestMsgBodyEntity {
        /// <summary>
        /// 工作流延续人ID
        /// </summary>
        public string WFEXTRPID { get; set; }

        /// <summary>
        /// 工作流延续人姓名
        /// </summary>
        public string WFEXTRPSTNM { get; set; }

        /// <summary>
        /// 复核人ID.
        /// </summary>
        public string RvwPsnID { get; set; }

        /// <summary>
        /// 复核人姓名
        /// </summary>
        public string RvwPsnNm { get; set; }
        /// <summary>
        /// 柜台市盘外部客户报价确认状态代码 字典表：453（InfFnMktClntQtnCnfrmSt）
        /// </summary>
        public string FnMktClntQtnCnfrmStCd { get; set; }

        /// <summary>
        /// 操作唯一ID （取查询交易追踪 返回属性ID。
        /// </summary>
        public string ID { get; set; }
    }

    /// <summary>
    /// There are no body fields; success or failure is carried only by the base response.
    /// </summary>
    public class ResponseA0551R407 : ResponseMsgBodyEntity { }

}
