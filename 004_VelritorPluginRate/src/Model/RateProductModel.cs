/*
 * Bundles a rate index name, currency code and product name with the PDNMPO product object and its
 * tooltip text.
 */
using Allemex.Communication.VO.P8.A0541MR47;

namespace Velritor.Plugin.Rate.Model
{
    public class RateProductModel
    {
        public string FtIRNm { get; set; }
        public string CcyEngCd { get; set; }
        public string PDNm { get; set; }
        public PDNMPO RateProduct { get; set; }
        public string RateProductToolTip { get; set; }
    }
}
