/*
 * Defines the A0551C478 request body as a plain set of properties on top of RequestMsgBodyEntity,
 * with no logic of its own.
 */
using Allemex.Communication.Msg;
using System.Xml.Serialization;

namespace Allemex.Communication.VO.P8.A0551C478
{
    public class RequestA0551C478 : RequestMsgBodyEntity
    {

        public string CstID
        {
            get;
            set;
        }        
        public string ARID
        {
            get;
            set;
        }
        public string CptlAccNo
        {
            get;
            set;
        }
        public string CcyCd
        {
            get;
            set;
        }
        public string AccCptlCrclDrcCd
        {
            get;
            set;
        }
        /// <summary>
        /// TxnAmt is the only non-string property here. As a decimal it defaults to 0 rather than
        /// null when left unset, while the response carries its amount as a string.
        /// </summary>
        public decimal TxnAmt
        {
            get;
            set;
        }
        public string Rmrk
        {
            get;
            set;
        }
        public string MntTxnMnpltTpCd
        {
            get;
            set;
        }
        /// <summary>
        /// TxnDtStrt and TxnDtEnd are plain strings, so this class checks neither their format nor
        /// that the start comes before the end.
        /// </summary>
        public string TxnDtStrt
        {
            get;
            set;
        }
        public string TxnDtEnd
        {
            get;
            set;
        }
        public string CptlTpCd
        {
            get;
            set;
        }
    }
}
