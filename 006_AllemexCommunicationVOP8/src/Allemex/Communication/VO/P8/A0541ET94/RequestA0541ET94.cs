/*
 * A0541ET94 request body holding two strings and a list of reminder-type entries, each behind a
 * plain get/set property with no validation.
 */
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541ET94
{
    public class RequestA0541ET94 : Msg.RequestMsgBodyEntity
    {        
        /// <summary>
        ///담당자사번(랜자사번)
        /// <summary>
        private string _EMP_EID_LAN_NM;
        public string EMPEIDLANDNM
        {
            get { return _EMP_EID_LAN_NM; }
            set { _EMP_EID_LAN_NM = value; }
        }

        /// <summary>
        ///상품ID
        /// <summary>
        private string _PD_ID;
        public string PDID
        {
            get { return _PD_ID; }
            set { _PD_ID = value; }
        }

        /// <summary>
        ///리마인더유형그룹
        /// <summary>
        private List<RmndrTpGrpVo> _RMNDR_TP_GRP;
        /// <summary>
        /// Null until assigned; the setter stores the given list reference, so later changes made
        /// by the caller show up here.
        /// </summary>
        public List<RmndrTpGrpVo> RmndrTpGrp
        {
            get { return _RMNDR_TP_GRP; }
            set { _RMNDR_TP_GRP = value; }
        }
    }
}
