/*
 * Carries sixteen settable values, nine strings and seven nullable decimals, as plain
 * auto-properties with no logic, validation or defaults, so each one stays null until a caller
 * assigns it.
 */
namespace Allemex.Communication.VO.P8.A0551E565
{
    public class FxTnClTxnAplyMgtMrgnVO
    {
        public string CltFrzID { get; set; }

        /// <summary>
        /// Being nullable, an unassigned decimal reads as null rather than 0, so a reader can tell
        /// a missing number from a zero.
        /// </summary>
        public decimal? ArMdSN { get; set; }

        public string AccNm { get; set; }

        public string CcyCd { get; set; }

        public string AccID { get; set; }

        public decimal? DepDepSeqNo { get; set; }

        public string AcCharCd { get; set; }

        public string MrgnCshExStCd { get; set; }

        public decimal? AcBa { get; set; }

        public decimal? AvlBal { get; set; }

        public decimal? FnMktFrzAmt { get; set; }

        public decimal? CnrtExRt { get; set; }

        public string MdlCnvrCcyCd { get; set; }

        public decimal? FrzAmt { get; set; }

        public string TelteVanInsID { get; set; }

        public string TelteVanInsNm { get; set; }
    }
}
