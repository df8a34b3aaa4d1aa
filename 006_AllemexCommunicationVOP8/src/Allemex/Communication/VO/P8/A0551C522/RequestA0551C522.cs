using System;
using Allemex.Communication.Msg;
using Newtonsoft.Json;

namespace Allemex.Communication.VO.P8.A0551C522
{
    /// <summary>
    ///     P8 대량현물상품주문 요청
    /// </summary>
    public class RequestA0551C522 : RequestMsgBodyEntity
    {
        /// <summary>
        ///     Customer Name trdPrdctIvstMgtBasInfo.cstNm
        /// </summary>
        public string CstNm { get; set; }

        /// <summary>
        ///     Customer ID trdPrdctIvstMgtBasInfo.cstID
        /// </summary>
        public string CstID { get; set; }

        /// <summary>
        ///     ASP Trade Code trdPrdctIvstMgtBasInfo.ASPDTpCd
        /// </summary>
        public string ASPDTpCd { get; set; }

        /// <summary>
        ///     Bulk Commodity Business Pricing Method Code trdPrdctIvstMgtBasInfo.bulkCmdtyBsnSPrcMtdCd
        /// </summary>
        public string BulkCmdtyBsnSPrcMtdCd { get; set; }

        /// <summary>
        ///     Trade Varity Code trdPrdctIvstMgtBasInfo.txnVrtyECD
        /// </summary>
        public string TxnVrtyECD { get; set; }

        /// <summary>
        ///     Trade Varity name trdPrdctIvstMgtBasInfo.txnVrtyNm
        /// </summary>
        public string TxnVrtyNm { get; set; }

        /// <summary>
        ///     Commodity AR Varity ID trdPrdctIvstMgtBasInfo.cmdtyARVrtyID
        /// </summary>
        public string CmdtyARVrtyID { get; set; }

        /// <summary>
        ///     Varity Name trdPrdctIvstMgtBasInfo.vrtyNm
        /// </summary>
        public string VrtyNm { get; set; }

        /// <summary>
        ///     Commodity AR ID trdPrdctIvstMgtBasInfo.cmdtyARID
        /// </summary>
        public string CmdtyARID { get; set; }

        /// <summary>
        ///     AR Name trdPrdctIvstMgtBasInfo.arNm
        /// </summary>
        public string ArNm { get; set; }

        /// <summary>
        ///     Physical Gold Trading Market Code trdPrdctIvstMgtBasInfo.ftrsExOCd
        /// </summary>
        public string FtrsExOCd { get; set; }

        /// <summary>
        ///     Currency Code phsclGldPrdctIvstMgtInfo.ccyCd
        /// </summary>
        public string CcyCd { get; set; }

        /// <summary>
        ///     Act Setup Amount Currency Code trdPrdctIvstMgtBasInfo.actSetAmtCcyCd
        /// </summary>
        public string ActSetAmtCcyCd { get; set; }

        /// <summary>
        ///     Weight Unit Code phsclGldPrdctIvstMgtInfo.wghtUnCd
        /// </summary>
        public string WghtUnCd { get; set; }

        /// <summary>
        ///     Bulk Commodity Transaction Weigt phsclGldPrdctIvstMgtInfo.bulkCmdtyEtrsTxNum
        /// </summary>
        public string BulkCmdtyEtrsTxNum { get; set; }

        /// <summary>
        ///     Minimum Trade Weight phsclGldPrdctIvstMgtInfo.minTxnWght
        /// </summary>
        public string MinTxnWght { get; set; }

        /// <summary>
        ///     Handling Per Number phsclGldPrdctIvstMgtInfo.perHndNum
        /// </summary>
        public string PerHndNum { get; set; }

        /// <summary>
        ///     Business Process Day trdPrdctIvstMgtBasInfo.prcDt
        /// </summary>
        public string PrcDt { get; set; }

        /// <summary>
        ///     Futures Matchmaking Trade Source Code trdPrdctIvstMgtBasInfo.fnMkTnDrcCd
        /// </summary>
        public string FnMkTnDrcCd { get; set; }

        /// <summary>
        ///     Trade Purpose Code phsclGldPrdctIvstMgtInfo.txnPpsCd
        /// </summary>
        public string TxnPpsCd { get; set; }

        /// <summary>
        ///     Product Order Type Code phsclGldPrdctIvstMgtInfo.pdOrdTpCd
        /// </summary>
        public string PdOrdTpCd { get; set; }

        /// <summary>
        ///     Instrument Expiry Date phsclGldPrdctIvstMgtInfo.insnExDat
        /// </summary>
        public string InsnExDat { get; set; }

        /// <summary>
        ///     Bulk Commodity Customer Product Order Price phsclGldPrdctIvstMgtInfo.bulkCmdtyCstPdOrdPrc
        /// </summary>
        public string BulkCmdtyCstPdOrdPrc { get; set; }

        /// <summary>
        ///     Form Price Condition Type Code trdPrdctIvstMgtBasInfo.formPrcCndTpCd
        /// </summary>
        public string FormPrcCndTpCd { get; set; }

        /// <summary>
        ///     Compression Type Code trdPrdctIvstMgtBasInfo.cmprTpCd
        /// </summary>
        public string CmprTpCd { get; set; }

        /// <summary>
        ///     Reverse Closing Position Modification Type Code trdPrdctIvstMgtBasInfo.rvsClPstModTpCd
        /// </summary>
        public string RvsClPstModTpCd { get; set; }

        /// <summary>
        ///     Reverse Closing Position Type Code trdPrdctIvstMgtBasInfo.rvsClPstTpCd
        /// </summary>
        public string RvsClPstTpCd { get; set; }

        /// <summary>
        ///     Cancel Reverse Closing Position Transaction Number trdPrdctIvstMgtBasInfo.canRvsClPstTxnNum
        /// </summary>
        public string CanRvsClPstTxnNum { get; set; }

        /// <summary>
        ///     Non-futures Closing Position Indicator trdPrdctIvstMgtBasInfo.nfrcClsposInd
        /// </summary>
        public string nfrcClsposInd { get; set; }

        /// <summary>
        ///     Trader ID trdPrdctIvstMgtBasInfo.trdrID
        /// </summary>
        public string TrdrID { get; set; }

        /// <summary>
        ///     Trader Name trdPrdctIvstMgtBasInfo.trdrNm
        /// </summary>
        public string TrdrNm { get; set; }

        /// <summary>
        ///     Trader Group ID trdPrdctIvstMgtBasInfo.trdrGrpID
        /// </summary>
        public string TrdrGrpID { get; set; }

        /// <summary>
        ///     Weather Standard 3.0 MAR Indicator trdPrdctIvstMgtBasInfo.wthrStd3MARInd
        /// </summary>
        public string WthrStd3MARInd { get; set; }

        /// <summary>
        ///     Solid Deal Method Code phsclGldPrdctIvstMgtInfo.SDMtdCd
        /// </summary>
        public string SDMtdCd { get; set; }

        /// <summary>
        ///     Futures Matchmaking Type Code phsclGldPrdctIvstMgtInfo.fnMkTnModeCd
        /// </summary>
        public string FnMkTnModeCd { get; set; }

        /// <summary>
        ///     Entruste Date phsclGldPrdctIvstMgtInfo.entrstDt
        /// </summary>
        public string EntrstDt { get; set; }

        /// <summary>
        ///     Entruste Time phsclGldPrdctIvstMgtInfo.EntrstTm
        /// </summary>
        public string EntrstTm { get; set; }

        /// <summary>
        ///     Price Unit Code phsclGldPrdctIvstMgtInfo.prcUnCd
        /// </summary>
        public string PrcUnCd { get; set; }

        /// <summary>
        ///     Medium Liquidation Result Code phsclGldPrdctIvstMgtInfo.mdrLqtRsCd
        /// </summary>
        public string MdrLqtRsCd { get; set; }

        /// <summary>
        ///     Transaction No phsclGldPrdctIvstMgtInfo.txnNum
        /// </summary>
        public string TxnNum { get; set; }

        /// <summary>
        ///     Bulk Commodity Customer Reference M Day Cleare Quote Price phsclGldPrdctIvstMgtInfo.bulkCmdtyCstRefMDlPrc
        /// </summary>
        public string BulkCmdtyCstRefMDlPrc { get; set; }

        /// <summary>
        ///     Buy and Sell Option We Indicator phsclGldPrdctIvstMgtInfo.BIOInd
        /// </summary>
        public string BIOInd { get; set; }

        /// <summary>
        ///     Floor OTC Indicator Code phsclGldPrdctIvstMgtInfo.flrOTCIndCd
        /// </summary>
        public string FlrOTCIndCd { get; set; }

        /// <summary>
        ///     Floor Insurance Indicator phsclGldPrdctIvstMgtInfo.flrInsnInd
        /// </summary>
        public string FlrInsnInd { get; set; }

        /// <summary>
        ///     Product Order Valid Date Time phsclGldPrdctIvstMgtInfo.pdOrdVldDtTm
        /// </summary>
        public string PdOrdVldDtTm { get; set; }

        /// <summary>
        ///     Time Zone Code phsclGldPrdctIvstMgtInfo.tmzonCd
        /// </summary>
        public string TmzonCd { get; set; }

        /// <summary>
        ///     Futures Exchange AR ID phsclGldPrdctIvstMgtInfo.ftrsExgARID
        /// </summary>
        public string FutrsExgARID { get; set; }

        /// <summary>
        ///     Remark phsclGldPrdctIvstMgtInfo.rmrk
        /// </summary>
        public string Rmrk { get; set; }

        /// <summary>
        ///     Entruste Swap Point Number phsclGldPrdctIvstMgtInfo.entrstSwpPtNum
        /// </summary>
        public string EntrstSwpPtNum { get; set; }

        /// <summary>
        ///     Bfr Day Cls Qt Prc phsclGldPrdctIvstMgtInfo.bfrDayClsQtPrc
        /// </summary>
        public string BfrDayClsQtPrc { get; set; }
    }
}
