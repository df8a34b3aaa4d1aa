/*
 * Request body for the A0551PF15 exchange, built on RequestMsgBodyEntity. It adds three strings
 * and a list of ExDatInfo entries. The empty constructor leaves every field null, and nothing here
 * checks which of FrCltFxTnPDTpCd, CcyPairEngShtNm, TxnDt and FwdGroup were assigned before the
 * body is passed on.
 */
namespace Allemex.Communication.VO.P8.A0551PF15
{
	using System.Collections.Generic;

    /// <summary>
    /// 4.2.9 스왑포인트 조회 [M][뷰B][GSU] A0551PF15
    /// </summary>
    public class RequestA0551PF15 : Allemex.Communication.Msg.RequestMsgBodyEntity
    {
        #region Constructors and Destructors
        /// <summary>
        /// Constructor
        /// </summary>
        public RequestA0551PF15()
        {
        }
        #endregion

        /// <summary>
        /// 고객외환매매유형코드
        /// </summary>
        private string frCltFxTnPDTpCd;

        /// <summary>
        /// 고객외환매매유형코드
        /// </summary>
        public string FrCltFxTnPDTpCd
        {
            get
            {
                return this.frCltFxTnPDTpCd;
            }

            set
            {
                this.frCltFxTnPDTpCd = value;
            }
        }

        /// <summary>
        /// 통화쌍약칭명
        /// </summary>
        private string ccyPairEngShtNm;

        /// <summary>
        /// 통화쌍약칭명
        /// </summary>
        public string CcyPairEngShtNm
        {
            get
            {
                return this.ccyPairEngShtNm;
            }

            set
            {
                this.ccyPairEngShtNm = value;
            }
        }

        /// <summary>
        /// 거래일자
        /// </summary>
        private string txnDt;

        /// <summary>
        /// 거래일자
        /// </summary>
        public string TxnDt
        {
            get
            {
                return this.txnDt;
            }

            set
            {
                this.txnDt = value;
            }
        }

        /// <summary>
        /// FwdGroup
        /// </summary>
        private List<ExDatInfo> fwdGroup;

        /// <summary>
        /// FwdGroup
        /// </summary>
        public List<ExDatInfo> FwdGroup
        {
            get
            {
                // Returns the stored list itself, not a copy, so adding to the returned list
                // changes this request's FwdGroup; the value is null until a list is assigned.
                return this.fwdGroup;
            }

            set
            {
                // Keeps the caller's list reference, so later changes the caller makes to that
                // list show up in this request.
                this.fwdGroup = value;
            }
        }
	}
}
