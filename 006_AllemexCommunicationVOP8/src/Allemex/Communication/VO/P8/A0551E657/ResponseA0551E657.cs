/*
 * Defines the response body for A0551E657 as one string field, C020, which the base creates with a
 * 1-1_Char descriptor. There is no list or group here, unlike in ResponseA0551E622.
 */
using System;
using Allemex.Communication.Msg;


namespace Allemex.Communication.VO.P8.A0551E657
{
      public class ResponseA0551E657: ResponseMsgBodyEntity 
      {
            //C020
            private String _verfRslt;

        #region Getter And Setter
        /// <summary>
        /// VerfRslt
        /// </summary>
        public String VerfRslt
        {
            get { return this._verfRslt; }
            set { this._verfRslt = value; }
        }
        #endregion
        public ResponseA0551E657() {
            this._verfRslt = base.CreateField("C020","검증결과","","Y_N_N_1-1_Char");
        }
      }
}
