/*
 * Input value object in the A0551PF18 namespace that holds ten properties, eight strings and two
 * nullable decimals, DsplSN and FltRngVal. Each property is a direct field get/set with no
 * validation, and every field starts null because no constructor sets anything. Seven properties
 * also appear on FwdOptOVO with the same names and types. The three found only here are
 * FxPrcDetrModCd, FltRngVal and FnMkTnDrcCd.
 */
namespace Allemex.Communication.VO.P8.A0551PF18
{
    using System;

    /// <summary>
    /// FwdOptIVO
    /// </summary>
    public class FwdOptIVO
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
                // DsplSN is a nullable decimal, so null means no value was set and stays distinct
                // from 0; reading .Value while it is null throws InvalidOperationException.
                return this.dsplSN;
            }

            set
            {
                // Accepts any decimal, including negative or fractional values, because no range
                // is enforced here.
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
                // NrEndDlvDt and DstlDlvDt are plain strings with no format check, so whatever
                // text is assigned, including an empty string, is stored and returned unchanged.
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
        /// 외환가격결정방식코드
        /// </summary>
        private string fxPrcDetrModCd;

        /// <summary>
        /// 외환가격결정방식코드
        /// </summary>
        public string FxPrcDetrModCd
        {
            get
            {
                return this.fxPrcDetrModCd;
            }

            set
            {
                this.fxPrcDetrModCd = value;
            }
        }

        /// <summary>
        /// 변동범위값
        /// </summary>
        private System.Nullable<decimal> fltRngVal;

        /// <summary>
        /// 변동범위값
        /// </summary>
        public System.Nullable<decimal> FltRngVal
        {
            get
            {
                // FltRngVal follows the same nullable rule as DsplSN: null means no value was
                // given, while 0m is a real value. Code that reads it with GetValueOrDefault()
                // therefore turns a missing value into 0.
                return this.fltRngVal;
            }

            set
            {
                this.fltRngVal = value;
            }
        }

        /// <summary>
        /// 외국환매매방향코드
        /// </summary>
        private string fnMkTnDrcCd;

        /// <summary>
        /// 외국환매매방향코드
        /// </summary>
        public string FnMkTnDrcCd
        {
            get
            {
                // Code strings here, such as FnMkTnDrcCd and FxPrcDetrModCd, are not checked
                // against any set of allowed values, and the setters accept any text.
                return this.fnMkTnDrcCd;
            }

            set
            {
                this.fnMkTnDrcCd = value;
            }
        }
    }
}
