/*
 * Holds one institution display type code as a plain string; nothing checks its value, so it may
 * be null.
 */
namespace Allemex.Communication.VO.P8.A0541H038
{
    public class DstrShowTpVO
    {
        /// <summary>
        /// 机构展示类型编码
        /// </summary>
        public string DstrShowTpCd { get; set; }
    }
}
