/*
 * One reminder-type entry of two strings, used in the A0541ET94 request list and also, through a
 * using directive, in the A0541ET95 response.
 */
namespace Allemex.Communication.VO.P8.A0541ET94
{
    public class RmndrTpGrpVo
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
    }
}
