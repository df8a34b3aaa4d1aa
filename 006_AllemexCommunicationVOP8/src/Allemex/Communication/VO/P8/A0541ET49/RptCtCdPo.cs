/*
 * Wraps one string, RptCtcd, as the element type of RequestA0541ET49.RptCtcdGrp; the value is not
 * checked and starts null.
 */
namespace Allemex.Communication.VO.P8.A0541ET49
{
    public class RptCtCdPo
    {

        #region FIELD
        private string rptCtcd;
        #endregion


        #region PROPERTIES
        public string RptCtcd
        {
            get
            {
                return rptCtcd;
            }
            set
            {
                rptCtcd = value;
            }
        }
        #endregion
    }
}
