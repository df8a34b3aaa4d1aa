/*
 * Response message body that returns its dates as a list of DtGroup entries.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0551EA27
{
    /// <summary>
    /// ResponseA0551EA27.cs
    /// A05-51-EA27-日期电子化
    /// </summary>
    public class ResponseA0551EA27 : ResponseMsgBodyEntity
    {

        /// <summary>
        /// Like any auto-property, this list is null until it is assigned.
        /// </summary>
        public List<DtGroup> DtGroup { get; set; }

    }
}
