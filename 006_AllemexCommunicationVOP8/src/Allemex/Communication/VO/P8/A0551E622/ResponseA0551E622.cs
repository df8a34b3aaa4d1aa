/*
 * Defines the A0551E622 response body as one list, C024, of OutFwdExnList rows. The constructor
 * creates the list through the base, adds a blank row and registers C087 as its only member.
 */
using System;
using System.Collections.Generic;
using Allemex.Communication.Msg;


namespace Allemex.Communication.VO.P8.A0551E622
{
      public class ResponseA0551E622: ResponseMsgBodyEntity 
      {
            //C024
            private List<OutFwdExnList> _outFwdExnList;

        #region Getter And Setter
        /// <summary>
        /// OutFwdExnList
        /// </summary>
        public List<OutFwdExnList> outFwdExnList
        {
            get { return this._outFwdExnList; }
            set { this._outFwdExnList = value; }
        }
        #endregion
        public ResponseA0551E622() {
            // Unlike the request's C023 list, C024 gets no validator.
            this._outFwdExnList = base.CreateField(new OutFwdExnList(),"RSP_EBNKSVRES","C024","출력다통화상세내역","Y_N_N_0-30_0");
            this._outFwdExnList.Add(new OutFwdExnList());
            base.AddGroup("C024",new String[]{"C087"});
        }
      }
}
