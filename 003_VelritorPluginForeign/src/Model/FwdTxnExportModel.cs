/*
 * Carries one forward transaction as plain strings for export: currency pair, direction, trade and
 * value dates, amount, and reference spot, swap-point and forward prices.
 */
namespace Velritor.Plugin.Foreign.Model
{
    public class FwdTxnExportModel
    {
        //货币对
        public string CcyPairEngShtNm { get; set; }
        //买卖方向
        public string FnMkTnDrc { get; set; }
        //交易日期
        public string TXNDT { get; set; }
        //起息日期
        public string NrEndDlvDt { get; set; }
        //交易金额
        public string ExgSetlFrnCyAmt { get; set; }
        //参考即期价
        public string SpotPrc { get; set; }
        //参考掉期点
        public string FrCltFxTnCstSwpPtNum { get; set; }
        //参考远期价
        public string FwdPrc { get; set; }

    }
}
