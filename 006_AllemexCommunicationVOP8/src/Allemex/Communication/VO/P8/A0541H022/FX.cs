/*
 * Holds ten string fields with no logic or validation, so values such as CostRetPct stay text;
 * ResponseA0541H023 carries these as FxGroup entries.
 */
namespace Allemex.Communication.VO.P8.A0541H022
{
    public class FX
    {
        public string CstEntrstDstrDlRcrdId { get; set; }
        public string RcrdValSN { get; set; }
        public string DstrMtdCd { get; set; }
        public string TsInstCd { get; set; }
        public string DstrEpsRetMtdCd { get; set; }
        public string CostRetPct { get; set; }
        public string BlngInsNo { get; set; }
        public string TELTEVANInsChnShrtNm { get; set; }
        public string TELTEVANInsChnFullNm { get; set; }
        public string OrgInstRgonCd { get; set; }
    }
}
