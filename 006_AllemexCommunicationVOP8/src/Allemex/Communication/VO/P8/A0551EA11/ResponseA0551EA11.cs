/*
 * Response message body that derives from ResponseMsgBodyEntity and exposes five string properties
 * over private fields. RqsMsgIDNo and FxTnARID match by name the properties of the same names on
 * RequestA0551EA11; the other three appear only here. Nothing is filled in or checked by this
 * class.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551EA11
{
    public class ResponseA0551EA11 : ResponseMsgBodyEntity
    {
        #region RqsMsgIDNo

        private string rqsMsgIDNo;

        public string RqsMsgIDNo
        {
            get { return rqsMsgIDNo; }
            set { rqsMsgIDNo = value; }
        }

        #endregion


        #region FxTnARID

        private string fxTnARID;

        public string FxTnARID
        {
            get { return fxTnARID; }
            set { fxTnARID = value; }
        }

        #endregion


        #region RltvARID

        /// <summary>
        /// RltvARID, ShrctTnArID and FrCltFxTnCstDstlPrc have no matching property on the request
        /// type.
        /// </summary>
        private string rltvARID;

        public string RltvARID
        {
            get { return rltvARID; }
            set { rltvARID = value; }
        }

        #endregion


        #region ShrctTnArID

        private string shrctTnArID;

        public string ShrctTnArID
        {
            get { return shrctTnArID; }
            set { shrctTnArID = value; }
        }

        #endregion


        #region FrCltFxTnCstDstlPrc

        private string frCltFxTnCstDstlPrc;

        public string FrCltFxTnCstDstlPrc
        {
            get { return frCltFxTnCstDstlPrc; }
            set { frCltFxTnCstDstlPrc = value; }
        }

        #endregion


        #region Constructor

        /// <summary>
        /// Empty constructor; all five fields stay null until set.
        /// </summary>
        public ResponseA0551EA11()
        {
        }

        #endregion
    }
}
