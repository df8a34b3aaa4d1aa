/*
 * Carries the reply to an A0551C424 request as one list of TXNINSNGRP rows; the list starts null,
 * and the setter keeps the caller's reference without copying it.
 */
namespace Allemex.Communication.VO.P8.A0551C424
{
    using Msg;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// 画面ID:A0551C424
    /// </summary>
    public class ResponseA0551C424 : ResponseMsgBodyEntity
    {
        
        private List<TXNINSNGRP> txninsnGRPField;
        
        public List<TXNINSNGRP> TxninsnGRP
        {
            get
            {
                return this.txninsnGRPField;
            }
            set
            {
                this.txninsnGRPField = value;
            }
        }
    }
}
