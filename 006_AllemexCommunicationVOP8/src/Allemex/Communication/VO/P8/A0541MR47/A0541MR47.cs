using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541MR47
{
    ///<summary>
    ///VO-请求信息-交易码
    ///</summary>
    public class RequestA0541MR47 : RequestMsgBodyEntity
    {
        /// <summary>
        /// VO-请求信息-证件类型代码
        /// </summary>
        public string FnMktASPDCd { get; set; }
        /// <summary>
        /// VO-请求信息-证件类来源客户标识类型代码
        /// </summary>
        public string EntrstIttPartyCLCd { get; set; }
        /// <summary>
        /// VO-请求信息-渠道类型代码
        /// </summary>
        public string FnMktClntEndTxnModCd { get; set; }
        /// <summary>
        /// VO-请求信息-证件防伪识别标志
        /// </summary>
        public string PDAncInd { get; set; }
        /// <summary>
        /// VO-请求信息-证件号码
        /// </summary>
        public string CntprID { get; set; }
        /// <summary>
        /// VO-请求信息-客户号
        /// </summary>
        public string CstID { get; set; }
        /// <summary>
        /// VO-请求信息-机构所在地区代码
        /// </summary>
        public string OrgInstRgonCd { get; set; }
    }

    ///<summary>
    ///VO-响应信息-交易码
    ///</summary>
    public class ResponseA0541MR47 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// VO-响应信息-个人外部号
        /// </summary>
        public List<PDNMPO> PDNMPO { get; set; }
    }




}
