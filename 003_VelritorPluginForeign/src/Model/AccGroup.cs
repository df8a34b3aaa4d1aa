namespace Velritor.Plugin.Foreign.Model
{
    using System.Collections.ObjectModel;
    using System.Collections.Generic;
    using Allemex.Communication.VO.P8.A0181T701;
    using Allemex.Common.Cache;
    using GalaSoft.MvvmLight;
    using System.Linq.Expressions;

    /// <summary>
    /// 账户组类
    /// </summary>
    public class AccGroup : ObservableObject
    {
        /// <summary>
        /// Backing field for ACCIDDisPlay, which raises change notification; the other account
        /// fields here do not.
        /// </summary>
        private string aCCIDDisPlay;
        /// <summary>
        /// 当前账户
        /// </summary>
        public string ACCID { get; set; }
        /// <summary>
        /// 当前账户
        /// </summary>
        public string AccNm { get; set; }
        /// <summary>
        /// 当前账户
        /// </summary>
        public string ACCIDDisPlay
        {
            get { return aCCIDDisPlay; }
            // Set raises PropertyChanged only when the value differs, so bindings refresh when the
            // display text is replaced.
            set { this.Set(()=>ACCIDDisPlay, ref aCCIDDisPlay, value); }
        }
        /// <summary>
        /// 币别
        /// </summary>
        public string CcyCd { get; set; }
        /// <summary>
        /// 钞汇标志
        /// </summary>
        public string CshExCd { get; set; }
        /// <summary>
        ///  可用余额
        /// </summary>
        public string AvlBal { get; set; }
        /// <summary>
        /// 存款合同金额
        /// </summary>
        public string DepAcBa { get; set; }
        /// <summary>
        /// 金融市场客户类别
        /// </summary>
        public string FnMktCstCLCd { get; set; }
        /// <summary>
        /// 存款机构
        /// </summary>
        public string DpBkInNo { get; set; }
        /// <summary>
        /// 存款机构
        /// </summary>
        public string OrgInstRgonCd { get; set; }
        /// <summary>
        /// 结算账户类别
        /// </summary>
        public string SetlAccTpCd { get; set; }
        /// <summary>
        /// 全信息
        /// </summary>
        public string DisPlay { 
            // Computed on every read, so it reflects the current CcyCd; there is no backing field
            // and no change notification for it.
            get
            {
                // The currency text comes from the shared PairCache lookup keyed by CcyCd, so the
                // result depends on what that cache holds.
                var ccy = PairCache.Instance.GetCcycdInfoCcyEnDesc(this.CcyCd, true);
                // Account number, a space, then the name with the currency text appended directly;
                // for example "6217 Zhang" followed by the currency.
                return $"{ACCID} {AccNm}{ccy}";
            }
        }

        /// <summary>
        /// 币别
        /// </summary>
        public string AccidCcyDisPlay
        {
            get
            {
                // Same currency lookup as DisPlay, with the name left out.
                var ccy = PairCache.Instance.GetCcycdInfoCcyEnDesc(this.CcyCd, true);
                // Account number and currency text separated by a single space.
                return $"{ACCID} {ccy}";
            }

        }
        /// <summary>
        /// 定存序号列表
        /// </summary>
        public ObservableCollection<string> DepSeqNoList { get; set; }
        /// <summary>
        /// 定存序号列表_段子
        /// </summary>
        public List<FMTDT701SUBARGUP1> TrmDepSeqNoList { get; set; }
        /// <summary>
        /// 定存序号
        /// </summary>
        public string DepSeqNo { get; set; }
    }
}
