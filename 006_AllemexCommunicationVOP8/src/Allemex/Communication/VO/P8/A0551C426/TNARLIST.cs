/*
 * Describes one trade record. Every value, including prices, amounts, dates and times, is kept as
 * a string, so any parsing or number formatting is left to whoever reads the record.
 */
namespace Allemex.Communication.VO.P8.A0551C426
{
    public class TNARLIST
    {
        /// <summary>
        /// The first identifiers share names with fields of RequestA0551C426.
        /// </summary>
        public string BulkCmdtyTxnInsnID { get; set; } // 大量商品交易櫃台單號
        public string BulkCmdtyTnArID { get; set; } // 大量商品交易分區識別碼
        public string LCSCd { get; set; } // 相關符號代碼
        public string CmdtyARID { get; set; } // 商品AR識別碼
        public string ASPDTpCd { get; set; } // 契約日期類別代碼
        public string TxnPpsCd { get; set; } // 交易用途代碼
        public string FnMkTnDrcCd { get; set; } // 金融市場交易方向代碼
        public string BulkCmdtyCstPdOrdPrc { get; set; } // 大量商品客戶包銷約定價格
        public string BulkCmdtyCstMDlPrc { get; set; } // 大量商品客戶MD計價
        public string BulkCmdtyMDlTxnNum { get; set; } // 大量商品MD交易編號
        public string CanRvsClPstTxnNum { get; set; } // 可返還平倉交易編號
        public string CstAcmMrgnFndsCst { get; set; } // 客戶累計保證金資金成本
        public string ClsposPftLossAmt { get; set; } // 平倉損益金額
        /// <summary>
        /// Dates are strings, and no format is enforced here.
        /// </summary>
        public string TxnSrtDt { get; set; } // 交易起始日期
        public string PrcDt { get; set; } // 訂定日期
        public string ExDat { get; set; } // 履約日期
        public string SDDt { get; set; } // 交割日期
        public string TrdrNm { get; set; } // 交易商姓名

        /// <summary>
        /// Price, spread, time and amount below are strings too, with no range or format checks.
        /// </summary>
        public string TxnPrc { get; set; } // 交易價格 
        public string PntDifVal { get; set; } // 點差值
        public string TxnTm { get; set; } // 交易時間	
        public string FnMkTnAmt { get; set; } // 金融市場交易金額
        /// <summary>
        /// This is a separate property from ClsposPftLossAmt despite the same description, so
        /// setting one leaves the other unchanged.
        /// </summary>
        public string ClsposPftAndLossAmt { get; set; } // 平倉損益金額
        public string BulkCmdtySetlPrc { get; set; } // 大量商品交割價格
    }
}
