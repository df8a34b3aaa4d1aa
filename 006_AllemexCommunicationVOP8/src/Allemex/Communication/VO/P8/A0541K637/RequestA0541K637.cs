/*
 * Request body for A0541K637, extending RequestMsgBodyEntity and holding thirteen string values.
 * Each private field is read and written only through its matching property. Each property stores
 * whatever it is given, null or empty included, without trimming, checking length or validating
 * format. An unset value therefore stays null. No field is derived from another, so the order in
 * which properties are set does not matter.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541K637
{

    public class RequestA0541K637:RequestMsgBodyEntity
    {
        private string brEntrstAprvFormID;

        private string cstID;

        private string cstNm;

        /// <summary>
        /// nextAprvPsnID and nxtStepPcsgPsnPID are separate fields, and setting one leaves the
        /// other unchanged.
        /// </summary>
        private string nextAprvPsnID;

        private string nextAprvPsnNm;

        private string nxtStepPcsgPsnPID;


        private string nxtStepPcsgPsnPstNm;

        private string aprvPsnID;

        private string aprvPsnNm;

        /// <summary>
        /// curAprvPsnPID is kept apart from aprvPsnID, and nothing in this class copies one into
        /// the other.
        /// </summary>
        private string curAprvPsnPID;

        private string curAprvPsnPstNm;

        private string fnMktMgTpCd;

        private string chkOpin;


        /// <summary>
        /// RequestA0541K636 and RequestA0541K638 also have a property with this name, but each
        /// class keeps its own field and nothing ties the three together.
        /// </summary>
        public string BrEntrstAprvFormID
        {
            get { return brEntrstAprvFormID; }
            set { this.brEntrstAprvFormID = value; }
        }
        public string CstID
        {
            get { return cstID; }
            set { this.cstID = value; }
        }
        public string CstNm
        {
            get { return cstNm; }
            set { this.cstNm = value; }
        }
        public string NextAprvPsnID
        {
            get { return nextAprvPsnID; }
            set { this.nextAprvPsnID = value; }
        }
        public string NextAprvPsnNm
        {
            get { return nextAprvPsnNm; }
            set { this.nextAprvPsnNm = value; }
        }
        public string NxtStepPcsgPsnPID
        {
            get { return nxtStepPcsgPsnPID; }
            set { this.nxtStepPcsgPsnPID = value; }
        }
        public string NxtStepPcsgPsnPstNm
        {
            get { return nxtStepPcsgPsnPstNm; }
            set { this.nxtStepPcsgPsnPstNm = value; }
        }
        public string AprvPsnID
        {
            get { return aprvPsnID; }
            set { this.aprvPsnID = value; }
        }
        public string AprvPsnNm
        {
            get { return aprvPsnNm; }
            set { this.aprvPsnNm = value; }
        }
        public string CurAprvPsnPID
        {
            get { return curAprvPsnPID; }
            set { this.curAprvPsnPID = value; }
        }
        public string CurAprvPsnPstNm
        {
            get { return curAprvPsnPstNm; }
            set { this.curAprvPsnPstNm = value; }
        }
        public string FnMktMgTpCd
        {
            get { return fnMktMgTpCd; }
            set { this.fnMktMgTpCd = value; }
        }
        public string ChkOpin
        {
            get { return chkOpin; }
            set { this.chkOpin = value; }
        }

    }
}
