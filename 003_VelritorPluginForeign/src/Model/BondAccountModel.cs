/*
 * Carries one account record as plain auto-properties with no change notification, pairing string
 * codes with nullable decimal balances and a list of sub-records from the A0181T701 message types.
 */
using Allemex.Communication.VO.P8.A0181T701;
using System.Collections.Generic;

namespace Velritor.Plugin.Foreign.Model
{
    public class BondAccountModel
    {
        public string AccID { get; set; }
        public string SetlAccTpCd { get; set; }
        public string CtAcSN { get; set; }
        public string CcyCd { get; set; }
        public string AccStCd { get; set; }
        public string DepAcCharCd { get; set; }
        public string CshExCd { get; set; }
        public string DpBkInNo { get; set; }
        public string CstAccNoNm { get; set; }
        public string TELTEVANInsChnFullNm { get; set; }
        public string DepArID { get; set; }
        public string TrmDepSeqNo { get; set; }
        /// <summary>
        /// Nullable so a missing balance stays null instead of reading as zero.
        /// </summary>
        public decimal? DepAcBal { get; set; }
        public decimal? AvlBal { get; set; }
        public string ForienCcy { get; set; }
        /// <summary>
        /// An int that defaults to 0 when never set, unlike the nullable balances.
        /// </summary>
        public int FloatNum { get; set; }
        public string FloatType { get; set; }

        /// <summary>
        /// 定存序号列表_段子
        /// </summary>
        public List<FMTDT701SUBARGUP1> TrmDepSeqNoList { get; set; }
    }
}
