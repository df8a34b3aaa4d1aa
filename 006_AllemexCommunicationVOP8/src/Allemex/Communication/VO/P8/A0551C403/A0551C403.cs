/*
 * Defines the body of one request message and its matching reply. The request carries customer,
 * commodity, price, date and reversal fields, all held as strings, plus a list of per-variety
 * entries that each pair an ID with a price. The reply carries only a list of instruction IDs. The
 * types hold no logic, so any parsing of numbers, dates or codes, and any checks on which fields
 * must be set, happen in the code that fills or reads them. Each class extends a message-body base
 * type for its direction.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551C403
{
    /// <summary>贵金属订单冲销</summary>
    public class RequestA0551C403 : RequestMsgBodyEntity
    {
        /// <summary>
        /// The constructor sets nothing, so every property starts as null until assigned, including
        /// the ArGRP list. Callers that add entries must create the list first.
        /// </summary>
        public RequestA0551C403()
        {
           
        }
        
        /// <summary>客户名称</summary>
        public string CstNm { get; set; }

        /// <summary>客户ID</summary>
        public string CstID { get; set; }

        /// <summary>代客类型代码</summary>
        public string ASPDTpCd { get; set; }

        /// <summary>大宗商品业务结算方式代码</summary>
        public string BulkCmdtyBsnSPrcMtdCd { get; set; }

        /// <summary>商品大类代码</summary>
        public string CmdtyLrgClssCd { get; set; }

        /// <summary>交易品种相关代码</summary>
        public string TxnVrtyECD { get; set; }

        /// <summary>交易品种名称</summary>
        public string TxnVrtyNm { get; set; }

        /// <summary>商品AR品种ID</summary>
        public string CmdtyARVrtyID { get; set; }

        /// <summary>品种名称</summary>
        public string VrtyNm { get; set; }

        /// <summary>商品AR_ID</summary>
        public string CmdtyARID { get; set; }

        /// <summary>AR名称</summary>
        public string ArNm { get; set; }

        /// <summary>盘前主流交易所代码</summary>
        public string FtrsExOCd { get; set; }

        /// <summary>币种代码</summary>
        public string CcyCd { get; set; }

        /// <summary>结算币种代码</summary>
        public string SetCcyCd { get; set; }

        /// <summary>重量单位代码</summary>
        public string WghtUnCd { get; set; }

        /// <summary>大宗商品ETRS交易号（交易确认书编号）</summary>
        public string BulkCmdtyEtrsTxNum { get; set; }

        /// <summary>每手数量</summary>
        public string PerHndNum { get; set; }

        /// <summary>处理日期</summary>
        public string PrcDt { get; set; }

        /// <summary>枫米礼金卡方向代码</summary>
        public string FnMkTnDrcCd { get; set; }

        /// <summary>交易属性代码</summary>
        public string TxnPpsCd { get; set; }

        /// <summary>贵金属订单类型代码</summary>
        public string PdOrdTpCd { get; set; }

        /// <summary>备注 委托日期</summary>
        public string InsnExDat { get; set; }

        /// <summary>大宗商品客户保证金订单价</summary>
        public string BulkCmdtyCstPdOrdPrc { get; set; }
        
        /// <summary>价格条件代码</summary>
        public string FormPrcCndTpCd { get; set; }

         /// <summary>平仓方式代码</summary>
        public string CmprTpCd { get; set; }

        /// <summary>签约账户负责冲销再修改方记录代码</summary>
        public string RvsClPstModTpCd { get; set; }

        /// <summary>签约账户负责冲销再是否库存代码</summary>
        public string RvsClPstTpCd { get; set; }

        /// <summary>待冲销的持仓交易号</summary>
        public string CanRvsClPstTxnNum { get; set; }

        /// <summary>未完全冲销持仓标志</summary>
        public string nfrcClsposInd { get; set; }

        /// <summary>交易对方(1XX)ID</summary>
        public string TrdrID { get; set; }

        /// <summary>交易对方(1XX)名称</summary>
        public string TrdrNm { get; set; }

        /// <summary>工作日+3天是否有效标志</summary>
        public string WthrStd3MARInd { get; set; }

        /// <summary>交易所标志</summary>
        public string ExOCd { get; set; }

        /// <summary>市场类型代码</summary>
        public string SDMtdCd { get; set; }

        /// <summary>枫米礼金卡逆回购模式代码</summary>
        public string FnMkTnModeCd { get; set; }

        /// <summary>委托日期</summary>
        public string EntrstDt { get; set; }

        /// <summary>委托时间</summary>
        public string EntrstTm { get; set; }

        /// <summary>处理单元代码</summary>
        public string PrcUnCd { get; set; }

        /// <summary>信用额度流水号</summary>
        public string MdrLqtRsCd { get; set; }

        /// <summary>交易流水号</summary>
        public string TxnNum { get; set; }

        /// <summary>大宗商品客户参考模式（市价）</summary>
        public string BulkCmdtyCstRefMDlPrc { get; set; }

        /// <summary>品种charge组GRP</summary>
        public List<Vogrp> ArGRP { get; set; }
    }

         
    /// <summary>
    /// One entry of the request's ArGRP list. Both values are strings, so a price here is kept as
    /// text in whatever format the caller supplies, with no rounding, range check or validation in
    /// this type.
    /// </summary>
    public class Vogrp
    {
        /// <summary>大宗商品AR品种订单ID</summary>
        public string BulkCmdtyTnArID { get; set; }

        /// <summary>大宗商品客户盘前订单价</summary>
        public string BulkCmdtyCstPdOrdPrc { get; set; }
    }

    /// <summary>
    /// Reply body whose only own content is TninsGRP.
    /// </summary>
    public class ResponseA0551C403 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// Like the request constructor, this creates no list, so TninsGRP stays null unless
        /// something assigns it. Readers should check for null as well as for an empty list.
        /// </summary>
        public ResponseA0551C403()
        {
        }

        /// <summary>大宗商品订单充值交易GRP</summary>
        public List<VogrpsIn> TninsGRP { get; set; }
    }

    /// <summary>
    /// One element of TninsGRP, carrying a single instruction ID as text. Nothing here requires the
    /// IDs in the list to be distinct or non-empty.
    /// </summary>
    public class VogrpsIn
    {
        /// <summary>大宗商品交易指令ID</summary>
        public string BulkCmdtyTxnInsnID { get; set; }
    }
}
