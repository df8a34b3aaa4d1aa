/*
 * Request body extending RequestMsgBodyEntity with three string values, each kept in a private
 * field that is read and written only through its property, so each value is null until a caller
 * assigns it.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541K636
{
    public class RequestA0541K636:RequestMsgBodyEntity
    {
        private string brEntrstAprvFormID;

        private string entrstIttPartyCLCd;

        private string hBBnkTxnInd;


        public string BrEntrstAprvFormID
        {
            get { return brEntrstAprvFormID; }
            set { this.brEntrstAprvFormID = value; }
        }
        public string EntrstIttPartyCLCd
        {
            get { return entrstIttPartyCLCd; }
            set { this.entrstIttPartyCLCd = value; }
        }
        public string HBBnkTxnInd
        {
            get { return hBBnkTxnInd; }
            set { this.hBBnkTxnInd = value; }
        }
    }
}
