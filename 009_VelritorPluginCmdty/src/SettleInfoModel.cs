/*
 * Holds one settlement record for a commodity trading screen as a flat set of text values that a
 * bound view can show and refresh. Each value lives in a private string field and is exposed
 * through a property whose setter goes through the MVVM Light ObservableObject Set helper, so a
 * real change raises PropertyChanged for that property and bound controls update. No setter reads
 * or changes another property, and there is no constructor, so every value starts as null until a
 * caller assigns it. The order in which properties are assigned therefore does not matter.
 */
using GalaSoft.MvvmLight;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// No access modifier is given, so the class is internal to its assembly. ObservableObject
    /// supplies the Set method and the PropertyChanged event that every setter below relies on.
    /// </summary>
    class SettleInfoModel : ObservableObject
    {
        #region Field
        /// <summary>
        /// Every field is a string, including amounts, prices, quantities and the date, so this
        /// class does no parsing, rounding or validation. Whatever text the caller supplies,
        /// including null or an empty string, is stored and returned unchanged, and any arithmetic
        /// on these values has to convert them elsewhere first.
        /// </summary>
        private string cstPftAndLossAmt;    //佣金盈亏金额
        private string prinstlTxnLmt;       //市面破交易限制
        private string txnDt;               //交易日期
        private string inAmt;               //入金金额
        private string outAmt;              //出金金额
        private string accCptlCrclDrcCd;    //账户资金币种
        private string cptlTpCd;           //账户资金类型
        private string rmrk;               //备注文本
        private string bulkCmdtyTnarID;    //大宗交易交易单元ID
        private string cmdtyARID;          //大宗交易单元ID
        private string fnMkTnDrcCd;        //交易方向
        /// <summary>
        /// Stored separately from the code in fnMkTnDrcCd. Setting one never changes the other, so
        /// a caller that changes the code must also set this value if the view shows it.
        /// </summary>
        private string fnMkTnDrcCdDisplay; // 交易方向-显示用
        private string txnPrc;             //成交价格
        private string bulkCmdtyCstMDlPrc;    //交易成本价格
        private string bulkCmdtyMDlTxnNum;    //交易数量
        private string fnMkTnAmt;             //成交金额
        private string txnPpsCd;           //交易用途
        /// <summary>
        /// Same pairing as the direction fields: txnPpsCd holds the code and this field holds the
        /// text to show, and each has to be assigned on its own.
        /// </summary>
        private string txnPpsCdDisplay;    //交易用途-显示用
        private string valtPrc;            //估值价格
        private string posPftLoss;                        //头寸盈亏
        private string pntDifVal;          //一跳价值
        private string cstAcmMrgnFndsCst;                 //交易手续费
        private string clsposPftLossAmt;    //平仓持仓盈亏金额
        /// <summary>
        /// Kept beside clsposPftLossAmt but not tied to it; nothing in this class reads or derives
        /// it.
        /// </summary>
        private string clsposPftLossAmtKey; //平仓持仓盈亏金额标识
        private string actPosNm;                          //实际持仓数量
        private string posAvPrc;                          //开仓均价
        #endregion Field

        #region Property
        /// <summary>
        /// 佣金盈亏金额
        /// </summary>
        public string CstPftAndLossAmt
        {
            get { return cstPftAndLossAmt; }
            set
            {
                // Set compares the new value with the field using the default equality comparer.
                // If they are equal it returns false and raises no event; otherwise it assigns the
                // field and raises PropertyChanged under the name taken from the lambda, so the
                // name follows a rename. The boolean result is ignored here. Example: assigning
                // "100.5" twice notifies once, but "100.5" then "100.50" notifies twice, because
                // strings compare by exact text.
                Set(() => this.CstPftAndLossAmt, ref this.cstPftAndLossAmt, value);
            }
        }
        /// <summary>
        /// 市面破交易限制
        /// </summary>
        public string PrinstlTxnLmt
        {
            get { return prinstlTxnLmt; }
            set
            {
                Set(() => this.PrinstlTxnLmt, ref this.prinstlTxnLmt, value);
            }
        }
        /// <summary>
        /// 交易日期
        /// </summary>
        public string TxnDt
        {
            get { return txnDt; }
            set
            {
                // The date is held as text, so its format is whatever the caller supplies and no
                // date check happens here.
                Set(() => this.TxnDt, ref this.txnDt, value);
            }
        }
        /// <summary>
        /// 入金金额
        /// </summary>
        public string InAmt
        {
            get { return inAmt; }
            set
            {
                Set(() => this.InAmt, ref this.inAmt, value);
            }
        }
        /// <summary>
        /// 出金金额
        /// </summary>
        public string OutAmt
        {
            get { return outAmt; }
            set
            {
                Set(() => this.OutAmt, ref this.outAmt, value);
            }
        }
        /// <summary>
        /// 账户资金币种
        /// </summary>
        public string AccCptlCrclDrcCd
        {
            get { return accCptlCrclDrcCd; }
            set
            {
                Set(() => this.AccCptlCrclDrcCd, ref this.accCptlCrclDrcCd, value);
            }
        }
        /// <summary>
        /// 账户资金类型
        /// </summary>
        public string CptlTpCd
        {
            get { return cptlTpCd; }
            set
            {
                Set(() => this.CptlTpCd, ref this.cptlTpCd, value);
            }
        }
        /// <summary>
        /// 备注文本
        /// </summary>
        public string Rmrk
        {
            get { return rmrk; }
            set
            {
                Set(() => this.Rmrk, ref this.rmrk, value);
            }
        }
        /// <summary>
        /// 大宗交易交易单元ID
        /// </summary>
        public string BulkCmdtyTnarID
        {
            get { return bulkCmdtyTnarID; }
            set
            {
                Set(() => this.BulkCmdtyTnarID, ref this.bulkCmdtyTnarID, value);
            }
        }
        /// <summary>
        /// 大宗交易单元ID
        /// </summary>
        public string CmdtyARID
        {
            get { return cmdtyARID; }
            set
            {
                Set(() => this.CmdtyARID, ref this.cmdtyARID, value);
            }
        }
        /// <summary>
        /// 交易方向
        /// </summary>
        public string FnMkTnDrcCd
        {
            get { return fnMkTnDrcCd; }
            set
            {
                Set(() => this.FnMkTnDrcCd, ref this.fnMkTnDrcCd, value);
            }
        }
        /// <summary>
        /// 交易方向-显示用
        /// </summary>
        public string FnMkTnDrcCdDisplay
        {
            get { return fnMkTnDrcCdDisplay; }
            set
            {
                // Notifies only under FnMkTnDrcCdDisplay; views bound to FnMkTnDrcCd receive no
                // event from this setter.
                Set(() => this.FnMkTnDrcCdDisplay, ref this.fnMkTnDrcCdDisplay, value);
            }
        }
        /// <summary>
        /// 成交价格
        /// </summary>
        public string TxnPrc
        {
            get { return txnPrc; }
            set
            {
                Set(() => this.TxnPrc, ref this.txnPrc, value);
            }
        }
        /// <summary>
        /// 交易成本价格
        /// </summary>
        public string BulkCmdtyCstMDlPrc
        {
            get { return bulkCmdtyCstMDlPrc; }
            set
            {
                Set(() => this.BulkCmdtyCstMDlPrc, ref this.bulkCmdtyCstMDlPrc, value);
            }
        }
        /// <summary>
        /// 交易数量
        /// </summary>
        public string BulkCmdtyMDlTxnNum
        {
            get { return bulkCmdtyMDlTxnNum; }
            set
            {
                Set(() => this.BulkCmdtyMDlTxnNum, ref this.bulkCmdtyMDlTxnNum, value);
            }
        }
        /// <summary>
        /// 成交金额
        /// </summary>
        public string FnMkTnAmt
        {
            get { return fnMkTnAmt; }
            set
            {
                Set(() => this.FnMkTnAmt, ref this.fnMkTnAmt, value);
            }
        }
        /// <summary>
        /// 交易用途
        /// </summary>
        public string TxnPpsCd
        {
            get { return txnPpsCd; }
            set
            {
                Set(() => this.TxnPpsCd, ref this.txnPpsCd, value);
            }
        }
        /// <summary>
        /// 交易用途-显示用
        /// </summary>
        public string TxnPpsCdDisplay
        {
            get { return txnPpsCdDisplay; }
            set
            {
                // Like the direction display setter, this raises PropertyChanged only for
                // TxnPpsCdDisplay and leaves TxnPpsCd untouched.
                Set(() => this.TxnPpsCdDisplay, ref this.txnPpsCdDisplay, value);
            }
        }
        /// <summary>
        /// 估值价格
        /// </summary>
        public string ValtPrc
        {
            get { return valtPrc; }
            set
            {
                Set(() => this.ValtPrc, ref this.valtPrc, value);
            }
        }
        /// <summary>
        /// 头寸盈亏
        /// </summary>
        public string PosPftLoss
        {
            get { return posPftLoss; }
            set
            {
                Set(() => this.PosPftLoss, ref this.posPftLoss, value);
            }
        }
        /// <summary>
        /// 一跳价值
        /// </summary>
        public string PntDifVal
        {
            get { return pntDifVal; }
            set
            {
                Set(() => this.PntDifVal, ref this.pntDifVal, value);
            }
        }
        /// <summary>
        /// 交易手续费
        /// </summary>
        public string CstAcmMrgnFndsCst
        {
            get { return cstAcmMrgnFndsCst; }
            set
            {
                Set(() => this.CstAcmMrgnFndsCst, ref this.cstAcmMrgnFndsCst, value);
            }
        }
        /// <summary>
        /// 平仓持仓盈亏金额
        /// </summary>
        public string ClsposPftLossAmt
        {
            get { return clsposPftLossAmt; }
            set
            {
                // Assigning the amount does not raise any event for ClsposPftLossAmtKey, so views
                // bound to the key do not refresh when only the amount changes.
                Set(() => this.ClsposPftLossAmt, ref this.clsposPftLossAmt, value);
            }
        }
        /// <summary>
        /// 平仓持仓盈亏金额标识
        /// </summary>
        public string ClsposPftLossAmtKey
        {
            get { return clsposPftLossAmtKey; }
            set
            {
                Set(() => this.ClsposPftLossAmtKey, ref this.clsposPftLossAmtKey, value);
            }
        }
        /// <summary>
        /// 实际持仓数量
        /// </summary>
        public string ActPosNm
        {
            get { return actPosNm; }
            set
            {
                Set(() => this.ActPosNm, ref this.actPosNm, value);
            }
        }
        /// <summary>
        /// 开仓均价
        /// </summary>
        public string PosAvPrc
        {
            get { return posAvPrc; }
            set
            {
                // Like every other setter here, this notifies under its own name only and does not
                // depend on any other property.
                Set(() => this.PosAvPrc, ref this.posAvPrc, value);
            }
        }
        #endregion Property
    }
}
