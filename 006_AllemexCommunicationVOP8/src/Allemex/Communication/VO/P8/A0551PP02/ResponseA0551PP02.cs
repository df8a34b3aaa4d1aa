/*
 * Response message body for the market status query, holding a list of FrCltFnMktCnd entries that
 * stays null until assigned.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0551PP02
{
    /// <summary>
    /// ResponseA0551PP02.cs
    /// 市场状态查询
    /// </summary>
    public class ResponseA0551PP02 : ResponseMsgBodyEntity
    {

        public List<FrCltFnMktCnd> frCltFnMktCnd { get; set; }

    }
}
