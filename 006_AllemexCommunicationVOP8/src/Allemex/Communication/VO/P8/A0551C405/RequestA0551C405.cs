/*
 * Request body for A0551C405 with two public string fields and a list of Vogrp entries, each
 * carrying one BulkCmdtyTxnInsnID.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551C405
{
    public class RequestA0551C405 : RequestMsgBodyEntity
    {
        public string LCSCd;

        public string MnpltTpCd;

        /// <summary>
        /// Nothing creates this list, so it stays null until assigned.
        /// </summary>
        public List<Vogrp> TninsGRP
        {
            get;
            set;
        }
    }

    public class Vogrp
    { 
        public string BulkCmdtyTxnInsnID
        {
            get;
            set;
        }
    }
}
