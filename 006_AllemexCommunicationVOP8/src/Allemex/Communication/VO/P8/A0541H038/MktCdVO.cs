/*
 * Holds one market category code as a plain string; nothing checks its value, so it may be null.
 */
namespace Allemex.Communication.VO.P8.A0541H038
{
    public class MktCdVO
    {
        /// <summary>
        /// 市场类别编码
        /// </summary>
        public string MktCd { get; set; }
    }
}
