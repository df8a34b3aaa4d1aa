/*
 * Response body whose only content is the balance account group, a list of BalAccInfGrpVO rows.
 */
using Allemex.Communication.VO.P8.A0541ET70;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Allemex.Communication.VO.P8.A0541ET70
{
    /// <summary>
    /// BalAccInfGrp has no initializer, so it stays null until assigned or filled by
    /// deserialization.
    /// </summary>
    public class ResponseA0541ET70 : Allemex.Communication.Msg.ResponseMsgBodyEntity
    {
        /// <summary>
        /// 잔액계좌그룹 응답배열
        /// </summary>
        public List<BalAccInfGrpVO> BalAccInfGrp { get; set; }
    }
}
