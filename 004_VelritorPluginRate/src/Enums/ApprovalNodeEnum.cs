/*
 * Approval workflow nodes as explicit codes: entry 1001, review 1002, authorization 1003.
 */
using System.ComponentModel;
using System.ComponentModel.Composition;

namespace Velritor.Plugin.Rate.Enums
{
    public enum ApprovalNodeEnum
    {
        [Description("录入")]
        Create = 1001,
        [Description("复核")]
        Review = 1002,
        [Description("授权")]
        Approval = 1003
    }
}
