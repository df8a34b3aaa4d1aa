using Newtonsoft.Json;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551C409
{
    /// <summary>
    /// Request body that changes the quantity or price of a pending order. BulkCmdtyTxnInsnID
    /// identifies the order, matching the field of the same name in the pending order row.
    /// BulkCmdtyMDlTxnNum and MDlPrc are strings here, although the row holds the quantity as
    /// decimal. Callers must format the number themselves, and the format they choose is what gets
    /// sent.
    /// </summary>
    public class RequestA0551C409 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 報繁寂心鯉ID
        /// </summary>
        public string BulkCmdtyTxnInsnID { get ; set ; }

        /// <summary>
        /// 報繁寂払譜崔
        /// </summary>
        public string BulkCmdtyMDlTxnNum { get ; set ; }

        /// <summary>
        /// 舗賦恷喘潤
        /// </summary>
        public string MDlPrc { get ; set ; }

        /// <summary>
        /// 心鯉ID
        /// </summary>
        public string TxnID { get ; set ; }

        /// <summary>
        /// 心鯉晩暦
        /// </summary>
        public string TxnDt { get ; set ; }

        /// <summary>
        /// 心鯉扮寂
        /// </summary>
        public string TxnTm { get ; set ; }

        /// <summary>
        /// 歌方屎
        /// </summary>
        public string MdlDtTm { get ; set ; }

        /// <summary>
        /// 弌弘尖AF議form_ID,tb_brs_wtr.form_ID
        /// </summary>
        public string FutrsExgFormID { get ; set ; }
    }
}
