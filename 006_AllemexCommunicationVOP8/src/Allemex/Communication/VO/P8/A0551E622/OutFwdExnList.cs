/*
 * Holds one row of the C024 output group in ResponseA0551E622. Its single string field carries
 * code C087 and stays null until it is set.
 */
using System;
using Allemex.Communication.Msg;


namespace Allemex.Communication.VO.P8.A0551E622
{
      public class OutFwdExnList 
      {
            //C087
            private String _frCltFxTnAplyID;

            public OutFwdExnList() {}

        #region Getter And Setter
        /// <summary>
        /// FrCltFxTnAplyID
        /// </summary>
        public String FrCltFxTnAplyID
        {
            get { return this._frCltFxTnAplyID; }
            set { this._frCltFxTnAplyID = value; }
        }
        #endregion
      }
}
