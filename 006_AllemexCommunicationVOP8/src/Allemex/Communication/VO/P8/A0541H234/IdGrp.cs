/*
 * Plain holder of two independent string auto-properties with no logic; the combined field is not
 * derived from the other.
 */
namespace Allemex.Communication.VO.P8.A0541H234
{
    public class IdGrp
    {
        /// <summary>
        /// 사원이름
        /// </summary>
        public string EMPENM
        {
            get;
            set;
        }
        /// <summary>
        /// 사원ID및성명
        /// </summary>
        public string EMPEIDLANDNM
        {
            get;
            set;
        }
    }
}
