/*
 * Request message body that derives from RequestMsgBodyEntity and adds seven string properties
 * over private fields. Its first two property names also appear on ResponseA0551EA11. The class
 * holds values only: no checks, defaults or conversions.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551EA11
{
    public class RequestA0551EA11 : RequestMsgBodyEntity
    {
        #region RqsMsgIDNo

        /// <summary>
        /// Sits inside the RqsMsgIDNo region but is the class constructor; it sets nothing, so all
        /// seven fields start null.
        /// </summary>
        public RequestA0551EA11()
        {
        }

        private string rqsMsgIDNo;

        public string RqsMsgIDNo
        {
            get { return rqsMsgIDNo; }
            // Like every setter in this class, stores the value unchanged, null or empty included.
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


        #region TxnTrID

        private string txnTrID;

        public string TxnTrID
        {
            get { return txnTrID; }
            set { txnTrID = value; }
        }

        #endregion


        #region AplyEmpeNm

        private string aplyEmpeNm;

        public string AplyEmpeNm
        {
            get { return aplyEmpeNm; }
            set { aplyEmpeNm = value; }
        }

        #endregion


        #region NxtStepPcsgStffNm

        private string nxtStepPcsgStffNm;

        public string NxtStepPcsgStffNm
        {
            get { return nxtStepPcsgStffNm; }
            set { nxtStepPcsgStffNm = value; }
        }

        #endregion


        #region WrkOrdrNextPcsgPsnID

        private string wrkOrdrNextPcsgPsnID;

        public string WrkOrdrNextPcsgPsnID
        {
            get { return wrkOrdrNextPcsgPsnID; }
            set { wrkOrdrNextPcsgPsnID = value; }
        }

        #endregion


        #region EMPEIDLANDNM

        /// <summary>
        /// The field is in mixed case but its property is EMPEIDLANDNM in upper case, so anything
        /// that reads or writes by property name must use the upper-case spelling.
        /// </summary>
        private string empeIdLandNm;

        public string EMPEIDLANDNM
        {
            get { return empeIdLandNm; }
            set { empeIdLandNm = value; }
        }

        #endregion
    }
}
