/*
 * Request body with three string values that derives from RequestMsgBodyEntity, so it can stand
 * wherever that base type is expected.
 */
namespace Allemex.Communication.VO.P8.A0551E223
{
    #region Step 3 : Request msg setting

    public class RequestA0551E223 : Allemex.Communication.Msg.RequestMsgBodyEntity
    {
        /// <summary>
        /// This is a separate field from ElementGroup.FxTnARID; nothing here copies one into the
        /// other.
        /// </summary>
        private string fxTnARID;
        public string FxTnARID
        {
            get { return this.fxTnARID; }
            set { this.fxTnARID = value; }
        }

		private string rcrdIdr;
        public string RcrdIdr
        {
            get { return this.rcrdIdr; }
            set { this.rcrdIdr = value; }
        }

		private string hqInPrcExecCnt;
        public string HQInPrcExecCnt
        {
            get { return this.hqInPrcExecCnt; }
            set { this.hqInPrcExecCnt = value; }
        }

		public RequestA0551E223()
		{
		}
	}

	#endregion
}
