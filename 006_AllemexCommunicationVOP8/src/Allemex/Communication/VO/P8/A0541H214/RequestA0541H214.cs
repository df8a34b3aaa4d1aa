using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541H214

{
    /// <summary>
    /// Request body for the fund name lookup. Every field is a string and none is checked here, so
    /// an unset property stays null and any required-field rules sit with the message layer.
    /// </summary>
    public class RequestA0541H214 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 客户号
        /// </summary>
        public string CstID { get; set; }
        /// <summary>
        /// 基金名称
        /// </summary>
        public string FnMkTnOpntNm { get; set; }
        /// <summary>
        /// 客户名称
        /// </summary>
        public string CstNm { get; set; }
        /// <summary>
        /// 营业部ID-理财师姓名
        /// </summary>
        public string EMPEIDLANDNM { get; set; }
        /// <summary>
        /// 理财师姓名
        /// </summary>
        public string EMPENM { get; set; }
        /// <summary>
        /// 产品代码
        /// </summary>
        public string PDID { get; set; }
    }
}
