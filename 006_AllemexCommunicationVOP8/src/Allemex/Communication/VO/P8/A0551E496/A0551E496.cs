/*
 * Defines the two message bodies for the A0551E496 exchange: a request that carries paging fields
 * and query criteria, and a response that returns paging totals with a list of ShrctListGroup
 * entries. Each public property only reads or writes its private field, with no checks, parsing or
 * defaults. Every value, including page numbers, amounts and dates, stays a string, so callers
 * must format and parse them. Any field left unset stays null, and so does the response list.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;
namespace Allemex.Communication.VO.P8.A0551E496
{
    /// <summary>
    /// 请求消息体
    /// </summary>
    public class RequestA0551E496 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 申请信息标识号
        /// </summary>
        private string rqsMsgIDNo;
        /// <summary>
        /// Like every property in this file, this has no validation, so empty or malformed
        /// identifiers are stored as given.
        /// </summary>
        public string RqsMsgIDNo
        { 
            get { return rqsMsgIDNo; }
            set{ rqsMsgIDNo = value;}
        }
        /// <summary>
        /// 记录数所在页码
        /// </summary>
        private string recInPage;
        /// <summary>
        /// The page number is a string, so nothing here checks that it is numeric, positive, or
        /// within the total page count the response reports.
        /// </summary>
        public string RECINPAGE
        { 
            get { return recInPage; }
            set{ recInPage = value;}
        }
        /// <summary>
        /// 计划查询页码
        /// </summary>
        private string pageJump;
        /// <summary>
        /// Kept separate from RECINPAGE. Setting one never updates the other, so the caller must
        /// keep both consistent.
        /// </summary>
        public string PAGEJUMP
        { 
            get { return pageJump; }
            set{ pageJump = value;}
        }
        /// <summary>
        /// 发起机构区域代码
        /// </summary>
        private string orgInstRgonCd;
        /// <summary>
        /// Code that maps members by name sees the property names as spelled. Their casing and
        /// underscores can differ from the backing field names.
        /// </summary>
        public string OrgInstRgonCd
        { 
            get { return orgInstRgonCd; }
            set{ orgInstRgonCd = value;}
        }
        /// <summary>
        /// 托管机构
        /// </summary>
        private string hdlInsID;
        public string HdlInsID
        { 
            get { return hdlInsID; }
            set{ hdlInsID = value;}
        }
        /// <summary>
        /// 账户号
        /// </summary>
        private string shrctTnArID;
        public string ShrctTnArID
        { 
            get { return shrctTnArID; }
            set{ shrctTnArID = value;}
        }
        /// <summary>
        /// 项目编号
        /// </summary>
        private string prItmFxARID;
        public string PrItmFxARID
        { 
            get { return prItmFxARID; }
            set{ prItmFxARID = value;}
        }
        /// <summary>
        /// 交易产品
        /// </summary>
        private string txnPpsCd;
        public string TxnPpsCd
        { 
            get { return txnPpsCd; }
            set{ txnPpsCd = value;}
        }
        /// <summary>
        /// 执行价类型
        /// </summary>
        private string frCltFxTnPdTpCd;
        /// <summary>
        /// The public name has underscores that the backing field lacks, so any lookup by name must
        /// use this property spelling.
        /// </summary>
        public string FrClt_FxTn_PD_TpCd
        { 
            get { return frCltFxTnPdTpCd; }
            set{ frCltFxTnPdTpCd = value;}
        }
        /// <summary>
        /// 期权类型
        /// </summary>
        private string fnMkTnTpCd;
        public string FnMkTnTpCd
        { 
            get { return fnMkTnTpCd; }
            set{ fnMkTnTpCd = value;}
        }
        /// <summary>
        /// 期权方向
        /// </summary>
        private string fnMkTnDrcCd;
        public string FnMkTnDrcCd
        { 
            get { return fnMkTnDrcCd; }
            set{ fnMkTnDrcCd = value;}
        }
        /// <summary>
        /// 货币对简称外汇平台过渡使用
        /// </summary>
        private string ccyPairEngShtNm;
        public string CcyPairEngShtNm
        { 
            get { return ccyPairEngShtNm; }
            set{ ccyPairEngShtNm = value;}
        }
        /// <summary>
        /// 被报价货币
        /// </summary>
        private string cmdtyCcyCd;
        public string CmdtyCcyCd
        { 
            get { return cmdtyCcyCd; }
            set{ cmdtyCcyCd = value;}
        }
        /// <summary>
        /// 报价货币
        /// </summary>
        private string valCcyCd;
        public string ValCcyCd
        { 
            get { return valCcyCd; }
            set{ valCcyCd = value;}
        }
        /// <summary>
        /// 交易要素被报价货币名义本金
        /// </summary>
        private string frCltFxTnCcy1DstlAmt;
        /// <summary>
        /// The amount is held as text with no numeric conversion, so precision and decimal format
        /// depend entirely on what the caller supplies.
        /// </summary>
        public string FrCltFxTnCcy1DstlAmt
        { 
            get { return frCltFxTnCcy1DstlAmt; }
            set{ frCltFxTnCcy1DstlAmt = value;}
        }
        /// <summary>
        /// 交易要素被报价货币名义本金折合人民币
        /// </summary>
        private string frCltFxTnCy1DstlHgAmt;
        /// <summary>
        /// Nothing here derives or checks this converted amount against FrCltFxTnCcy1DstlAmt. Both
        /// values are set independently.
        /// </summary>
        public string FrCltFxTnCy1DstlHgAmt
        { 
            get { return frCltFxTnCy1DstlHgAmt; }
            set{ frCltFxTnCy1DstlHgAmt = value;}
        }
        /// <summary>
        /// 交易要素报价货币名义本金
        /// </summary>
        private string frCltFxTnCcy2DstlAmt;
        /// <summary>
        /// Unlike its Ccy1 counterpart, this name contains an underscore before Amt, so name-based
        /// mapping must match it exactly.
        /// </summary>
        public string FrCltFxTnCcy2Dstl_Amt
        { 
            get { return frCltFxTnCcy2DstlAmt; }
            set{ frCltFxTnCcy2DstlAmt = value;}
        }
        /// <summary>
        /// 交易要素报价货币名义本金折合人民币
        /// </summary>
        private string frCltFxTnCy2DstlHgAmt;
        public string FrCltFxTnCy2DstlHgAmt
        { 
            get { return frCltFxTnCy2DstlHgAmt; }
            set{ frCltFxTnCy2DstlHgAmt = value;}
        }
        /// <summary>
        /// 远期头寸状态
        /// </summary>
        private string frCltFxTnPcsgStCd;
        public string FrCltFxTnPcsgStCd
        { 
            get { return frCltFxTnPcsgStCd; }
            set{ frCltFxTnPcsgStCd = value;}
        }
        /// <summary>
        /// 远期交易日期起始
        /// </summary>
        private string txnDtStrt;
        /// <summary>
        /// Together with TxnDtEnd this forms a date range, but the class neither enforces a format
        /// nor checks that the start is not after the end.
        /// </summary>
        public string TxnDtStrt
        { 
            get { return txnDtStrt; }
            set{ txnDtStrt = value;}
        }
        /// <summary>
        /// 远期交易日期结束
        /// </summary>
        private string txnDtEnd;
        /// <summary>
        /// An unset end leaves the field null, just like an unset start.
        /// </summary>
        public string TxnDtEnd
        { 
            get { return txnDtEnd; }
            set{ txnDtEnd = value;}
        }
        /// <summary>
        /// 名义本金交割日期
        /// </summary>
        private string nrEndDlvDt;
        public string NrEndDlvDt
        { 
            get { return nrEndDlvDt; }
            set{ nrEndDlvDt = value;}
        }
        /// <summary>
        /// 本金交割日期
        /// </summary>
        private string dstlDlvDt;
        public string DstlDlvDt
        { 
            get { return dstlDlvDt; }
            set{ dstlDlvDt = value;}
        }
        /// <summary>
        /// 名义本金结束标准日期
        /// </summary>
        private string nrEndSDCODt;
        /// <summary>
        /// This is a date stored as an unparsed string, paired with NrEndDlvDt but never compared
        /// with it here.
        /// </summary>
        public string NrEndSDCODt
        { 
            get { return nrEndSDCODt; }
            set{ nrEndSDCODt = value;}
        }
        /// <summary>
        /// 本金结束标准日期
        /// </summary>
        private string dstlSDCODt;
        public string DstlSDCODt
        { 
            get { return dstlSDCODt; }
            set{ dstlSDCODt = value;}
        }
        /// <summary>
        /// 交易编号
        /// </summary>
        private string txnJrnlId;
        public string TxnJrnlId
        { 
            get { return txnJrnlId; }
            set{ txnJrnlId = value;}
        }
        /// <summary>
        /// 客户ID
        /// </summary>
        private string cstID;
        /// <summary>
        /// The last request field. Like the rest, it stays null until a caller assigns it.
        /// </summary>
        public string CstID
        { 
            get { return cstID; }
            set{ cstID = value;}
        }
    }
    /// <summary>
    /// 响应消息体
    /// </summary>
    public class ResponseA0551E496 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// 记录数所在页码
        /// </summary>
        private string recInPage;
        /// <summary>
        /// Mirrors the request's page field. The response keeps its own copy, so nothing links the
        /// two.
        /// </summary>
        public string RECINPAGE
        { 
            get { return recInPage; }
            set{ recInPage = value;}
        }
        /// <summary>
        /// 托管机构
        /// </summary>
        private string hdlInsID;
        public string HdlInsID
        { 
            get { return hdlInsID; }
            set{ hdlInsID = value;}
        }
        /// <summary>
        /// 总页数
        /// </summary>
        private string totalPage;
        /// <summary>
        /// The total page count arrives as a string, and callers must parse it before comparing it
        /// with RECINPAGE.
        /// </summary>
        public string TOTALPAGE
        { 
            get { return totalPage; }
            set{ totalPage = value;}
        }
        /// <summary>
        /// 总记录数
        /// </summary>
        private string totalRec;
        /// <summary>
        /// No consistency check ties TOTALREC to TOTALPAGE or to the number of items in
        /// shrctListGroup.
        /// </summary>
        public string TOTALREC
        { 
            get { return totalRec; }
            set{ totalRec = value;}
        }
        /// <summary>
        /// 账户信息
        /// </summary>
        private List<ShrctListGroup> shrctListGroupItems;
        /// <summary>
        /// The getter returns the same list instance that was assigned, so callers that modify it
        /// change the response's contents. It is null until set, so iteration needs a null check.
        /// </summary>
        public List<ShrctListGroup> shrctListGroup
        { 
            get { return shrctListGroupItems; }
            set{ shrctListGroupItems = value;}
        }
    }
}
