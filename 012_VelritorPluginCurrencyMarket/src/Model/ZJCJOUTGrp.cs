/*
 * A plain outbound data holder with the same nine string properties as ZJCJINGrp. Nothing here
 * parses or checks them, so days, dates and prices stay as text.
 */
namespace Velritor.Plugin.CurrencyMarket.Model
{
    /// <summary>
    /// 组管业询价返回币种出参
    /// </summary>
    public class ZJCJOUTGrp
    {
        public string FndsTxnOfrDtlID { get; set; }
        public string FnMkTnVrtyCd { get; set; }
        public string ActPrchDys { get; set; }
        public string ValDt { get; set; }
        public string ExDat { get; set; }
        public string FndsTxnOfrModCd { get; set; }
        public string FndsTxnOfrPrcDsc { get; set; }
        public string CcyCd { get; set; }
        ///<summary>
        ///成交序号
        /// </summary>
        public string FndsTxnOfrAncSt { get; set; }
    }
}
