/*
 * Output value object in the A0551PF18 namespace with nine scalar properties and a list,
 * FwdOptDGroup, of FwdOptDVO items. Seven properties match FwdOptIVO by name and type, and it adds
 * the nullable decimals MdlRate and ExRtMdlRate plus the list. Every member is a plain field
 * get/set with no conversion, so all values, the list included, are null until assigned.
 */
namespace Allemex.Communication.VO.P8.A0551PF18
{
    using System;
	using System.Collections.Generic;

    /// <summary>
    /// FwdOptOVO
    /// </summary>
    public class FwdOptOVO
    {
        /// <summary>
        /// 환율고시회차
        /// </summary>
        private System.Nullable<decimal> dsplSN;

        /// <summary>
        /// 환율고시회차
        /// </summary>
        public System.Nullable<decimal> DsplSN
        {
            get
            {
                // Null here means DsplSN was never set; it is not converted to 0.
                return this.dsplSN;
            }

            set
            {
                this.dsplSN = value;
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
        /// 기간종료거래마감코드
        /// </summary>
        private string nrEndTxnDdlnCd;

        /// <summary>
        /// 기간종료거래마감코드
        /// </summary>
        public string NrEndTxnDdlnCd
        {
            get
            {
                return this.nrEndTxnDdlnCd;
            }

            set
            {
                this.nrEndTxnDdlnCd = value;
            }
        }

        /// <summary>
        /// 기간종료인도일자
        /// </summary>
        private string nrEndDlvDt;

        /// <summary>
        /// 기간종료인도일자
        /// </summary>
        public string NrEndDlvDt
        {
            get
            {
                // NrEndDlvDt is text with no date parsing, so two values that name the same day in
                // different formats compare unequal.
                return this.nrEndDlvDt;
            }

            set
            {
                this.nrEndDlvDt = value;
            }
        }

        /// <summary>
        /// 바이언더리맥스거래마감코드
        /// </summary>
        private string dstlTxnDdlnCd;

        /// <summary>
        /// 바이언더리맥스거래마감코드
        /// </summary>
        public string DstlTxnDdlnCd
        {
            get
            {
                return this.dstlTxnDdlnCd;
            }

            set
            {
                this.dstlTxnDdlnCd = value;
            }
        }

        /// <summary>
        /// 바이언더리맥스인도일자
        /// </summary>
        private string dstlDlvDt;

        /// <summary>
        /// 바이언더리맥스인도일자
        /// </summary>
        public string DstlDlvDt
        {
            get
            {
                return this.dstlDlvDt;
            }

            set
            {
                this.dstlDlvDt = value;
            }
        }

        /// <summary>
        /// 모델환율
        /// </summary>
        private System.Nullable<decimal> mdlRate;

        /// <summary>
        /// 모델환율
        /// </summary>
        public System.Nullable<decimal> MdlRate
        {
            get
            {
                // MdlRate and ExRtMdlRate are separate nullable fields, and nothing derives one
                // from the other, so either may be null while the other holds a value.
                return this.mdlRate;
            }

            set
            {
                // The decimal type keeps the exact digits given, so a rate of 1234.56m is stored
                // without binary rounding; assigning null clears it.
                this.mdlRate = value;
            }
        }

        /// <summary>
        /// 환율고시일모델환율내용
        /// </summary>
        private System.Nullable<decimal> exRtMdlRate;

        /// <summary>
        /// 환율고시일모델환율내용
        /// </summary>
        public System.Nullable<decimal> ExRtMdlRate
        {
            get
            {
                return this.exRtMdlRate;
            }

            set
            {
                this.exRtMdlRate = value;
            }
        }

        /// <summary>
        /// FwdOptDGroup
        /// </summary>
        private List<FwdOptDVO> fwdOptDGroup;

        /// <summary>
        /// FwdOptDGroup
        /// </summary>
        public List<FwdOptDVO> FwdOptDGroup
        {
            get
            {
                // Returns the stored list object, not a copy, or null when nothing was assigned;
                // adding FwdOptDVO items to the returned list changes this object.
                return this.fwdOptDGroup;
            }

            set
            {
                // Stores the caller's list reference as is, so a later Clear() on that list by the
                // caller also empties FwdOptDGroup here.
                this.fwdOptDGroup = value;
            }
        }
    }
}
