/*
 * Response body for A0551PF15, built on ResponseMsgBodyEntity. It holds the CcyPairEngShtNm string
 * and two separate row lists: FwdStdGroup of FwdStdInfo and FwdNStdGroup of FwdNStdInfo. Both
 * lists start null, and the getters hand back the stored list objects directly.
 */
namespace Allemex.Communication.VO.P8.A0551PF15
{
	using System.Collections.Generic;

    /// <summary>
    /// 4.2.9 스왑포인트 조회 [M][뷰B][GSU] A0551PF15
    /// </summary>
    public class ResponseA0551PF15 : Allemex.Communication.Msg.ResponseMsgBodyEntity
    {
        #region Constructors and Destructors
        /// <summary>
        /// Constructor
        /// </summary>
        public ResponseA0551PF15()
        {
        }
        #endregion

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
        /// FwdStdGroup
        /// </summary>
        private List<FwdStdInfo> fwdStdGroup;

        /// <summary>
        /// FwdStdGroup
        /// </summary>
        public List<FwdStdInfo> FwdStdGroup
        {
            get
            {
                // May return null when no list was assigned, so callers need to check before
                // iterating rather than assume an empty list.
                return this.fwdStdGroup;
            }

            set
            {
                this.fwdStdGroup = value;
            }
        }

        /// <summary>
        /// FwdNStdGroup
        /// </summary>
        private List<FwdNStdInfo> fwdNStdGroup;

        /// <summary>
        /// FwdNStdGroup
        /// </summary>
        public List<FwdNStdInfo> FwdNStdGroup
        {
            get
            {
                return this.fwdNStdGroup;
            }

            set
            {
                // The two groups are independent: setting one does not touch the other, and
                // nothing here ties their row counts together.
                this.fwdNStdGroup = value;

            }
        }
    }
}
