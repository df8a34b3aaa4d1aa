/*
 * Bindable record for one row of a detail query on commodity agreement controls, holding
 * agreement, variety, direction, quantity and date values. Every property routes its setter
 * through MvvmLight's Set, which stores the value and raises PropertyChanged only when the new
 * value differs from the stored one, so WPF bindings refresh only on real changes. Several codes
 * come paired with a separate display text property, and nothing here derives one from the other,
 * so whoever fills the row must set both.
 */
using GalaSoft.MvvmLight;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// Holds no logic or validation: values stay as the caller sets them, and strings stay null
    /// until assigned.
    /// </summary>
    public class CheckControlDetailQueryModel : ObservableObject
    {
        private string apvlArID;
        /// <summary>
        /// lCSCd keeps the raw status code and lCSCdDisplay keeps the text shown for it; the two
        /// change independently.
        /// </summary>
        private string lCSCd;
        private string lCSCdDisplay;
        private string aSPDTpCd;
        private string txnVrtyECD;
        private string txnVrtyNm;
        private string cmdtyARVrtyID;
        private string vrtyNm;
        /// <summary>
        /// Same code and display split as the status pair: fnMkTnDrcCdDisplay is not refreshed when
        /// fnMkTnDrcCd changes.
        /// </summary>
        private string fnMkTnDrcCdDisplay;
        private string fnMkTnDrcCd;
        /// <summary>
        /// Both quantity limits are decimals that default to 0 until set, so in this class an unset
        /// limit cannot be told apart from a zero limit.
        /// </summary>
        private decimal bulkCmdtyMDlTxnNum;
        private decimal bulkCmdtyApvlSlTxnNum;
        /// <summary>
        /// Dates are held as strings with no format check, so any ordering or comparison must parse
        /// them elsewhere.
        /// </summary>
        private string txnDt;
        private string expDt;
        private string hdlInstNm;

        /// <summary>
        /// 大宗商品协议ID
        /// </summary>
        public string ApvlArID
        {
            get { return apvlArID; }
            // The lambda lets Set read the property name for the PropertyChanged event, so
            // renaming the property keeps the notification name in step.
            set { Set(() => ApvlArID, ref apvlArID, value); }
        }

        /// <summary>
        /// 大宗商品协议状态代码
        /// 在大宗协议有效期内能否生成买卖操作指示
        /// </summary>
        public string LCSCd
        {
            get { return lCSCd; }
            set { Set(() => LCSCd, ref lCSCd, value); }
        }

        /// <summary>
        /// 在协议有效期内，客户可以提交指令，但是不能生成注册订单
        /// </summary>
        public string LCSCdDisplay
        {
            get { return lCSCdDisplay; }
            set { Set(() => LCSCdDisplay, ref lCSCdDisplay, value); }
        }

        /// <summary>
        /// 协议交割类型代码
        /// </summary>
        public string ASPDTpCd
        {
            get { return aSPDTpCd; }
            set { Set(() => ASPDTpCd, ref aSPDTpCd, value); }
        }

        /// <summary>
        /// 交易品种扩展代码
        /// </summary>
        public string TxnVrtyECD
        {
            get { return txnVrtyECD; }
            set { Set(() => TxnVrtyECD, ref txnVrtyECD, value); }
        }

        /// <summary>
        /// 交易品种名称
        /// </summary>
        public string TxnVrtyNm
        {
            get { return txnVrtyNm; }
            set { Set(() => TxnVrtyNm, ref txnVrtyNm, value); }
        }


        /// <summary>
        /// 大宗商品协议树品种ID
        /// </summary>
        public string CmdtyARVrtyID
        {
            get { return cmdtyARVrtyID; }
            set { Set(() => CmdtyARVrtyID, ref cmdtyARVrtyID, value); }
        }

        /// <summary>
        /// 品种名称
        /// </summary>
        public string VrtyNm
        {
            get { return vrtyNm; }
            set { Set(() => VrtyNm, ref vrtyNm, value); }
        }


        /// <summary>
        /// 频繁交易方向代码描述
        /// </summary>
        public string FnMkTnDrcCdDisplay
        {
            get { return fnMkTnDrcCdDisplay; }
            set { Set(() => FnMkTnDrcCdDisplay, ref fnMkTnDrcCdDisplay, value); }
        }

        /// <summary>
        /// 频繁交易方向代码
        /// </summary>
        public string FnMkTnDrcCd
        {
            get { return fnMkTnDrcCd; }
            set { Set(() => FnMkTnDrcCd, ref fnMkTnDrcCd, value); }
        }


        /// <summary>
        /// 大宗商品协议最低交易规模数量
        /// </summary>
        public decimal BulkCmdtyMDlTxnNum
        {
            get { return bulkCmdtyMDlTxnNum; }
            set { Set(() => BulkCmdtyMDlTxnNum, ref bulkCmdtyMDlTxnNum, value); }
        }

        /// <summary>
        /// 大宗商品协议交易上限数量
        /// </summary>
        public decimal BulkCmdtyApvlSlTxnNum
        {
            get { return bulkCmdtyApvlSlTxnNum; }
            set { Set(() => BulkCmdtyApvlSlTxnNum, ref bulkCmdtyApvlSlTxnNum, value); }
        }

        /// <summary>
        /// 交易日期
        /// </summary>
        public string TxnDt
        {
            get { return txnDt; }
            set { Set(() => TxnDt, ref txnDt, value); }
        }


        /// <summary>
        /// 交易到期日期 
        /// </summary>
        public string ExpDt
        {
            get { return expDt; }
            set { Set(() => ExpDt, ref expDt, value); }
        }

        ///<summary>
        /// 处理机构名称
        /// </summary>
        public string HdlInstNm
        {
            get { return hdlInstNm; }
            set { Set(() => HdlInstNm, ref hdlInstNm, value); }
        }
    }
}
