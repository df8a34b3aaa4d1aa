/*
 * A0541ETA1 request body holding three strings and a list of CtrGrpVo entries, each behind a plain
 * get/set property with no validation.
 */
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541ETA1
{
    public class RequestA0541ETA1 : Msg.RequestMsgBodyEntity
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
        ///고객ID
        /// <summary>
        private string _CST_ID;
        public string CstID
        {
            get { return _CST_ID; }
            set { _CST_ID = value; }
        }

        /// <summary>
        ///제어그룹
        /// <summary>
        private List<CtrGrpVo> _CTR_GRP;
        /// <summary>
        /// Null until assigned; the setter keeps the given list reference rather than copying it.
        /// </summary>
        public List<CtrGrpVo> CtrGrp
        {
            get { return _CTR_GRP; }
            set { _CTR_GRP = value; }
        }

        /// <summary>
        ///업무시작일시
        /// <summary>
        private string _BSNS_ST_TM;
        /// <summary>
        /// Kept as a raw string: nothing here parses it or compares it with the end value below, so
        /// any format or order passes through as given.
        /// </summary>
        public string BsnsStTm
        {
            get { return _BSNS_ST_TM; }
            set { _BSNS_ST_TM = value; }
        }

        /// <summary>
        ///업무종료일시
        /// <summary>
        private string _BSNS_ED_TM;
        public string BsnsEdTm
        {
            get { return _BSNS_ED_TM; }
            set { _BSNS_ED_TM = value; }
        }
    }
}
