/*
 * Carries two string values, FxTnARID and CstID, as a request body derived from
 * RequestMsgBodyEntity; each property reads and writes its backing field with no checks.
 */
using Allemex.Communication.Msg;
using System;

namespace Allemex.Communication.VO.P8.A0551EA04
{
    public class RequestA0551EA04 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 전신환코드
        /// </summary>
        private String fxTnARID;
        public String FxTnARID
        {
            get { return fxTnARID; }
            set { fxTnARID = value; }
        }

        /// <summary>
        /// CstID
        /// </summary>
        private String cstID;
        public String CstID
        {
            get { return cstID; }
            set { cstID = value; }
        }

    }

}
