/*
 * One element of the A0541ET92 request's list: a single string held behind a plain get/set
 * property.
 */
namespace Allemex.Communication.VO.P8.A0541ET92
{
    public class MsgInfoGrpVO
    {
        /// <summary>
        ///메시지ID
        /// <summary>
        private string _MSG_ID;
        public string MsgID
        {
            get { return _MSG_ID; }
            set { _MSG_ID = value; }
        }
    }
}
