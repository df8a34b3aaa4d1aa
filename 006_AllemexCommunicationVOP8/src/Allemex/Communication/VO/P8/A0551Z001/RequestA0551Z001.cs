/*
 * Request message body with six string properties: CstID, CcyPairEngShtNm, TxnSrtDt, TxnTmDt,
 * CFSmyFrqCd and AncInd. Each is a direct get and set on its own private field. Nothing here
 * checks formats or ties TxnSrtDt to TxnTmDt, so any pairing they need must be kept by the code
 * that fills the request.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551Z001
{
    /// <summary>
    /// 온라인매입매도마감시간조회요청
    /// </summary>
    public class RequestA0551Z001 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 개인법인구분코드
        /// </summary>
        private string custID;
        /// <summary>
        /// 매매기준율통화영문약어명
        /// </summary>
        private string ccyPairEngShtNm;
        /// <summary>
        /// 외환거래시작일자
        /// </summary>
        private string txnSrtDt;
        /// <summary>
        /// 외환거래시작시각
        /// </summary>
        private string txnTmDt;
        /// <summary>
        /// 고객FM등급코드
        /// </summary>
        private string cFSmyFrqCd;
        /// <summary>
        /// 당사선제환전우대율표시여부
        /// </summary>
        private string ancInd;

        /// <summary>
        /// Backed by custID, as in the other request classes.
        /// </summary>
        public string CstID
        {
            get
            {
                return custID;
            }

            set
            {
                custID = value;
            }
        }

        /// <summary>
        /// Kept exactly as given, with no case or length normalisation.
        /// </summary>
        public string CcyPairEngShtNm
        {
            get
            {
                return ccyPairEngShtNm;
            }

            set
            {
                ccyPairEngShtNm = value;
            }
        }

        /// <summary>
        /// TxnSrtDt and TxnTmDt are separate strings, so setting one leaves the other unchanged and
        /// either may stay null.
        /// </summary>
        public string TxnSrtDt
        {
            get
            {
                return txnSrtDt;
            }

            set
            {
                txnSrtDt = value;
            }
        }

        public string TxnTmDt
        {
            get
            {
                return txnTmDt;
            }

            set
            {
                txnTmDt = value;
            }
        }

        /// <summary>
        /// Any string is accepted; no list of known codes is consulted.
        /// </summary>
        public string CFSmyFrqCd
        {
            get
            {
                return cFSmyFrqCd;
            }

            set
            {
                cFSmyFrqCd = value;
            }
        }

        /// <summary>
        /// AncInd accepts any string; no set of allowed values is checked here.
        /// </summary>
        public string AncInd
        {
            get
            {
                return ancInd;
            }

            set
            {
                ancInd = value;
            }
        }
    }
}
