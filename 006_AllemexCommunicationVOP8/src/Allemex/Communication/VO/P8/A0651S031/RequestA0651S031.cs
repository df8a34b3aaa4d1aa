/*
 * A request body type that adds three string properties to RequestMsgBodyEntity; each getter
 * returns exactly what its setter last stored, and a property left unset reads as null.
 */
namespace Allemex.Communication.VO.P8.A0651S031
{
    using Allemex.Communication.Msg;

    /// <summary>
    /// No constructor is declared, so callers create it empty and fill in the properties they need,
    /// in any order.
    /// </summary>
    public class RequestA0651S031 : RequestMsgBodyEntity
    {
        private string scdyTELTEVANInsID;
        private string telteVanInsInrHierStcTpCd;
        private string enqrCnd;

        public string ScdyTELTEVANInsID
        {
            get
            {
                return this.scdyTELTEVANInsID;
            }
            set
            {
                this.scdyTELTEVANInsID = value;
            }
        }

        public string TELTEVANInsInrHierStcTpCd
        {
            get
            {
                return this.telteVanInsInrHierStcTpCd;
            }
            set
            {
                this.telteVanInsInrHierStcTpCd = value;
            }
        }

        public string EnqrCnd
        {
            get
            {
                return this.enqrCnd;
            }
            set
            {
                this.enqrCnd = value;
            }
        }
    }
}
