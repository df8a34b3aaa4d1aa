/*
 * Request body for A0551C407 with twelve string auto-properties. The first two, BulkCmdtyTxnInsnID
 * and LCSCd, repeat names from the A0551C406 request. None has a default or a check.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551C407
{
    public class RequestA0551C407 : RequestMsgBodyEntity
    {
        public string BulkCmdtyTxnInsnID
        {
            get;
            set;
        }

        public string LCSCd
        {
            get;
            set;
        }

        /// <summary>
        /// TxnNum, MDlNum and SrpsNum are strings, so leading zeros or non-digits pass through
        /// unchanged.
        /// </summary>
        public string TxnNum
        {
            get;
            set;
        }
		
		public string FormDlvStInd
        {
            get;
            set;
        }

        /// <summary>
        /// TxnDt, CstPdOrdDt, IsrtScssTm and UdoScssTm are plain strings; this class checks no
        /// format.
        /// </summary>
        public string TxnDt
        {
            get;
            set;
        }

        public string FutrsExgFormID
        {
            get;
            set;
        }

        public string OrdrStCd
        {
            get;
            set;
        }

        public string MDlNum
        {
            get;
            set;
        }

        public string SrpsNum
        {
            get;
            set;
        }

        public string CstPdOrdDt
        {
            get;
            set;
        }

        public string IsrtScssTm
        {
            get;
            set;
        }

        public string UdoScssTm
        {
            get;
            set;
        }
    }
}
