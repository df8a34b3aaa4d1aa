/*
 * Holds one row of the repeating C023 group in RequestA0551E622. The class has five string fields
 * whose codes (C019, C079, C082, C120 and C119) match, in order, the member list that
 * RequestA0551E622 passes to AddGroup. It has no logic of its own, and each property reads or
 * writes its backing field directly.
 */
using System;
using Allemex.Communication.Msg;


namespace Allemex.Communication.VO.P8.A0551E622
{
      public class FwdExnList 
      {
            //C019
            private String _txnPpsCd;
            //C079
            private String _frCltFxTnDfltPnyAmt;
            //C082
            private String _exnDdlnCd;
            //C120
            private String _nrEndDlvDt;
            //C119
            private String _dstlDlvDt;

            /// <summary>
            /// The empty constructor leaves all five fields null. RequestA0551E622 calls it twice:
            /// once for the object passed to CreateField, and once for the blank first row of its
            /// list.
            /// </summary>
            public FwdExnList() {}

        #region Getter And Setter
        /// <summary>
        /// TxnPpsCd
        /// </summary>
        public String TxnPpsCd
        {
            get { return this._txnPpsCd; }
            set { this._txnPpsCd = value; }
        }
        /// <summary>
        /// FrCltFxTnDfltPnyAmt
        /// </summary>
        public String FrCltFxTnDfltPnyAmt
        {
            get { return this._frCltFxTnDfltPnyAmt; }
            set { this._frCltFxTnDfltPnyAmt = value; }
        }
        /// <summary>
        /// ExnDdlnCd
        /// </summary>
        public String ExnDdlnCd
        {
            get { return this._exnDdlnCd; }
            set { this._exnDdlnCd = value; }
        }
        /// <summary>
        /// NrEndDlvDt
        /// </summary>
        public String NrEndDlvDt
        {
            get { return this._nrEndDlvDt; }
            set { this._nrEndDlvDt = value; }
        }
        /// <summary>
        /// DstlDlvDt
        /// </summary>
        public String DstlDlvDt
        {
            get { return this._dstlDlvDt; }
            set { this._dstlDlvDt = value; }
        }
        #endregion
      }
}
