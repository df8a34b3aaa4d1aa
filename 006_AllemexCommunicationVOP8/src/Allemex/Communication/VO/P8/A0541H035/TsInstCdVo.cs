/*
 * Wraps one asset-manager code from the customer record table as a list element.
 */
namespace Allemex.Communication.VO.P8.A0541H035
{
    public class TsInstCdVo
    {
        /// <summary>
        /// 운용사코드(고객기록테이블)
        /// </summary>
        public string TsInstCd { get; set; }
    }
}
