/*
 * Holds the purchase fields of one order as plain strings: price and distribution methods,
 * quantity, yields, prices, and settlement and custody account IDs.
 */
using GalaSoft.MvvmLight;

namespace Velritor.Plugin.Bond.Model
{
    /// <summary>
    /// Although it derives from ViewModelBase, its auto-properties raise no PropertyChanged, so
    /// later changes do not reach bindings.
    /// </summary>
    public class MegerInfo : ViewModelBase
    {
        public string DstrShowTpCd { get; set; } //发行价格招标方式
        public string DstrMtdCd { get; set; } //发行价格招标方式    
        public string BuyNum { get; set; } //购买数量
        public string CostRetPct { get; set; }//成本收益率
        public string FnMkTnVrtyCd { get; set; }//期限天数
        public string FullPrc { get; set; }//全价
        public string InsnFullPrc { get; set; }//券面全价
        public string MtSlReHpnInd { get; set; } //回售选择权
        public string OpntClrAcInfID { get; set; }//开户清算账户信息ID
        public string OpntTsAccInfID { get; set; }//开户托管账户信息
        public string TsInstCd { get; set; }//托管账户标识代码
        public string DstrEpsRetMtdCd { get; set; }//代码分销时的格式为：  数字code|分销比例 : 890107|0.80;890236|1.00
        public string InsnNetPrc { get; set; }//券面净价
    }
}
