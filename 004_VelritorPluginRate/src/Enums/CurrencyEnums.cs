/*
 * These are the same twelve ISO 4217 numeric codes as CurrencyEnum, but with ISO alphabetic member
 * names and USD listed first. Declaration order does not change any value.
 */
using System.ComponentModel;

namespace Velritor.Plugin.Rate.Enums
{
    public enum CurrencyEnums
    {
        [Description("美元")]
        USD = 840,

        [Description("澳大利亚元")]
        AUD = 36,

        [Description("英镑")]
        GBP = 826,

        [Description("欧元")]
        EUR = 978,

        [Description("加拿大元")]
        CAD = 124,

        [Description("人民币元")]
        CNY = 156,

        [Description("香港元")]
        HKD = 344,

        [Description("日元")]
        JPY = 392,

        [Description("韩元")]
        KRW = 410,

        /// <summary>
        /// RUB here carries the value that SUR has in CurrencyEnum.
        /// </summary>
        [Description("俄罗斯卢布")]
        RUB = 643,

        [Description("新加坡元")]
        SGD = 702,

        [Description("瑞士法郎")]
        CHF = 756
    }
}
