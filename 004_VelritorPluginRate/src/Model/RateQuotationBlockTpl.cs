/*
 * Holds a rate index name and IsStick, which is an int rather than a bool.
 */
namespace Velritor.Plugin.Rate.Model
{
    public class RateQuotationBlockTpl
    {
        public string FtIRNm { get; set; }
        public int IsStick { get; set; }
    }
}
