/*
 * Holds one expiring-trade row for display and editing in a WPF grid. Each property with a backing
 * field raises change notification through MvvmLight's Set, so bound cells update when a value is
 * assigned. The view model's GetExpireTrade fills an instance from a received record, and it
 * stores display-ready text rather than raw codes in several fields. The same instance is handed
 * to the close-position dialog. Numbers are held as decimals and dates as preformatted strings.
 */
using System.Windows;
using GalaSoft.MvvmLight;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// Rows are matched by BulkCmdtyTxnInsnID, ignoring case, when pushed records are merged into
    /// the view model's list, so that ID must be set on any row placed in those lists.
    /// </summary>
    public class ExpireTradeModel : ObservableObject
    {
        /// <summary>
        /// 此参数无业务意义，用于判断数据是否在录入状态
        /// </summary>
        private Visibility isInputProcessVisibility;

        /// <summary>
        /// 此参数无业务意义，用于判断数据是否是在录入状态，提供模版显示编辑控件
        /// </summary>
        public Visibility IsInputProcessVisibility
        {
            get { return this.isInputProcessVisibility; }
            // Set compares the new value with the field and raises PropertyChanged for this
            // property only when they differ. The lambda names the property without a string
            // literal.
            set { Set(() => this.IsInputProcessVisibility, ref this.isInputProcessVisibility, value); }
        }

        /// <summary>
        /// 数据是否是在录入状态
        /// </summary>
        private bool isInputProcessStatus;

        /// <summary>
        /// True:在录入状态,反之则不是
        /// </summary>
        public bool IsInputProcessStatus
        {
            get { return this.isInputProcessStatus; }
            set { Set(() => this.IsInputProcessStatus, ref this.isInputProcessStatus, value); }
        }

        /// <summary>
        /// 交易指令ID
        /// </summary>
        private string bulkCmdtyTxnInsnID;

        /// <summary>
        /// 交易指令ID
        /// </summary>
        public string BulkCmdtyTxnInsnID
        {
            get { return this.bulkCmdtyTxnInsnID; }
            set { Set(() => this.BulkCmdtyTxnInsnID, ref this.bulkCmdtyTxnInsnID, value); }
        }

        /// <summary>
        /// 页面显示交易指令编号
        /// </summary>
        private string bulkCmdtyTxnInsnIDDisplay;

        /// <summary>
        /// 页面显示交易指令编号
        /// </summary>
        public string BulkCmdtyTxnInsnIDDisplay
        {
            get { return this.bulkCmdtyTxnInsnIDDisplay; }
            // Filled with the instruction ID minus its first 13 characters. An ID shorter than 13
            // is shown whole, and an ID of exactly 13 characters becomes an empty string.
            set { Set(() => this.BulkCmdtyTxnInsnIDDisplay, ref this.bulkCmdtyTxnInsnIDDisplay, value); }
        }

        /// <summary>
        /// 批量结算交易协议ID
        /// </summary>
        private string bulkCmdtyTnArID;

        /// <summary>
        /// 批量结算交易协议ID
        /// </summary>
        public string BulkCmdtyTnArID
        {
            get { return this.bulkCmdtyTnArID; }
            set { Set(() => this.BulkCmdtyTnArID, ref this.bulkCmdtyTnArID, value); }
        }

        /// <summary>
        /// 大宗货物结算交易协议ID
        /// </summary>
        private string cmdtyARID;

        /// <summary>
        /// 大宗货物结算交易协议ID
        /// </summary>
        public string CmdtyARID
        {
            get { return this.cmdtyARID; }
            set { Set(() => this.CmdtyARID, ref this.cmdtyARID, value); }
        }

        /// <summary>
        /// 交易协议商品类型代码
        /// </summary>
        private string aSPDTpCd;

        /// <summary>
        /// 交易协议商品类型代码
        /// </summary>
        public string ASPDTpCd
        {
            // Holds the display name looked up by the parameter handler, not the raw code it was
            // received as; TxnPpsCd and FlrOTCIndCd work the same way.
            get { return this.aSPDTpCd; }

            set { Set(() => this.ASPDTpCd, ref this.aSPDTpCd, value); }
        }

        /// <summary>
        /// 交易目的代码
        /// </summary>
        private string txnPpsCd;

        /// <summary>
        /// 交易目的代码
        /// </summary>
        public string TxnPpsCd
        {
            get { return this.txnPpsCd; }
            set { Set(() => this.TxnPpsCd, ref this.txnPpsCd, value); }
        }

        /// <summary>
        /// Plain auto-property with no change notification, so a grid bound to it would not refresh
        /// when it is reassigned. It keeps the raw direction code, while FnMkTnDrcCdVal carries its
        /// looked-up display name.
        /// </summary>
        public string FnMkTnDrcCd { get; set; }

        /// <summary>
        /// 本公司方向
        /// </summary>
        private string fnMkTnDrcCdVal;

        /// <summary>
        /// 本公司方向
        /// </summary>
        public string FnMkTnDrcCdVal
        {
            get { return this.fnMkTnDrcCdVal; }
            set { Set(() => this.FnMkTnDrcCdVal, ref this.fnMkTnDrcCdVal, value); }
        }

        /// <summary>
        /// 交易商品成本模式价格
        /// </summary>
        private decimal bulkCmdtyCstMDlPrc;

        /// <summary>
        /// 交易商品成本模式价格
        /// </summary>
        public decimal BulkCmdtyCstMDlPrc
        {
            // Left at 0 when the received string is blank, so 0 can mean either a real zero or a
            // missing value; the other decimal fields follow the same rule.
            get { return this.bulkCmdtyCstMDlPrc; }
            set { Set(() => this.BulkCmdtyCstMDlPrc, ref this.bulkCmdtyCstMDlPrc, value); }
        }

        /// <summary>
        /// 批量交易商品交易数量
        /// </summary>
        private decimal bulkCmdtyMDlTxnNum;

        /// <summary>
        /// 批量交易商品交易数量
        /// </summary>
        public decimal BulkCmdtyMDlTxnNum
        {
            get { return this.bulkCmdtyMDlTxnNum; }
            set { Set(() => this.BulkCmdtyMDlTxnNum, ref this.bulkCmdtyMDlTxnNum, value); }
        }

        /// <summary>
        /// 可反向平仓交易数量	
        /// </summary>
        private decimal canRvsClPstTxnNum;

        /// <summary>
        /// 可反向平仓交易数量	
        /// </summary>
        public decimal CanRvsClPstTxnNum
        {
            get { return this.canRvsClPstTxnNum; }
            set { Set(() => this.CanRvsClPstTxnNum, ref this.canRvsClPstTxnNum, value); }
        }

        /// <summary>
        /// 交易开始日期
        /// </summary>
        private string txnSrtDt;

        /// <summary>
        /// 交易开始日期
        /// </summary>
        public string TxnSrtDt
        {
            // Formatted as yyyy/MM/dd when the received value had exactly 8 characters. Otherwise
            // the received text, possibly null or blank, is stored unchanged. PrcDt and ExDat
            // follow the same rule.
            get { return this.txnSrtDt; }
            set { Set(() => this.TxnSrtDt, ref this.txnSrtDt, value); }
        }

        /// <summary>
        /// 定价日
        /// </summary>
        private string prcDt;

        /// <summary>
        /// 定价日
        /// </summary>
        public string PrcDt
        {
            get { return this.prcDt; }
            set { Set(() => this.PrcDt, ref this.prcDt, value); }
        }

        /// <summary>
        /// 交收日
        /// </summary>
        private string exDat;

        /// <summary>
        /// 交收日
        /// </summary>
        public string ExDat
        {
            get { return this.exDat; }
            set { Set(() => this.ExDat, ref this.exDat, value); }
        }

        /// <summary>
        /// 交易员全名
        /// </summary>
        private string trdrNm;

        /// <summary>
        /// 交易员全名
        /// </summary>
        public string TrdrNm
        {
            // Also the grouping key for the trader filter list; rows with equal names share one
            // entry there.
            get { return this.trdrNm; }
            set { Set(() => this.TrdrNm, ref this.trdrNm, value); }
        }

        /// <summary>
        /// 已占用保证金金额
        /// </summary>
        private decimal cstAcmMrgnFndsCst;

        /// <summary>
        /// 已占用保证金金额
        /// </summary>
        public decimal CstAcmMrgnFndsCst
        {
            get { return this.cstAcmMrgnFndsCst; }
            set { Set(() => this.CstAcmMrgnFndsCst, ref this.cstAcmMrgnFndsCst, value); }
        }

        /// <summary>
        /// 交易币种代码
        /// </summary>
        private string ccyCd;

        /// <summary>
        /// 交易币种代码
        /// </summary>
        public string CcyCd
        {
            // The received code "156" is shown as "CNY" and every other non-null code as "USD"; a
            // null code leaves this null.
            get { return this.ccyCd; }
            set { Set(() => this.CcyCd, ref this.ccyCd, value); }
        }

        /// <summary>
        /// 备注
        /// </summary>
        private string rmrk;

        /// <summary>
        /// 备注
        /// </summary>
        public string Rmrk
        {
            get { return this.rmrk; }
            set { Set(() => this.Rmrk, ref this.rmrk, value); }
        }

        /// <summary>
        /// 场内场外交易标识代码
        /// </summary>
        private string flrOTCIndCd;

        /// <summary>
        /// 场内场外交易标识代码
        /// </summary>
        public string FlrOTCIndCd
        {
            get { return this.flrOTCIndCd; }
            set { Set(() => this.FlrOTCIndCd, ref this.flrOTCIndCd, value); }
        }

        /// <summary>
        /// 挂单类型代码
        /// </summary>
        private string pdOrdTpCd;

        /// <summary>
        /// 挂单类型代码
        /// </summary>
        public string PdOrdTpCd
        {
            // Holds text rather than a code: "05" becomes "获利", every other non-null code becomes
            // "止损", and null stays null.
            get { return this.pdOrdTpCd; }
            set { Set(() => this.PdOrdTpCd, ref this.pdOrdTpCd, value); }
        }

        /// <summary>
        /// 一口价标识
        /// </summary>
        private string bIOInd;

        /// <summary>
        /// 一口价标识
        /// </summary>
        public string BIOInd
        {
            // Copied from the record as received, with no lookup.
            get { return this.bIOInd; }
            set { Set(() => this.BIOInd, ref this.bIOInd, value); }
        }
    }
}
