/*
 * Response body for request A0541C009, carrying bond information as a list of BondInfoGroupVo
 * records.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541C009;

namespace Allemex.Communication.VO.P8.A0541C009
{
    /// <summary>
    /// BONDINFOGROUP stays null until assigned, since it has no initializer.
    /// </summary>
    public class ResponseA0541C009 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// 채권목표등록정보그룹
        /// </summary>
        public List<BondInfoGroupVo> BONDINFOGROUP { get; set; }
    }
}
