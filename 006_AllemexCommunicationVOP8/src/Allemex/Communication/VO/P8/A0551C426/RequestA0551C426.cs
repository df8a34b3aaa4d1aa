/*
 * Carries the query fields of the A0551C426 request body, which derives from RequestMsgBodyEntity.
 * The fields are plain string properties plus two list properties.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551C426
{
    public class RequestA0551C426 : RequestMsgBodyEntity
    {
        public string BulkCmdtyTxnInsnID { get; set; } // 大量商品交易櫃台單號
        public string BulkCmdtyTnArID { get; set; } // 大量商品交易分區識別碼
        public string CmdtyLrgClssCd { get; set; } // 商品大類代碼
        public string TxnVrtyECD { get; set; } // 交易品種英文簡稱	
        /// <summary>
        /// Each variety identifier sits in its own item object rather than a bare string, and the
        /// list stays null until set.
        /// </summary>
        public List<CmdtyARVrtyIDList> CmdtyARVrtyIDList { get; set; } // 項目：商品AR內品種識別碼
        public string ASPDTpCd { get; set; } // 契約日期類別代碼	
        public string TxnPpsCd { get; set; } // 交易用途代碼	
        public string FnMkTnDrcCd { get; set; } // 金融市場交易方向代碼
        /// <summary>
        /// A single code here, unlike the list-wrapped variety identifiers above.
        /// </summary>
        public string LCSCd { get; set; } // 相關符號代碼	
        public List<Vogrps> Vogrps { get; set; } // 群組
        public string CstID { get; set; } // 客戶帳號	
        public string CmdtyARID { get; set; } // 商品AR識別碼
        public string CanRvsClPstTxnNum { get; set; } // 可返還平倉交易編號	
        public string EnqrCntnt { get; set; } // 查詢內容
        /// <summary>
        /// Both query properties are free strings, and nothing here checks their content.
        /// </summary>
        public string EnqrInd { get; set; } // 查詢指標
    }
}
