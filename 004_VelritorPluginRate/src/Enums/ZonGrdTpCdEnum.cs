/*
 * Swap leg side codes: receiving leg 3, paying leg 4.
 */
using System.ComponentModel;

namespace Velritor.Plugin.Rate.Enums
{
    public enum ZonGrdTpCdEnum
    {
        [Description("接收端")]
        Receive = 3,

        [Description("支付端")]
        Pay = 4
    }
}
