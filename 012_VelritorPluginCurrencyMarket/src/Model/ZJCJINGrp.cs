/*
 * A plain inbound data holder with nine string properties and no logic, using the same names as
 * ZJCJOUTGrp. Days, dates and prices are kept as text and are never parsed here.
 */
namespace Velritor.Plugin.CurrencyMarket.Model
{
    /// <summary>
    /// 组管业询价获取币种入参
    /// </summary>
    public class ZJCJINGrp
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
