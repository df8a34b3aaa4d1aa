using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0551R015
{
    /// <summary>
    /// E-FX金账户签发
    /// </summary>
    public class ResponseA0551R015 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// 汇率工具代码
        /// </summary>
        public string FnMktInsnID { get; set; }

        /// <summary>
        /// 本方信息安全等级代码
        /// </summary>
        public string LCSCd { get; set; }

        /// <summary>
        /// 审批完成日期
        /// </summary>
        public string AprvIttDt { get; set; }

        /// <summary>
        /// 登记簿姓名
        /// </summary>
        public string HdlInsID { get; set; }

        /// <summary>
        /// 本方机构名称
        /// </summary>
        public string TELTEVANInsNm { get; set; }

        /// <summary>
        /// 登录柜员代码
        /// </summary>
        public string EmpID { get; set; }

        /// <summary>
        /// 责任经办人姓名
        /// </summary>
        public string RspbPsnNm { get; set; }

        /// <summary>
        /// 业务单证类型描述
        /// </summary>
        public string TxnPpsCd { get; set; }

        /// <summary>
        /// FNMKT对客户终端交易修改码
        /// </summary>
        public string FnMktClntEndTxnModCd { get; set; }

        /// <summary>
        /// FN-MKT-客户终端后端发送方式代码
        /// </summary>
        public string FnMktClntEdEBADtMtdCd { get; set; }

        /// <summary>
        /// FN-MKT-交易渠道码
        /// </summary>
        public string FnMkTnChnlCd { get; set; }

        /// <summary>
        /// 本方机构区划代码
        /// </summary>
        public string OrgInstRgonCd { get; set; }

        /// <summary>
        /// 集团内交易标识
        /// </summary>
        public string HBBnkTxnInd { get; set; }

        /// <summary>
        /// 交易记录标识号
        /// </summary>
        public string TxnRcrdID { get; set; }

        /// <summary>
        /// 原交易标识号
        /// </summary>
        public string OriTxnID { get; set; }

        /// <summary>
        /// 客户组交易标识号
        /// </summary>
        public string GrpTxnID { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string CstNm { get; set; }

        /// <summary>
        /// 客户标识号
        /// </summary>
        public string CstID { get; set; }

        /// <summary>
        /// 授信额度编号
        /// </summary>
        public string IpArID { get; set; }

        /// <summary>
        /// 协议类型代码
        /// </summary>
        public string AgrmTpCd { get; set; }

        /// <summary>
        /// 客户背景及调查结论
        /// </summary>
        public string CstBkgrdSurvyOpin { get; set; }

        /// <summary>
        /// FN-MKT-业务类别代码
        /// </summary>
        public string FnMktBsnCgyCd { get; set; }

        /// <summary>
        /// FN-MKT-交易类型代码
        /// </summary>
        public string FnMkTnTpCd { get; set; }

        /// <summary>
        /// FN-MKT-客户类别代码
        /// </summary>
        public string FnMktCstCLCd { get; set; }

        /// <summary>
        /// 产品等级代码
        /// </summary>
        public string PDCLCd { get; set; }

        /// <summary>
        /// 客户信用等级代码
        /// </summary>
        public string CpCtCrGrdCd { get; set; }

        /// <summary>
        /// 客户差异化关键特征代码
        /// </summary>
        public string CpCtKeyTpCd { get; set; }

        /// <summary>
        /// 战略客户类型代码
        /// </summary>
        public string StrtgCstTpCd { get; set; }

        /// <summary>
        /// 担保方式代码
        /// </summary>
        public string HdgMtdCd { get; set; }

        /// <summary>
        /// FN-MKT-交易延期标识
        /// </summary>
        public string FnMkTnExpdtrID { get; set; }

        /// <summary>
        /// 贷款币种代码
        /// </summary>
        public string LoanCcyCd { get; set; }

        /// <summary>
        /// 辖内额
        /// </summary>
        public string ExpdtrAmt { get; set; }

        /// <summary>
        /// 信贷系统授信申请日期
        /// </summary>
        public string CrLnExpdtrAplyDt { get; set; }

        /// <summary>
        /// 行内融资有效期
        /// </summary>
        public string BnkLoanExDat { get; set; }

        /// <summary>
        /// 信贷系统贷款质量和承兑人守信度标识/问卷ID
        /// </summary>
        public string CrGASPDID { get; set; }

        /// <summary>
        /// 信贷系统国家主权风险调查结果详情/问卷名称原因
        /// </summary>
        public string CrGVrtyNmDscRmrk { get; set; }

        /// <summary>
        /// 业务风险描述
        /// </summary>
        public string WhlEsrStnDsc { get; set; }

        /// <summary>
        /// 国别风险评级结果
        /// </summary>
        public string FrCltIntRtTnInlRskEsr { get; set; }

        /// <summary>
        /// 信贷系统本业务是否符合集团贸金审批标准
        /// </summary>
        public string LmtExpdtrImplStnDsc { get; set; }

        /// <summary>
        /// 收到入账确认指令标识
        /// </summary>
        public string RcvdLwLvTELTEVANInsEtrsInd { get; set; }

        /// <summary>
        /// 起息日
        /// </summary>
        public string ValDt { get; set; }

        /// <summary>
        /// 保证金到期日
        /// </summary>
        public string CptlTxnExDat { get; set; }

        /// <summary>
        /// 保证金期限起算日
        /// </summary>
        public string EntrstStDt { get; set; }

        /// <summary>
        /// 保证金到期日
        /// </summary>
        public string EntrstCODt { get; set; }

        /// <summary>
        /// 保证金实际比例
        /// </summary>
        public string ApdPrvnDsc { get; set; }

        /// <summary>
        /// 无本金交割币种代码
        /// </summary>
        public string NmlPnpCcyCd { get; set; }

        /// <summary>
        /// 无本金交割总金额
        /// </summary>
        public string BOPNmlPnAmt { get; set; }

        /// <summary>
        /// 本方收取摊销收益标识
        /// </summary>
        public string AmrzInd { get; set; }

        /// <summary>
        /// 摊销方式代码
        /// </summary>
        public string AmrzTpCd { get; set; }

        /// <summary>
        /// 摊销额度
        /// </summary>
        public string AmrzPnAmt { get; set; }

        /// <summary>
        /// 摊销利润百分比
        /// </summary>
        public string AmrzPnpPctg { get; set; }

        /// <summary>
        /// 买方(多头)计息种类代码
        /// </summary>
        public string DrwSdIntRtTpCd { get; set; }

        /// <summary>
        /// 卖方(空头)计息种类代码
        /// </summary>
        public string PySdIntRtTpCd { get; set; }

        /// <summary>
        /// 买方(多头)定价利率
        /// </summary>
        public string DrwSdFixIR { get; set; }

        /// <summary>
        /// 卖方(空头)定价利率
        /// </summary>
        public string PySdFixIR { get; set; }

        /// <summary>
        /// 买方(多头)定价利率调整幅度
        /// </summary>
        public string DrwSdAcMns { get; set; }

        /// <summary>
        /// 卖方(空头)定价利率调整幅度
        /// </summary>
        public string PySdAcMns { get; set; }

        /// <summary>
        /// 买方(多头)浮动利率调整系数
        /// </summary>
        public string DrwSdFtIRFctrCeft { get; set; }

        /// <summary>
        /// 卖方(空头)浮动利率调整系数
        /// </summary>
        public string PySdFtIRFctrCeft { get; set; }

        /// <summary>
        /// 买方(多头)浮动利率名称
        /// </summary>
        public string DrwSdFtIRNm { get; set; }

        /// <summary>
        /// 卖方(空头)浮动利率名称
        /// </summary>
        public string PySdFtIRNm { get; set; }

        /// <summary>
        /// 买方(多头)浮动利率利率重设方向代码
        /// </summary>
        public string DrwSdRsetDrcCd { get; set; }

        /// <summary>
        /// 卖方(空头)浮动利率利率重设方向代码
        /// </summary>
        public string PySdRsetDrcCd { get; set; }

        /// <summary>
        /// 买方(多头)浮动利率利率重设依据日期相隔
        /// </summary>
        public string DrwSdRsetDlayDys { get; set; }

        /// <summary>
        /// 卖方(空头)浮动利率利率重设依据日期相隔
        /// </summary>
        public string PySdRsetDlayDys { get; set; }

        /// <summary>
        /// 买方(多头)浮动利率利率重设频率代码
        /// </summary>
        public string DrwSdRsetFrqCd { get; set; }

        /// <summary>
        /// 卖方(空头)浮动利率利率重设频率代码
        /// </summary>
        public string PySdRsetFrqCd { get; set; }

        /// <summary>
        /// 买方(多头)计息天数计算规则代码
        /// </summary>
        public string DrwSdIntArRlCd { get; set; }

        /// <summary>
        /// 卖方(空头)计息天数计算规则代码
        /// </summary>
        public string PySdIntArRlCd { get; set; }

        /// <summary>
        /// 买方(多头)计息天数调整规则是否包含到期日代码
        /// </summary>
        public string DrwSdIntArDyExDyAdjIn { get; set; }

        /// <summary>
        /// 卖方(空头)计息天数调整规则是否包含到期日代码
        /// </summary>
        public string PySdIntArDyExDyAdjIn { get; set; }

        /// <summary>
        /// 买方(多头)计息方式代码
        /// </summary>
        public string DrwSdIntClMtdCd { get; set; }

        /// <summary>
        /// 卖方(空头)计息方式代码
        /// </summary>
        public string PySdIntClMtdCd { get; set; }

        /// <summary>
        /// 买方(多头)法定付息频率代码
        /// </summary>
        public string DrwSdIntPyFrqCd { get; set; }

        /// <summary>
        /// 卖方(空头)法定付息频率代码
        /// </summary>
        public string PySdIntPyFrqCd { get; set; }

        /// <summary>
        /// 买方(多头)是否假日规则
        /// </summary>
        public string DrwSdPyHolRlCd { get; set; }

        /// <summary>
        /// 卖方(空头)是否假日规则
        /// </summary>
        public string PySdPyHolRlCd { get; set; }

        /// <summary>
        /// FNMKTFPTP文件路径名称
        /// </summary>
        public string FileRteNm { get; set; }

        /// <summary>
        /// FN-MKT-客户终端后端内部文件路径名称
        /// </summary>
        public string FnMktClntEndFileRte { get; set; }

        /// <summary>
        /// 客户协委客户托管行标识
        /// </summary>
        public string RltvEntrstID { get; set; }

        /// <summary>
        /// 客户类型代码
        /// </summary>
        public string CpCtTpCd { get; set; }

        /// <summary>
        /// 集团内交易内部资金交易标识号
        /// </summary>
        public string GrpInnrDealgInsID { get; set; }

        /// <summary>
        /// CF生成方式代码
        /// </summary>
        public string CFGenMtdCd { get; set; }

        /// <summary>
        /// FN-MKT-交易校验方式代码
        /// </summary>
        public string FnMkTnEnqyMtdCd { get; set; }

        /// <summary>
        /// 审批表标识号
        /// </summary>
        public string AprvFormID { get; set; }

        /// <summary>
        /// FXKLBZGRP
        /// </summary>
        public List<FrCltInRtInCltInfGRP> FrCltInRtInCltInfGRP { get; set;}

        /// <summary>
        /// FX远期合并账户成交结果数据组
        /// </summary>
        public List<FrCltIRPDCMRsltInsnGRP> FrCltIRPDCMRsltInsnGRP { get; set;}

        /// <summary>
        /// FXKLBZ客户详细信息组
        /// </summary>
        public List<FrCltInRtInCltDtlInfGRP> FrCltInRtInCltDtlInfGRP { get; set;}

        /// <summary>
        /// FXZQZHK营销信息组
        /// </summary>
        public List<FrCltIntRtInsnMrgnInfGRP> FrCltIntRtInsnMrgnInfGRP { get; set;}

        /// <summary>
        /// FX合并账户产品额度与交易校验结果详细信息组
        /// </summary>
        public List<FrCltIntRtLmtInfInsnDtlInfGRP> FrCltIntRtLmtInfInsnDtlInfGRP { get; set;}

        /// <summary>
        /// FXZQZHK交易附属信息组
        /// </summary>
        public List<FrCltIntRtWkCldInsnGRP> FrCltIntRtWkCldInsnGRP { get; set;}

        /// <summary>
        /// FXZQZHK交易账户信息组
        /// </summary>
        public List<FrCltIntRtAccInfInsnGRP> FrCltIntRtAccInfInsnGRP { get; set;}

        /// <summary>
        /// FXZQZHK文档附件组
        /// </summary>
        public List<FrCltIntRtDocAtchGRP> FrCltIntRtDocAtchGRP { get; set;}

        /// <summary>
        /// FXZQZHK经济实质类交易信息组
        /// </summary>
        public List<FrCltIntRtEpsInsnGRP> FrCltIntRtEpsInsnGRP { get; set;}

        /// <summary>
        /// FXZQZHK审批信息组
        /// </summary>
        public List<FrCltIntRtAprvInfGRP> FrCltIntRtAprvInfGRP { get; set;}

        /// <summary>
        /// FXZQZHK客户协委交易设置信息组
        /// </summary>
        public List<FrCltIntRtSetInsnGRP> FrCltIntRtSetInsnGRP { get; set;}
    }
}
