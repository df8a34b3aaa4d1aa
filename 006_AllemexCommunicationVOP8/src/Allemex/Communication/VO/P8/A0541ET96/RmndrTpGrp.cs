/*
 * Reminder-type entry for A0541ET96, also imported by the A0541ET97 response: two strings plus a
 * nested list of product entries, all behind plain get/set properties.
 */
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541ET96
{
    public class RmndrTpGrp
    {
        /// <summary>
        ///리마인더유형ID
        /// <summary>
        private string _RMNDR_TP_ID;
        public string RmndrTpID
        {
            get { return _RMNDR_TP_ID; }
            set { _RMNDR_TP_ID = value; }
        }

        /// <summary>
        ///메세지이메일구분
        /// <summary>
        private string _MSG_EMAIL_TP;
        public string MSGEMAILTP
        {
            get { return _MSG_EMAIL_TP; }
            set { _MSG_EMAIL_TP = value; }
        }

        /// <summary>
        ///상품ID그룹
        /// <summary>
        private List<PdIdGrp> _PD_ID_GRP;
        /// <summary>
        /// Null until assigned, so a caller building the tree must create the list before adding
        /// product entries to it.
        /// </summary>
        public List<PdIdGrp> PDIDGrp
        {
            get { return _PD_ID_GRP; }
            set { _PD_ID_GRP = value; }
        }
    }
}
