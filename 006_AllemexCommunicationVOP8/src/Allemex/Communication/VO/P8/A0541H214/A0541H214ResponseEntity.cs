/*
 * Holds the A0541H214 response body: the shared ResponseMsgBodyEntity plus a list of OpntQotGRP
 * rows, each pairing a fund code with its fund name.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541H214
{
    public class ResponseA0541H214 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// Repeating group of funds; null until assigned.
        /// </summary>
        public List<OpntQotGRP> OpntQotGRP { get; set; }
    }

    public class OpntQotGRP
    {

        /// <summary>
        /// 基金代码
        /// </summary>
        public string FnMkTnOpntID { get; set; }
        /// <summary>
        /// 基金名称
        /// </summary> 
        public string FnMkTnOpntNm { get; set; }

    }
}
