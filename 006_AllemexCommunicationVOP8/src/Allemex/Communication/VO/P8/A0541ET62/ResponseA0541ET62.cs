/*
 * Response body for A0541ET62: operator ID, name, contact fields and a PDGRP list, which the
 * constructor starts empty so groups can be appended directly.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541ET62
{
    public class ResponseA0541ET62 : ResponseMsgBodyEntity
    {

        public ResponseA0541ET62()
        {
            this.PDGRP = new List<PDGRP>();
        }
        public string Entp_Opr_ID { get; set; }

        public string Entp_Opr_Nm { get; set; }

        public string EMPE_ID_LAND_NM { get; set; }

        public string Move_TelNo { get; set; }

        public List<PDGRP> PDGRP;
    }
}
