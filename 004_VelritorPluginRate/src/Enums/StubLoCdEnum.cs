/*
 * Stub location codes: at the beginning 1, or at the end 2.
 */
using System.ComponentModel;

namespace Velritor.Plugin.Rate.Enums
{
    public enum StubLoCdEnum
    {
        [Description("开始")]
        Begin = 1,

        [Description("结束")]
        End = 2

    }
}
