/*
 * Client trade mode codes: inquiry-based trading 1, limit order 2.
 */
using System.ComponentModel;

namespace Velritor.Plugin.Rate.Enums
{
    public enum FnMktClntEndTxnModCdEnum
    {
        [Description("询价交易")]
        Inquiry = 1,

        [Description("限价委托")]
        Limit = 2
    }
}
