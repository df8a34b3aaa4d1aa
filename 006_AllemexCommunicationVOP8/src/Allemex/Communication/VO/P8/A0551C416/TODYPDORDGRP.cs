using Newtonsoft.Json;

namespace Allemex.Communication.VO.P8.A0551C416
{
    /// <summary>
    /// One pending order row. Property names are the JSON field names, so keep their spelling and
    /// casing. Types are mixed: BulkCmdtyCstPdOrdPrc, BulkCmdtyEtrsTxNum, NotSetlTxnNum and
    /// BulkCmdtyMDlTxnNum are decimal, so the JSON value must parse as a number or deserialization
    /// fails. BulkCmdtyCstMDlPrc, PntDifVal and all the date and time fields stay strings and are
    /// never parsed here.
    /// </summary>
    public class TODYPDORDGRP
    {
        /// <summary>
        /// 报繁心鯉ID
        /// </summary>
        public string BulkCmdtyTxnInsnID { get ; set ; }

        /// <summary>
        /// 佩呟塰
        /// </summary>
        public string LcsCd { get ; set ; }

        /// <summary>
        /// 寂产恷ID
        /// </summary>
        public string CmdtyArID { get ; set ; }

        /// <summary>
        /// 劣掏歌方預謄坿
        /// </summary>
        public string AspdTpCd { get ; set ; }

        /// <summary>
        /// 賦心咢催塰
        /// </summary>
        public string TxnPpsCd { get ; set ; }

        /// <summary>
        /// 力方賦心協宴塰
        /// </summary>
        public string FnMkTnDrcCd { get ; set ; }

        /// <summary>
        /// 報繁寂産忖媚報繁
        /// </summary>
        public decimal BulkCmdtyCstPdOrdPrc { get ; set ; }

        /// <summary>
        /// 報繁寂払譜崔
        /// </summary>
        public decimal BulkCmdtyEtrsTxNum { get ; set ; }

        /// <summary>
        /// 氏縞晩暦
        /// </summary>
        public string EntrstDt { get ; set ; }

        /// <summary>
        /// 氏縞扮寂
        /// </summary>
        public string EntrstTm { get ; set ; }

        /// <summary>
        /// 舗賦心報周
        /// </summary>
        public decimal NotSetlTxnNum { get ; set ; }

        /// <summary>
        /// 報繁寂払譜崔
        /// </summary>
        public decimal BulkCmdtyMDlTxnNum { get ; set ; }

        /// <summary>
        /// 阻俊兆
        /// </summary>
        public string TrdrNm { get ; set ; }

        /// <summary>
        /// 猟粕
        /// </summary>
        public string Rmrk { get ; set ; }

        /// <summary>
        /// 幅喘塀op絞嗤議坿坪
        /// </summary>
        public string FlrOTCIndCd { get ; set ; }

        /// <summary>
        /// 匯秘晩暦
        /// </summary>
        public string SDDt { get ; set ; }

        /// <summary>
        /// 勧恢晒晩暦
        /// </summary>
        public string ARModDt { get ; set ; }

        /// <summary>
        /// 報繁寂産忖媚喘潤
        /// </summary>
        public string BulkCmdtyCstMDlPrc { get ; set ; }

        /// <summary>
        /// 譜業劣掏塰
        /// </summary>
        public string PdOrdTpCd { get ; set ; }

        /// <summary>
        /// 溺章堪蔚塰
        /// </summary>
        public string CcyCd { get ; set ; }

        /// <summary>
        /// 喘潤晩暦
        /// </summary>
        public string PrcDt { get ; set ; }

        /// <summary>
        /// 喘潤嬉蚊峙
        /// </summary>
        public string PntDifVal { get ; set ; }

        /// <summary>
        /// 譜業嶄哘弌寂峙
        /// </summary>
        public string PdOrdVldDtTm { get ; set ; }

        /// <summary>
        /// BIO岬坿坪
        /// </summary>
        public string BIOInd { get ; set ; }

        /// <summary>
        /// 揖婢隈担屐隔塰
        /// </summary>
        public string RvsClPstModTpCd { get ; set ; }

        /// <summary>
        /// 報繁心鯉峪侃程塰
        /// </summary>
        public string TxnPcsgStcd { get ; set ; }

        /// <summary>
        /// 喘潤蒙貧塰
        /// </summary>
        public string PrcUnCd { get ; set ; }
    }
}
