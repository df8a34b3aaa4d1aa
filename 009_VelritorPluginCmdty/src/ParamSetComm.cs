/*
 * Plain holder for five general trading settings kept as strings; TradeParamCache fills it on load
 * and on each update.
 */
namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// 通用参数
    /// </summary>
    public class ParamSetComm
    {
        public string TransactionNotifice { get; set; }

        public string ConfirmOp { get; set; }

        public string OrderVoice { get; set; }

        public string TransactionVoice { get; set; }

        public string Priority { get; set; }
    }
}
