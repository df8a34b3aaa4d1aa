/*
 * Request body for A0591U308 that adds four string parameters to RequestMsgBodyEntity; none is
 * checked and each is null until set.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0591U308
{
    public class RequestA0591U308 : RequestMsgBodyEntity
    {
        private string enqrTp;
        private string cstID;
        private string infKeyWrd;
        private string mpbSgnInsID;
        public string EnqrTp
        {
            get { return enqrTp; }
            set { enqrTp = value; }
        }
        public string CstID
        {
            get { return cstID; }
            set { cstID = value; }
        }
        public string InfKeyWrd
        {
            get { return infKeyWrd; }
            set { infKeyWrd = value; }
        }
        /// <summary>
        /// The property is spelled MPBSgnInsID while its field is mpbSgnInsID, so code that looks
        /// it up by name must use the property casing.
        /// </summary>
        public string MPBSgnInsID
        {
            get { return mpbSgnInsID; }
            set { mpbSgnInsID = value; }
        }
    }
}
