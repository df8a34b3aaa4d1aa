/*
 * Holds a single string, ExDat, as a plain get/set pair with no checks; RequestA0551PF15 carries a
 * list of these in FwdGroup, each entry supplying one ExDat string.
 */
namespace Allemex.Communication.VO.P8.A0551PF15
{
    /// <summary>
    /// ExDatInfo
    /// </summary>
    public class ExDatInfo
    {
        /// <summary>
        /// 환율고시일자
        /// </summary>
        private string exDat;

        /// <summary>
        /// 환율고시일자
        /// </summary>
        public string ExDat
        {
            get
            {
                return this.exDat;
            }

            set
            {
                this.exDat = value;
            }
        }
	}
}
