/*
 * Bindable summary row for a commodity agreement control query, with fewer values than the detail
 * row: variety ID, delivery type, frequent-trading direction code and its display text, upper
 * quantity limit, variety name and weight unit. Setters go through MvvmLight's Set, which raises
 * PropertyChanged only on an actual change.
 */
using GalaSoft.MvvmLight;

namespace Velritor.Plugin.Cmdty
{
    public class CheckControlQueryModel : ObservableObject
    {
        private string cmdtyARVrtyID;
        /// <summary>
        /// The name is spelled ASPDTpCD here but ASPDTpCd in the detail model, so code that copies
        /// values between the two rows must map these names by hand.
        /// </summary>
        private string aSPDTpCD;
        private string fnMkTnDrcCdDisplay;
        private string fnMkTnDrcCd;
        /// <summary>
        /// The decimal defaults to 0, so a row whose limit was never set reads as zero.
        /// </summary>
        private decimal bulkCmdtyApvlSlTxnNum;
        private string txnVrtyNm;
        /// <summary>
        /// The weight unit is kept as a string code, with no lookup or validation here.
        /// </summary>
        private string wghtUnCd;

        /// <summary>
        /// 大宗商品协议树品种ID
        /// </summary>
        public string CmdtyARVrtyID
        {
            get { return cmdtyARVrtyID; }
            set { Set(() => CmdtyARVrtyID, ref cmdtyARVrtyID, value); }
        }

        /// <summary>
        /// 协议交割类型代码
        /// </summary>
        public string ASPDTpCD
        {
            get { return aSPDTpCD; }
            set { Set(() => ASPDTpCD, ref aSPDTpCD, value); }
        }


        /// <summary>
        /// 频繁交易方向描述用于显示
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
        /// 大宗商品协议交易上限数量
        /// </summary>
        public decimal BulkCmdtyApvlSlTxnNum
        {
            get { return bulkCmdtyApvlSlTxnNum; }
            set { Set(() => BulkCmdtyApvlSlTxnNum, ref bulkCmdtyApvlSlTxnNum, value); }
        }

        ///<summary>
        /// 交易品种名称
        /// </summary>
        public string TxnVrtyNm
        {
            get { return txnVrtyNm; }
            set { Set(() => TxnVrtyNm, ref txnVrtyNm, value); }
        }

        ///<summary>
        /// 重量单位
        /// </summary>
        public string WghtUnCd
        {
            get { return wghtUnCd; }
            set { Set(() => WghtUnCd, ref wghtUnCd, value); }
        }
    }
}
