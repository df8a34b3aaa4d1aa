using Allemex.Communication.Msg;
using System;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0551R401
{
    /// <summary>
    /// A0551R401-存款利率请求输出(61
    /// </summary>
    public class RequestA0551R401 : RequestMsgBodyEntity
    {
        // 金融市场指令编号
        public String FnMktInsnID { get; set; }
        // 金融市场客户额度冻结状态代码
        public String FnMktClntECEntrstStCd { get; set; }
        // 金融市场客户额度冻结变更方式代码
        public String FnMktClntEndTxnModCd { get; set; }
        // 金融市场客户额度冻结解冻方式代码
        public String FnMktClntEdEBADtMtdCd { get; set; }
        // 金融市场交易操作方代码
        public String FnMkTnEnqyMtdCd { get; set; }
        // 交易处理码
        public String TxnPpsCd { get; set; }
        // 合同编号
        public String CtrID { get; set; }
        // 对冲方式
        public String HdgMtdCd { get; set; }
        // 原交易编号
        public String OriTxnID { get; set; }
        // 客户名称
        public String CstNm { get; set; }
        // 客户编号
        public String CstID { get; set; }
        // 产品标识
        public String HdlInsID { get; set; }
        // 委托起始日期
        public String EntrstStDt { get; set; }
        // 起息日
        public String ValDt { get; set; }
        // 资金到账日
        public String CptlTxnExDat { get; set; }
        // 码段月期限代码
        public String StubLoCd { get; set; }
        // 正常本金币种
        public String NmlPnpCcyCd { get; set; }
        // 会计本金金额
        public String BOPNmlPnAmt { get; set; }
        // 摊销标识
        public String AmrzInd { get; set; }
        // 摊销类型代码
        public String AmrzTpCd { get; set; }
        // 摊销本金金额
        public String AmrzPnAmt { get; set; }
        // 摊销本金百分比
        public String AmrzPnpPctg { get; set; }
        // 表期利率类型代码
        public String DrwSdIntRtTpCd { get; set; }
        // 表期固定利率
        public String DrwSdFixIR { get; set; }
        // 表期浮动利率基准利率
        public String DrwSdFtIRFctrCeft { get; set; }
        // 表期浮动利率名称
        public String DrwSdFtIRNm { get; set; }
        // 表期浮动利率加减符号
        public String DrwSdAcMns { get; set; }
        // 表期语句浮动利率相对日期标识
        public String DrwSdIntArRlCd { get; set; }
        // 表期利率插入天数调整方向
        public String DrwSdIntArDyExDyAdjIn { get; set; }
        // 表期利息计算方式代码
        public String DrwSdIntClMtdCd { get; set; }
        // 表期利率重定价频率代码
        public String DrwSdRsetFrqCd { get; set; }
        // 表期利率重定价方向代码
        public String DrwSdRsetDrcCd { get; set; }
        // 表期利率重定价延期天数
        public String DrwSdRsetDlayDys { get; set; }
        // 表期单利计息频率代码
        public String DrwSdIntPyFrqCd { get; set; }
        // 表期付息节假日调整规则代码
        public String DrwSdPyHolRlCd { get; set; }
        // 账户利率类型代码
        public String PySdIntRtTpCd { get; set; }
        // 账户固定利率
        public String PySdFixIR { get; set; }
        // 账户浮动利率基准利率
        public String PySdFtIRFctrCeft { get; set; }
        // 账户浮动利率名称
        public String PySdFtIRNm { get; set; }
        // 账户浮动利率加减符号
        public String PySdAcMns { get; set; }
        // 账户语句浮动利率相对日期标识
        public String PySdIntArRlCd { get; set; }
        // 账户利率插入天数调整方向
        public String PySdIntArDyExDyAdjIn { get; set; }
        // 账户利息计算方式代码
        public String PySdIntClMtdCd { get; set; }
        // 账户利率重定价频率代码
        public String PySdRsetFrqCd { get; set; }
        // 账户利率重定价方向代码
        public String PySdRsetDrcCd { get; set; }
        // 账户利率重定价延期天数
        public String PySdRsetDlayDys { get; set; }
        // 账户单利计息频率代码
        public String PySdIntPyFrqCd { get; set; }
        // 账户付息节假日调整规则代码
        public String PySdPyHolRlCd { get; set; }
        // 发起机构区域
        public String OrgInstRgonCd { get; set; }
        // 文件路径名称
        public String FileRteNm { get; set; }
        // 利率结构依据方式代码
        public String CFGenMtdCd { get; set; }
        // 审批人编号
        public String AprvPsnID { get; set; }
        // 审批人姓名
        public String AprvPsnNm { get; set; }
        // 工作流的流程ID
        public String WFEXTRPID { get; set; }
        // 工作流的流程状态名称
        public String WFEXTRPSTNM { get; set; }
        // 利率结构计提依据
        public String FrCltIntRtTnInlRskEsr { get; set; }
        // 金融市场客户CL代码
        public String FnMktCstCLCd { get; set; }
        // PDCL代码
        public String PDCLCd { get; set; }
        // 发送消息报送标志
        public String SndMsgRpInd { get; set; }
        // 金融市场本业大类结构组
        public List<EpsInsnGRP> EpsInsnGRP { get; set; }
        // 同业存款品种信息
        public List<WkCldInsnGRP> WkCldInsnGRP { get; set; }
        // 审批信息
        public List<AprvInfGRP> AprvInfGRP { get; set; }
        // 同业存款账户信息
        public List<AccInfInsnGRP> AccInfInsnGRP { get; set; }
        // 同业存款利率组成及保证金占用率
        public List<FrCltIntRtInsnMrgnInf> FrCltIntRtInsnMrgnInfGRP { get; set; }
        // 同业存款利率限额及详情
        public List<FrCltIntRtLmtInfInsnDtlInf> FrCltIntRtLmtInfInsnDtlInfGRP { get; set; }
        // 同业存款利率插入信息
        public List<FrCltInRtInCltInf> FrCltInRtInCltInfGRP { get; set; }
        // 同业存款利率插入详情
        public List<FrCltInRtInCltDtlInf> FrCltInRtInCltDtlInfGRP { get; set; }
        // 同业存款利率DCM试算
        public List<FrCltIRPDCMRsltInsn> FrCltIRPDCMRsltInsnGRP { get; set; }
        // 同业存款利率设置信息项
        public List<FrCltIntRtSetVO> FrCltIntRtSetInsnGRP { get; set; }
    }
}
