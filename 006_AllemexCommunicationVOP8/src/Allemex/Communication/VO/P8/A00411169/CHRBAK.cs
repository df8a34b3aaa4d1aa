/*
 * Plain data holder carrying one string, TELTEVANInsID, with no logic.
 */
namespace Allemex.Communication.VO.P8.A00411169
{
    public class CHRBAK
    {
        /// <summary>
        /// 机构号
        /// </summary>
        public string TELTEVANInsID { get; set; }
    }
}
