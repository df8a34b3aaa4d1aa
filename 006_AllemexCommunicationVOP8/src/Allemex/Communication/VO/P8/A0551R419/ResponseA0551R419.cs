using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551R419
{
    /// <summary>
    /// 运行监控与服务业务请求/应答消息体

    /// </summary>
    public class ResponseA0551R419 : ResponseMsgBodyEntity
    {

        /// <summary>
        /// 发送消息应答指示
        /// </summary>
        public string SndMsgRpInd { get; set; }
        /// <summary>
        /// 业务自增序号
        /// </summary>
        public string OprRlID { get; set; }

        /// <summary>
        /// A public field rather than a property; Newtonsoft.Json still reads and writes it. It has
        /// no initializer, so it stays null when the reply carries no list, and callers should
        /// check it before iterating.
        /// </summary>
        public List<OprItem> OprList;
    }

    /// <summary>
    /// One authorized operation in the reply list. Every value, including the validity duration in
    /// ArgNval, is a string, so any numeric use must be parsed by the caller.
    /// </summary>
    public class OprItem
    {
        /// <summary>
        /// 职员操作授权业务单号
        /// </summary>
        public string EntpOprID { get; set; }
        /// <summary>
        /// 职员操作类型名称
        /// </summary>
        public string EntpOprNm { get; set; }
        /// <summary>
        /// 职员编号及逻辑名称
        /// </summary>
        public string EMPEIDLANDNM { get; set; }
        /// <summary>
        /// 手机号码
        /// </summary>
        public string MoveTelNo { get; set; }
        /// <summary>
        /// 时点授权单位代号
        /// </summary>
        public string AprsUnitID { get; set; }
        /// <summary>
        /// 授权有效时长
        /// </summary>
        public string ArgNval { get; set; }
    }
}
