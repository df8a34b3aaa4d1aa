/*
 * Holds one issuer institution ID as a plain string; nothing checks its value, so it may be null.
 */
namespace Allemex.Communication.VO.P8.A0541H038
{
    public class IssuInstVO
    {
        /// <summary>
        /// 发行人机构ID
        /// </summary>
        public string IssuInsID { get; set; }
    }
}
