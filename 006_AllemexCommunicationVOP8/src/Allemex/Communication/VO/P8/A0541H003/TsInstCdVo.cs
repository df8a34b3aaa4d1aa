/*
 * Wraps one string code, TsInstCd, in a simple settable value object.
 */
namespace Allemex.Communication.VO.P8.A0541H003
{
    public class TsInstCdVo
    {
        public string TsInstCd { get; set; }
    }
}
