
/*
 * Wraps a single classification code string, TsInstCd.
 */
namespace Allemex.Communication.VO.P8.A0541H090
{
    public class TsInstCdVo
    {
        //분류코드
        public string TsInstCd { get; set; }
    }
}
