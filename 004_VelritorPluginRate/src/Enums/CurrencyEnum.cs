/*
 * Numeric currency codes matching ISO 4217, such as USD = 840 and RMB = 156, with Chinese display
 * names in Description.
 */
using System.ComponentModel;

namespace Velritor.Plugin.Rate.Enums
{
    public enum CurrencyEnum
    {
        [Description("澳大利亚元")]
        AUD = 36,

        [Description("英镑")]
        GBP = 826,

        [Description("美元")]
        USD = 840,

        /// <summary>
        /// EURO, RMB and SUR share values with EUR, CNY and RUB in CurrencyEnums, so a cast by
        /// value maps between them.
        /// </summary>
        [Description("欧元")]
        EURO = 978,

        [Description("加拿大元")]
        CAD = 124,

        [Description("人民币元")]
        RMB = 156,

        [Description("香港元")]
        HKD = 344,

        [Description("日元")]
        JPY = 392,

        [Description("韩元")]
        KRW = 410,

        [Description("俄罗斯卢布")]
        SUR = 643,

        [Description("新加坡元")]
        SGD = 702,

        [Description("瑞士法郎")]
        CHF = 756
    }
}
