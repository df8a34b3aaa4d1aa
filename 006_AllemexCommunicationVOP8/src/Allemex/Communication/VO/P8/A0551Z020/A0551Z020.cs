/*
 * Defines the A0551Z020 message bodies. The request sends CstID, EmpeIdLandNm and EntpOprID with a
 * list of CustPriceReminderInfo entries from the A0551Z025 namespace. The response carries a
 * single PROC_STATUS string.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;
using Allemex.Core.Extension;
using Allemex.Communication;
using Allemex.Communication.VO.P8.A0551Z025;

namespace Allemex.Communication.VO.P8.A0551Z020
{
    /// <summary>
    /// strIntrnSvcID  "A0551Z020";
    /// strMethodCode  "002";
    /// strOprPgUIID    "P8eAddTranPriceRmdPupup";
    /// </summary>
    public class RequestA0551Z020 : RequestMsgBodyEntity
    {
        public string CstID { get; set; } = "";
        public string EmpeIdLandNm { get; set; } = "";
        public string EntpOprID { get; set; } = "";

        /// <summary>
        /// Initialized to a new list, so callers can add entries without creating it first.
        /// </summary>
        public List<CustPriceReminderInfo> TransactionlistGroup { get; set; } = new List<CustPriceReminderInfo>();
    }

    public class ResponseA0551Z020 : ResponseMsgBodyEntity
    {
        public string PROC_STATUS { get; set; }
    }
}
