/*
 * Plain holder for one string value, with no message base class.
 */
namespace Allemex.Communication.VO.P8
{
    public class LandNmVo
    {
        /// <summary>
        /// EMPEIDLANDNM
        /// </summary>
        public string EMPEIDLANDNM { get; set; }
    }
}
