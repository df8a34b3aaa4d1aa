/*
 * Request message body that adds four string properties to RequestMsgBodyEntity. Each property
 * simply reads or writes its own private field.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551E666
{
    public class RequestA0551E666 : RequestMsgBodyEntity
    {
        string fnMktBsnTpCd;

        string frCltFxTnFndsCharCd;

        string sAFETxnID;

        string mnpltInd;

        /// <summary>
        /// None of these accessors validate or trim, so null, empty or padded values are stored and
        /// returned exactly as given.
        /// </summary>
        public string FnMktBsnTpCd { get => fnMktBsnTpCd; set => fnMktBsnTpCd = value; }
        public string FrCltFxTnFndsCharCd { get => frCltFxTnFndsCharCd; set => frCltFxTnFndsCharCd = value; }
        public string SAFETxnID { get => sAFETxnID; set => sAFETxnID = value; }
        public string MnpltInd { get => mnpltInd; set => mnpltInd = value; }
    }
}
