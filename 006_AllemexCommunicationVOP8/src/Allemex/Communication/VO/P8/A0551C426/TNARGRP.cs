using System.Collections.Generic;
using Allemex.Core;
using GalaSoft.MvvmLight;

namespace Allemex.Communication.VO.P8.A0551C426 {
    /// <summary>
    /// 取引結果グループ情報
    /// </summary>
    public class TNARGRP
    {
        /// <summary>
        /// 電子銀行統一電文識別子
        /// </summary>
        public string BulkCmdtyTxnInsnID { get; set; }
        /// <summary>
        /// 取引情報ID
        /// </summary>
        public string BulkCmdtyTnArID { get; set; }
        /// <summary>
        /// 現地現物コード
        /// </summary>
        public string LCSCd { get; set; }
        /// <summary>
        /// 銘柄情報ID
        /// </summary>
        public string CmdtyARID { get; set; }
        /// <summary>
        /// 売買区分コード
        /// </summary>
        public string ASPDTpCd { get; set; }
        /// <summary>
        /// 取引種別コード
        /// </summary>
        public string TxnPpsCd { get; set; }
        /// <summary>
        /// 金融市場取引方向コード
        /// </summary>
        public string FnMkTnDrcCd { get; set; }
        /// <summary>
        /// 取引建単価（価格）
        /// </summary>
        public string BulkCmdtyCstPdOrdPrc { get; set; }
        /// <summary>
        /// 取引建単価（約定価格）
        /// </summary>
        public string BulkCmdtyCstMDlPrc { get; set; }
        /// <summary>
        /// 電子銀行統一約定数量
        /// </summary>
        public string BulkCmdtyMDlTxnNum { get; set; }
        /// <summary>
        /// 取消後約定数量
        /// </summary>
        public string CanRvsClPstTxnNum { get; set; }
        /// <summary>
        /// 顧客（Ａ／Ｃ）取引証拠金金額
        /// </summary>
        public string CstAcmMrgnFndsCst { get; set; }
        /// <summary>
        /// 建玉損益
        /// </summary>
        public string ClsposPftLossAmt { get; set; }
        /// <summary>
        /// 取引開始日
        /// </summary>
        public string TxnSrtDt { get; set; }
        /// <summary>
        /// 取引成立日（価格決定日）
        /// </summary>
        public string PrcDt { get; set; }
        /// <summary>
        /// 決済期日
        /// </summary>
        public string ExDat { get; set; }
        /// <summary>
        /// 清算日
        /// </summary>
        public string SDDt { get; set; }
        /// <summary>
        /// 取引担当者名
        /// </summary>
        public string TrdrNm { get; set; }
        /// <summary>
        /// 取引価格
        /// </summary>
        public string TxnPrc { get; set; }
        /// <summary>
        /// ポイント差額
        /// </summary>
        public string PntDifVal { get; set; }
        /// <summary>
        /// 取引時刻
        /// </summary>
        public string TxnTm { get; set; }
        /// <summary>
        /// 取引金額
        /// </summary>
        public string FnMkTnAmt { get; set; }
        /// <summary>
        /// 為替差益（建玉損益）
        /// </summary>
        public string ClsposPftAndLossAmt { get; set; }
        /// <summary>
        /// 取引結果明細リスト
        /// </summary>
        public List< TNARLIST> TnarList { get; set; }
        /// <summary>
        /// 備考（摘要）
        /// </summary>
        public string Rmrk { get; set; }
        /// <summary>
        /// フロアＯＴＣ区分コード
        /// </summary>
        public string FlrOTCIndCd { get; set; }
        /// <summary>
        /// 通貨コード
        /// </summary>
        public string CcyCd { get; set; }
        /// <summary>
        /// 片ＢＩＯ区分
        /// </summary>
        public string BIOInd { get; set; }
        /// <summary>
        /// 電子銀行注文方式
        /// </summary>
        public string PdOrdTpCd { get; set; }
        /// <summary>
        /// 価格単位
        /// </summary>
        public string PrcUnCd { get; set; }
        /// <summary>
        /// 電子銀行決定価格
        /// </summary>
        public string BulkCmdtySetlPrc { get; set; }
    }
}
