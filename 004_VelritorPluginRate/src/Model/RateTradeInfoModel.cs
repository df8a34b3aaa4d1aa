using System;
using System.Collections.Generic;

namespace Velritor.Plugin.Rate.Model
{
    /// <summary>
    /// Trade detail record passed through the P1227 and P1218 requests. Dates are mixed: ValDt and
    /// CptlTxnExDat are nullable DateTime, while the other dates are strings. Amounts are also
    /// mixed: BOPNmlPnAmt, AmrzPnAmt and AmrzPnpPctg are nullable decimals, and the rest are
    /// strings. Callers must convert and null-check each field according to its own type. The list
    /// properties have no initializer, so each one is null until assigned, and code that iterates
    /// them has to check for null first. CashFlowLst is a public field, not a property, so
    /// serializers and bindings that only look at properties will skip it. EnterpriseHedgeAcMns is
    /// taken from the front end rather than fetched. The receive-side (DrwSd*) and pay-side (PySd*)
    /// blocks mirror each other one field at a time, so a field added to one side usually needs its
    /// counterpart on the other.
    /// </summary>
    public class RateTradeInfoModel
    {
        /// <summary>
        /// 频度表
        /// </summary>
        public List<CashFlowModel> CashFlowLst;
        #region P1227
        /// <summary>
        /// 交易步骤
        /// </summary>
        public string CurrentFnMktAprvStCd { get; set; }

        /// <summary>
        /// 交易标识
        /// </summary>
        public string FnMktInsnID { get; set; }

        /// <summary>
        /// 企业交易撮合状态
        /// </summary>
        public string FnMktClntECEntrstStCd { get; set; }

        /// <summary>
        /// 交易修改方式
        /// </summary>
        public string FnMktClntEndTxnModCd { get; set; }

        /// <summary>
        /// 协议起息日
        /// </summary>
        public string AprvIttDt { get; set; }

        /// <summary>
        /// 客户行权方式
        /// </summary>
        public string FnMktClntEdEBADtMtdCd { get; set; }

        /// <summary>
        /// 责任人名称
        /// </summary>
        public string RspbPsnNm { get; set; }

        /// <summary>
        /// 交易查询方式
        /// </summary>
        public string FnMkTnEnqyMtdCd { get; set; }

        /// <summary>
        /// 交易类型
        /// </summary>
        public string TxnPpsCd { get; set; }

        /// <summary>
        /// 避险方式
        /// </summary>
        public string HdgMtdCd { get; set; }

        /// <summary>
        /// 合约的序列号（标识）
        /// </summary>
        public string CtrID { get; set; }

        /// <summary>
        /// 原交易ID
        /// </summary>
        public string OriTxnID { get; set; }

        /// <summary>
        /// 原远期交易ID
        /// </summary>
        public string OriFwdTxnInsnID { get; set; }

        /// <summary>
        /// 关联远期交易
        /// </summary>
        public string BsnTxnPpsCd { get; set; }

        /// <summary>
        /// 关联交易
        /// </summary>
        public string RltvEntrstID { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string CstNm { get; set; }

        /// <summary>
        /// 客户ID
        /// </summary>
        public string CstID { get; set; }

        /// <summary>
        /// 彻底机构ID
        /// </summary>
        public string HdlInsID { get; set; }

        /// <summary>
        /// 交易日期
        /// </summary>
        public string EntrstStDt { get; set; }

        /// <summary>
        /// 到期日期
        /// </summary>
        public DateTime? ValDt { get; set; }

        /// <summary>
        /// 行权日
        /// </summary>
        public DateTime? CptlTxnExDat { get; set; }

        /// <summary>
        /// 履约
        /// </summary>
        public string StubLoCd { get; set; }

        /// <summary>
        /// 名义本金币种
        /// </summary>
        public string NmlPnpCcyCd { get; set; }

        /// <summary>
        /// 名义本金币种
        /// </summary>
        public string NmlPnpCcyName { get; set; }

        /// <summary>
        /// 名义本金金额
        /// </summary>
        public decimal? BOPNmlPnAmt { get; set; }

        /// <summary>
        /// 期权费支付方式
        /// </summary>
        public string AmrzInd { get; set; }

        /// <summary>
        /// 期权费方式
        /// </summary>
        public string AmrzTpCd { get; set; }

        /// <summary>
        /// 期权费金额
        /// </summary>
        public decimal? AmrzPnAmt { get; set; }

        /// <summary>
        /// 期权费百分比
        /// </summary>
        public decimal? AmrzPnpPctg { get; set; }

        /// <summary>
        /// 左侧收付标志
        /// </summary>
        public string TradeDirectLeft { get; set; }

        /// <summary>
        /// 右侧收付标志
        /// </summary>
        public string TradeDirectRight { get; set; }

        /// <summary>
        /// 收息利率类型
        /// </summary>
        public string DrwSdIntRtTpCd { get; set; }

        /// <summary>
        /// 收息固定利率值
        /// </summary>
        public string DrwSdFixIR { get; set; }

        /// <summary>
        /// 收息浮动利率基点数
        /// </summary>
        public string DrwSdFtIRFctrCeft { get; set; }

        /// <summary>
        /// 收息浮动利率名称
        /// </summary>
        public string DrwSdFtIRNm { get; set; }

        /// <summary>
        /// 收息计息天数方式
        /// </summary>
        public string DrwSdAcMns { get; set; }

        /// <summary>
        /// 收息起息日期计算依据
        /// </summary>
        public string DrwSdIntArRlCd { get; set; }

        /// <summary>
        /// 收息起息日期调整规则
        /// </summary>
        public string DrwSdIntArDyExDyAdjIn { get; set; }

        /// <summary>
        /// 收息确定结息日方式
        /// </summary>
        public string DrwSdIntClMtdCd { get; set; }

        /// <summary>
        /// 收息复利重订频率
        /// </summary>
        public string DrwSdRsetFrqCd { get; set; }

        /// <summary>
        /// 收息利率重订日方向
        /// </summary>
        public string DrwSdRsetDrcCd { get; set; }

        /// <summary>
        /// 收息延迟重订天数
        /// </summary>
        public string DrwSdRsetDlayDys { get; set; }

        /// <summary>
        /// 收息利息支付频率
        /// </summary>
        public string DrwSdIntPyFrqCd { get; set; }

        /// <summary>
        /// 收息利息支付日不含工作日时调整规则
        /// </summary>
        public string DrwSdPyHolRlCd { get; set; }

        /// <summary>
        /// 付息估计利率类型
        /// </summary>
        public string PySdIntRtTpCd { get; set; }

        /// <summary>
        /// 付息固定利率值
        /// </summary>
        public string PySdFixIR { get; set; }

        /// <summary>
        /// 付息市场利率基点数
        /// </summary>
        public string PySdFtIRFctrCeft { get; set; }

        /// <summary>
        /// 付息市场利率名称
        /// </summary>
        public string PySdFtIRNm { get; set; }

        /// <summary>
        /// 付息计息天数方式
        /// </summary>
        public string PySdAcMns { get; set; }

        /// <summary>
        /// 付息起息日期计算依据
        /// </summary>
        public string PySdIntArRlCd { get; set; }

        /// <summary>
        /// 付息起息日期调整规则
        /// </summary>
        public string PySdIntArDyExDyAdjIn { get; set; }

        /// <summary>
        /// 付息确定结息日方式
        /// </summary>
        public string PySdIntClMtdCd { get; set; }

        /// <summary>
        /// 付息复利重订频率
        /// </summary>
        public string PySdRsetFrqCd { get; set; }

        /// <summary>
        /// 付息利率重订日方向
        /// </summary>
        public string PySdRsetDrcCd { get; set; }

        /// <summary>
        /// 付息延迟重订天数
        /// </summary>
        public string PySdRsetDlayDys { get; set; }

        /// <summary>
        /// 付息利息支付频率
        /// </summary>
        public string PySdIntPyFrqCd { get; set; }

        /// <summary>
        /// 付息利息支付日不含工作日时调整规则
        /// </summary>
        public string PySdPyHolRlCd { get; set; }

        /// <summary>
        /// 支行类型
        /// </summary>
        public string OrgInstRgonCd { get; set; }

        /// <summary>
        /// 文件溯源ID
        /// </summary>
        public string FnMktClntEndFileRte { get; set; }

        /// <summary>
        /// 文件溯源名称
        /// </summary>
        public string FileRteNm { get; set; }

        /// <summary>
        /// 频度表生成方式
        /// </summary>
        public string CFGenMtdCd { get; set; }

        /// <summary>
        /// 主管复核柜员号
        /// </summary>
        public string AprvPsnID { get; set; }

        /// <summary>
        /// 主管复核柜员姓名
        /// </summary>
        public string AprvPsnNm { get; set; }

        /// <summary>
        /// 经办id
        /// </summary>
        public string AprvFormID { get; set; }

        /// <summary>
        /// 企业客户经理ID
        /// </summary>
        public string WFEXTRPID { get; set; }

        /// <summary>
        /// 企业客户经理姓名
        /// </summary>
        public string WFEXTRPSTNM { get; set; }

        /// <summary>
        /// 交易日期
        /// </summary>
        public string TxnDt { get; set; }

        /// <summary>
        /// 交易类型
        /// </summary>
        public string FnMkTnTpCd { get; set; }

        /// <summary>
        /// 交易状态
        /// </summary>
        public string FnMktDrtnStCd { get; set; }

        /// <summary>
        /// 客户原交易ID
        /// </summary>
        public string FrCltFnMkTnARID { get; set; }

        /// <summary>
        /// 到期交割日
        /// </summary>
        public string ExpDlvDt { get; set; }

        #endregion

        #region P1218 新增字段

        /// <summary>
        /// 期权费信息块
        /// </summary>
        public List<EpsInsnGRP> EpsInsnGRP {get;set;}
        /// <summary>
        /// 第三方工作日历信息块
        /// </summary>
        public List<WkCldInsnGRP> WkCldInsnGRP { get; set; }
        /// <summary>
        /// 复核信息信息块
        /// </summary>
        public List<AprvInfGRP> AprvInfGRP { get; set; }
        /// <summary>
        /// 客户利率复核信息信息块
        /// </summary>
        public List<FrCltIntRtAprvInfGRP> FrCltIntRtAprvInfGRP { get; set; }
        /// <summary>
        /// 账户信息块
        /// </summary>
        public List<AccInfInsnGRP> AccInfInsnGRP { get; set; }
        /// <summary>
        /// 客户利率业务交易流水文档
        /// </summary>
        public List<FrCltIntRtRateFlowDoc> FrCltIntRtRateFlowDoc { get; set; }
        /// <summary>
        /// 经办状态
        /// </summary>
        public string FnMktMgTpCd { get; set; }
        /// <summary>
        /// 差异天数符号
        /// </summary>
        public string DlayDysSign { get; set; }
        /// <summary>
        /// 初始交易金额
        /// </summary>
        public string ReverseAmt { get; set; }
        /// <summary>
        /// 开始计息期次号
        /// </summary>
        public string PrdNumBegin { get; set; }
        /// <summary>
        /// 最后计息期次号
        /// </summary>
        public string PrdNumEnd { get; set; }

        /// <summary>
        /// 是否系统内触发
        /// </summary>
        public string FrCltIntRtTnInlRskEsr { get; set; }
        /// <summary>
        /// 企业类型
        /// </summary>
        public string FnMktCstCLCd { get; set; }
        /// <summary>
        /// 企业类型
        /// </summary>
        public string PDCLCd { get; set; }
        /// <summary>
        /// 交易处理类型
        /// </summary>
        public string SndMsgRpInd { get; set; }
        /// <summary>
        /// 市场风险分析类型
        /// </summary>
        public string FnMktBsnAnlTpCd { get; set; }
        /// <summary>
        /// 业务保证金信息块
        /// </summary>
        public List<FrCltIntRtInsnMrgnInf> FrCltIntRtInsnMrgnInfGRP { get; set; }
        /// <summary>
        /// 额度占用明细信息块
        /// </summary>
        public List<FrCltIntRtLmtInfInsnDtlInf> FrCltIntRtLmtInfInsnDtlInfGRP { get; set; }
        /// <summary>
        /// 企业扣账信息块
        /// </summary>
        public  List<FrCltInRtInCltInf> FrCltInRtInCltInfGRP { get; set; }
        /// <summary>
        /// 企业扣账明细信息块
        /// </summary>
        public List<FrCltInRtInCltDtlInf> FrCltInRtInCltDtlInfGRP { get; set; }
        /// <summary>
        /// 计息对账结果信息块
        /// </summary>
        public List<FrCltIRPDCMRsltInsn> FrCltIRPDCMRsltInsnGRP { get; set; }
        /// <summary>
        /// 协议衍生工具信息块
        /// </summary>
        public List<InSNDRVTINTSET> InSNDRVTINTSETGRP { get; set; }
        /// <summary>
        /// 利率类型
        /// </summary>
        public string RateTypeCode { get; set; }
        /// <summary>
        /// 结息日
        /// </summary>
        public string INTRTSCHDLCD { get; set; }
        /// <summary>
        /// 企业保值账号，接收前端传入，无需获取
        /// </summary>
        public string EnterpriseHedgeAcMns { get; set; }
        #endregion
    }
}
