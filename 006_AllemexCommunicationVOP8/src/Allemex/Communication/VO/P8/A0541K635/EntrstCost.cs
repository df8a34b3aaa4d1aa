/*
 * Holds one cost entry for the A0541K635 message as five string properties, with no parsing or
 * checks on amounts or codes.
 */
using System;

namespace Allemex.Communication.VO.P8.A0541K635
{
    public class EntrstCost
    {
        public String CostCcyCd
        { get; set; }
        public String EpnsAmt
        { get; set; }
        public String PyDayDlayDys
        { get; set; }
        public String CostDrcCd
        { get; set; }
        public String CostTpCd
        { get; set; }

    }
}
