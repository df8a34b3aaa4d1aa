/*
 * Value object with one string, SrcEntId, the same property name that EntGrp carries;
 * RequestP1030C005 holds a list of these.
 */
using Allemex.Communication.Msg;
using Newtonsoft.Json.Linq;

namespace Allemex.Communication.VO.P1.P1030C005
{
    public class EntIdGrp
    {
        #region Field
        private string srcEntId;

        #endregion

        #region Property

        public string SrcEntId
        {
            get { return this.srcEntId; }
            set { this.srcEntId = value; }
        }

        #endregion

    }
}
