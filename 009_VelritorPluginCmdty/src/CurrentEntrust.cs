/*
 * Bindable row for one entrusted order in a commodity list; every public property raises change
 * notification through MvvmLight's ObservableObject.Set. Most properties only store values.
 * Several codes have a matching display or value field, and callers fill the two separately, since
 * nothing here translates codes. The only behaviour is in the LcsCd setter, which checks the new
 * process code against CurrentEntrustViewModel.listOrderStatus and sets IsEnabled. When the row
 * becomes disabled, that setter clears IsSelected first.
 */
using GalaSoft.MvvmLight;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// Through ObservableObject, each Set call compares the old and new values and raises
    /// PropertyChanged only when they differ.
    /// </summary>
    public class CurrentEntrust : ObservableObject
    {
        /// <summary>
        /// The LcsCd setter clears this when the row becomes disabled.
        /// </summary>
        private bool isSelected;
        /// <summary>
        ///  是否被选中
        /// </summary>
        public bool IsSelected
        {
            get { return isSelected; }
            set { this.Set(() => IsSelected, ref isSelected, value); }
        }

        /// <summary>
        /// Starts true, so a row is clickable until LcsCd receives a code outside the allowed list.
        /// </summary>
        private bool isEnabled=true;
        /// <summary>
        /// 记录能点击是否
        /// </summary>
        public bool IsEnabled
        {
            get { return isEnabled; }
            set { this.Set(() => IsEnabled, ref isEnabled, value); }
        }

        private string bulkCmdtyTxnInsnID;
        /// <summary>
        /// 大宗商品交易指令ID
        /// </summary>
        public string BulkCmdtyTxnInsnID
        {
            get { return bulkCmdtyTxnInsnID; }
            set { this.Set(() => BulkCmdtyTxnInsnID, ref bulkCmdtyTxnInsnID, value); }
        }

        /// <summary>
        /// Display text for the instruction id; it is not derived from BulkCmdtyTxnInsnID here, so
        /// the filler must set both.
        /// </summary>
        private string bulkCmdtyTxnInsnIDDisplay;
        /// <summary>
        /// 大宗商品交易指令ID显示值
        /// </summary>
        public string BulkCmdtyTxnInsnIDDisplay
        {
            get { return bulkCmdtyTxnInsnIDDisplay; }
            set { this.Set(() => BulkCmdtyTxnInsnIDDisplay, ref bulkCmdtyTxnInsnIDDisplay, value); }
        }

        /// <summary>
        /// Shown text for LcsCd; the LcsCd setter does not update it.
        /// </summary>
        private string lcsCdDisplay;
        /// <summary>
        /// 流程代码显示值
        /// </summary>
        public string LcsCdDisplay
        {
            get { return lcsCdDisplay; }
            set { this.Set(() => LcsCdDisplay, ref lcsCdDisplay, value); }
        }

        private string lcsCd;
        /// <summary>
        /// 流程代码
        /// </summary>
        public string LcsCd
        {
            get { return lcsCd; }
            set {
                // Set runs first so that the LcsCd getter used in the check below already returns
                // the new value.
                this.Set(() => LcsCd, ref lcsCd, value);
                // The check runs on every assignment, even when Set found the value unchanged and
                // raised nothing, because Set's result is not used.
                if (CurrentEntrustViewModel.listOrderStatus.Contains(LcsCd))
                {
                    // Re-enabling does not bring back a selection that was cleared earlier.
                    IsEnabled = true;
                }
                else
                {
                    // Disabling a row also removes it from the selection, so no hidden choice
                    // stays behind a row the user can no longer click.
                    if (IsSelected)
                    {
                        IsSelected =false;
                    }
                    IsEnabled = false;
                }
            }
        }
        private string cmdtyArID;
        /// <summary>
        /// 商品账户ID
        /// </summary>
        public string CmdtyArID
        {
            get { return cmdtyArID; }
            set { this.Set(() => CmdtyArID, ref cmdtyArID, value); }
        }

        private string aspdTpCd;
        /// <summary>
        /// 挂牌模式代码
        /// </summary>
        public string AspdTpCd
        {
            get { return aspdTpCd; }
            set { this.Set(() => AspdTpCd, ref aspdTpCd, value); }
        }

        private string txnPpsCd;
        /// <summary>
        /// 交易用途代码
        /// </summary>
        public string TxnPpsCd
        {
            get { return txnPpsCd; }
            set { this.Set(() => TxnPpsCd, ref txnPpsCd, value); }
        }

        /// <summary>
        /// A second form of the purpose code next to TxnPpsCd; nothing in this class links the two,
        /// so both must be assigned.
        /// </summary>
        private string txnPpsCdValue;
        /// <summary>
        /// 交易用途代码
        /// </summary>
        public string TxnPpsCdValue
        {
            get { return txnPpsCdValue; }
            set { this.Set(() => TxnPpsCdValue, ref txnPpsCdValue, value); }
        }

        private string fnMkTnDrcCd;
        /// <summary>
        /// 买卖方向代码
        /// </summary>
        public string FnMkTnDrcCd
        {
            get { return fnMkTnDrcCd; }
            set { this.Set(() => FnMkTnDrcCd, ref fnMkTnDrcCd, value); }
        }

        /// <summary>
        /// Decimal, unlike BulkCmdtyCstMDlPrc and PntDifVal, which hold text, so callers must parse
        /// the value before assigning it here.
        /// </summary>
        private decimal bulkCmdtyCstPdOrdPrc;
        /// <summary>
        /// 大宗商品付款订单价格
        /// </summary>
        public decimal BulkCmdtyCstPdOrdPrc
        {
            get { return bulkCmdtyCstPdOrdPrc; }
            set { this.Set(() => BulkCmdtyCstPdOrdPrc, ref bulkCmdtyCstPdOrdPrc, value); }
        }

        /// <summary>
        /// Decimal like the other quantities below, so arithmetic on quantities needs no parsing.
        /// </summary>
        private decimal bulkCmdtyEtrsTxNum;
        /// <summary>
        /// 大宗商品挂牌交易数量
        /// </summary>
        public decimal BulkCmdtyEtrsTxNum
        {
            get { return bulkCmdtyEtrsTxNum; }
            set { this.Set(() => BulkCmdtyEtrsTxNum, ref bulkCmdtyEtrsTxNum, value); }
        }

        /// <summary>
        /// Times and dates in this class are plain strings; nothing here parses, checks or
        /// reformats them.
        /// </summary>
        private string entrstTm;
        /// <summary>
        /// 挂牌时间
        /// </summary>
        public string EntrstTm
        {
            get { return entrstTm; }
            set { this.Set(() => EntrstTm, ref entrstTm, value); }
        }

        private decimal notSetlTxnNum;
        /// <summary>
        /// 大宗商品未到期交易数量
        /// </summary>
        public decimal NotSetlTxnNum
        {
            get { return notSetlTxnNum; }
            set { this.Set(() => NotSetlTxnNum, ref notSetlTxnNum, value); }
        }

        private decimal bulkCmdtyMDlTxnNum;
        /// <summary>
        /// 大宗商品已成交交易数量
        /// </summary>
        public decimal BulkCmdtyMDlTxnNum
        {
            get { return bulkCmdtyMDlTxnNum; }
            set { this.Set(() => BulkCmdtyMDlTxnNum, ref bulkCmdtyMDlTxnNum, value); }
        }

        private string trdrNm;
        /// <summary>
        /// 交易员姓名
        /// </summary>
        public string TrdrNm
        {
            get { return trdrNm; }
            set { this.Set(() => TrdrNm, ref trdrNm, value); }
        }

        private string rmrk;
        /// <summary>
        /// 备注
        /// </summary>
        public string Rmrk
        {
            get { return rmrk; }
            set { this.Set(() => Rmrk, ref rmrk, value); }
        }

        private string flrOTCIndCd;
        /// <summary>
        /// OTC标识
        /// </summary>
        public string FlrOTCIndCd
        {
            get { return flrOTCIndCd; }
            set { this.Set(() => FlrOTCIndCd, ref flrOTCIndCd, value); }
        }
        /// <summary>
        /// Second field for the floor or OTC indicator; it and FlrOTCIndCd are set independently.
        /// </summary>
        private string flrOTCIndCdValue;
        /// <summary>
        /// 场内场外标识
        /// </summary>
        public string FlrOTCIndCdValue
        {
            get { return flrOTCIndCdValue; }
            set { this.Set(() => FlrOTCIndCdValue, ref flrOTCIndCdValue, value); }
        }

        /// <summary>
        /// Stored as text, like the other dates here, so its shown format is whatever the caller
        /// assigned.
        /// </summary>
        private string sDDt;
        /// <summary>
        /// 成交确认日期
        /// </summary>
        public string SDDt
        {
            get { return sDDt; }
            set { this.Set(() => SDDt, ref sDDt, value); }
        }

        private string aRModDt;
        /// <summary>
        /// 账户变更日期
        /// </summary>
        public string ARModDt
        {
            get { return aRModDt; }
            set { this.Set(() => ARModDt, ref aRModDt, value); }
        }

        /// <summary>
        /// Text rather than decimal, so an empty or non-numeric price can be held without error.
        /// </summary>
        private string bulkCmdtyCstMDlPrc;
        /// <summary>
        /// 大宗商品付款成交价格
        /// </summary>
        public string BulkCmdtyCstMDlPrc
        {
            get { return bulkCmdtyCstMDlPrc; }
            set { this.Set(() => BulkCmdtyCstMDlPrc, ref bulkCmdtyCstMDlPrc, value); }
        }

        private string entrstDt;
        /// <summary>
        /// 挂牌日期
        /// </summary>
        public string EntrstDt
        {
            get { return entrstDt; }
            set { this.Set(() => EntrstDt, ref entrstDt, value); }
        }

        private string pdOrdTpCd;
        /// <summary>
        /// 订单模式代码
        /// </summary>
        public string PdOrdTpCd
        {
            get { return pdOrdTpCd; }
            set { this.Set(() => PdOrdTpCd, ref pdOrdTpCd, value); }
        }

        private string ccyCd;
        /// <summary>
        /// 货品(大宗)计价货币
        /// </summary>
        public string CcyCd
        {
            get { return ccyCd; }
            set { this.Set(() => CcyCd, ref ccyCd, value); }
        }

        private string prcDt;
        /// <summary>
        /// 价格日期
        /// </summary>
        public string PrcDt
        {
            get { return prcDt; }
            set { this.Set(() => PrcDt, ref prcDt, value); }
        }

        /// <summary>
        /// Kept as text, so no numeric rounding or parsing happens on assignment.
        /// </summary>
        private string pntDifVal;
        /// <summary>
        /// 点差值
        /// </summary>
        public string PntDifVal
        {
            get { return pntDifVal; }
            set { this.Set(() => PntDifVal, ref pntDifVal, value); }
        }

        private string bIOInd;
        /// <summary>
        /// bo标识
        /// </summary>
        public string BIOInd
        {
            get { return bIOInd; }
            set { this.Set(() => BIOInd, ref bIOInd, value); }
        }

        private string pdOrdVldDtTm;
        /// <summary>
        /// 订货有效日期时间
        /// </summary>
        public string PdOrdVldDtTm
        {
            get { return pdOrdVldDtTm; }
            set { this.Set(() => PdOrdVldDtTm, ref pdOrdVldDtTm, value); }
        }

        /// <summary>
        /// Kept as text; no progress is calculated here from the listed and traded quantities.
        /// </summary>
        private string dealProgress;
        /// <summary>
        /// 交易成交进度
        /// </summary>
        public string DealProgress
        {
            get { return dealProgress; }
            set { this.Set(() => DealProgress, ref dealProgress, value); }
        }

        /// <summary>
        /// Plain code storage with no display counterpart in this class.
        /// </summary>
        private string rvsClPstModTpCd;
        /// <summary>
        /// 反向头寸平仓宿主模式代码
        /// </summary>
        public string RvsClPstModTpCd
        {
            get { return rvsClPstModTpCd; }
            set { this.Set(() => RvsClPstModTpCd, ref rvsClPstModTpCd, value); }
        }

        private string prcUnCd;
        /// <summary>
        /// 合约货币单位
        /// </summary>
        public string PrcUnCd
        {
            get { return prcUnCd; }
            set { this.Set(() => PrcUnCd, ref prcUnCd, value); }
        }
    }
}
