/*
 * Holds one group of values as string auto-properties with public getters and setters and no
 * logic, so callers fill and read it field by field in any order; nothing is checked on assignment
 * and each property stays null until set.
 */
namespace Allemex.Communication.VO.P8.A0541C009
{
    public class BondInfoGroupVo
    {
        public string BondTplCd { get; set; }

        public string FnMkImtECD { get; set; }

        public string AnlTpCd { get; set; }

        public string BondCd { get; set; }

        public string FnMkImtShrtNm { get; set; }

        public string MktCd { get; set; }

        public string BondTpCd { get; set; }

        /// <summary>
        /// Like the other names ending in Dt, this is plain text, so no date format is enforced and
        /// any parsing falls to the reader.
        /// </summary>
        public string BondValDt { get; set; }

        public string BondHonrChkDt { get; set; }

        public string TrmDys { get; set; }

        public string TrmYr { get; set; }

        public string BondVrtySrcCd { get; set; }

        public string FnMktIntPymtMtdCd { get; set; }

        /// <summary>
        /// Despite the Cnt ending, any text is accepted, so no numeric or range check applies.
        /// </summary>
        public string YrIntPymtCnt { get; set; }

        public string LstDt { get; set; }

        public string IssuYr { get; set; }

        public string IssuDt { get; set; }

        public string Trst { get; set; }

        public string IttPsn { get; set; }

        public string AstNm { get; set; }

        public string TrstAstInf { get; set; }

        public string ExpcExDat { get; set; }

        public string ActExDy { get; set; }

        public string BondPyDt { get; set; }

        public string IssuInstCrRtgLvCd { get; set; }

        public string TsInstCd { get; set; }

        public string FnMktIntRtTpCd { get; set; }

        public string BsIRtTpCd { get; set; }

        public string IssuInsID { get; set; }

        public string IssuInstNm { get; set; }

        public string FcIntRt { get; set; }

        public string BondIssuPrc { get; set; }

        public string IssuNum { get; set; }

        public string IssuFormCd { get; set; }

        public string UdwrNm { get; set; }

        public string BondRtgLvlCd { get; set; }

        public string RtgInstNm { get; set; }

        public string ExrcTpCd { get; set; }

        public string ExrcAttrCd { get; set; }

        /// <summary>
        /// Kept as text, so no numeric precision or rounding is applied when it is set.
        /// </summary>
        public string CrnPrdIssuAmt { get; set; }

        public string FrcstIssuDt { get; set; }
    }
}
