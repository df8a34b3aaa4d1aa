/*
 * Request body with three strings and a list of CrtPsnInfo, a type taken from the A0541ET09
 * namespace.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541ET09;

namespace Allemex.Communication.VO.P8.A0541ET52
{
    public class RequestA0541ET52:RequestMsgBodyEntity
    {

        public string TrdrId { get; set; }

        /// <summary>
        /// No initializer, so this list stays null until it is assigned.
        /// </summary>
        public List<CrtPsnInfo> CrtPsnInf { get; set; }

        public string EntpOprStcd { get; set; }

        public string EMPEIDLANDNM { get; set; }
    }
}
