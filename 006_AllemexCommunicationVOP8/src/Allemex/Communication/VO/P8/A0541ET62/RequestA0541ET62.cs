/*
 * Request body for the A0541ET62 message, plus the PDGRP and LIMITGRP shapes its response uses.
 * The request carries customer, process, organization and operator IDs as strings. Each PDGRP
 * holds a process ID and name with a list of LIMITGRP entries.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541ET62
{
    public class RequestA0541ET62 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 고객ID
        /// </summary>
        public string CstID { get; set; }

        /// <summary>
        /// 프로세스ID
        /// </summary>
        public string PDID { get; set; }

        /// <summary>
        /// 소속기관
        /// </summary>
        public string EMPEIDLANDNM { get; set; }

        /// <summary>
        /// 수행조직
        /// </summary>
        public string EntpOprID { get; set; }
    }

    public class PDGRP
    {
        public PDGRP()
        {
            // The list starts out empty so callers can add entries straight away, but since it is
            // a public field it can still be set to null.
            this.LIMITGRP = new List<LIMITGRP>();
        }
        public string PDID { get; set; }

        public string PDNm { get; set; }

        public List<LIMITGRP> LIMITGRP;
    }

    public class LIMITGRP
    {
        public string OprRlID { get; set; }

        public string MnpltRlNm { get; set; }

        public string AprsUnitID { get; set; }

        public string ArgNval { get; set; }
    }
}
