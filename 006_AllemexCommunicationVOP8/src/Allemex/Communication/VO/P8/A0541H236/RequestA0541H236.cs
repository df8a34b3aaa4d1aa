using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541H236
{
    /// <summary>
    /// Request body that looks up orders by date and customer. EnqrDt is a plain string, so its
    /// format is not enforced here.
    /// </summary>
    public class RequestA0541H236 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 등록일자
        /// </summary>
        public string EnqrDt { get; set; }
        /// <summary>
        /// 고객ID
        /// </summary>
        public string CstID { get; set; }

        /// <summary>
        /// 고객명
        /// </summary>
        public string CstNm { get; set; }

        /// <summary>
        /// EMP사번
        /// </summary>
        public string EMPEIDLANDNM { get; set; }

        /// <summary>
        /// 삭제예정Z
        /// </summary>
        public string EMPENM { get; set; }

        /// <summary>
        /// 로그인사번
        /// </summary>
        public string PDID { get; set; }
    }
}
