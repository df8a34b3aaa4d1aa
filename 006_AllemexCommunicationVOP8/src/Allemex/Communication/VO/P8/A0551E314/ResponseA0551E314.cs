using System.Runtime.CompilerServices;
using GalaSoft.MvvmLight;
using Newtonsoft.Json;
using Allemex.Communication.Msg;

/**************************************
 *
 * 作为 Response(Reply) 之用
 * 专用于银企菜单
 * 
 * System generated file, do not edit!
 *
 **************************************/
namespace Allemex.Communication.VO.P8.A0551E314
{
    /**
     * 企业外汇通知书菜鸟查询
     * 
     */
     public class ResponseA0551E314 : ResponseMsgBodyEntity
    {
        private string fxTnARID;
        private string fnMkTnTpCd;
        private string ipNm;
        private string txnDt;
        private string valDt;
        private string frCltFxTnCstNrEndPrc;
        private string frCltFxTnCstDstlPrc;
        private string fxBySlDrwAmt;
        private string fxBySlDepAmt;
        private string frCltFxTnDstlDrwAmt;
        private string frCltFxTnDstlDepAmt;
        private string nrEndDlvDt;
        private string dstlDlvDt;
        private string txnTrID;
        private string rvwTrID;
        private string ahnTrID;
        private string txnJrnlId;
        private string lclYrMoDay;
        private string hdlInstNm;
        private string ccyEngDsc;
        private string ccyEngNm;
        private string drwCcyExgUSDCPEgShtNm;
        private string dpstCcyExgUSDCPEShtNm;
        private string fxBySlDrwAccNo;
        private string fxBySlDepAccNo;
        private string frCltFxTnCcy1Amt;
        private string frCltFxTnCcy2Amt;
        private string setlDt;
        private string exRt;
        private string tnCcyCd;
        private string smyCd;
        private string tms;
        private string hdlInsID;
        private string pyrAccNm;
        private string rcvPtAcNm;
        private string fxBySlDepCcyCd;
        private string fxBySlDrwCcyCd;
        private string dstlDrwAccNo;
        private string dstlDepAccNo;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ResponseA0551E314()
        {
        }
        /**
         * 外汇交易ID
         * Value:FX'-'DriverNo'-'DevelopmentChannelCode'-'Date'-'SerialNo
         * Context:PART1
         */
        public string FxTnARID {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return fxTnARID; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { fxTnARID = value; }
        }

        /**
         * 金融交易编码
         * Value:
         * Context:PART1
         */
        public string FnMkTnTpCd {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return fnMkTnTpCd; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { fnMkTnTpCd = value; }
        }

        /**
         * 外汇组织
         * Value:
         * Context:PART1
         */
        public string IPNm {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return ipNm; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { ipNm = value; }
        }

        /**
         * 交易日
         * Value:
         * Context:PART1
         */
        public string TxnDt {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return txnDt; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { txnDt = value; }
        }

        /**
         * 起息日
         * Value:
         * Context:PART1
         */
        public string ValDt {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return valDt; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { valDt = value; }
        }

        /**
         * 期权结算行以交易币种行使价汇率
         * Value:
         * Context:PART1
         */
        public string FrCltFxTnCstNrEndPrc {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return frCltFxTnCstNrEndPrc; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { frCltFxTnCstNrEndPrc = value; }
        }

        /**
         * 期权客户锁定最低行权价以交易币种五位
         * Value:
         * Context:PART1
         */
        public string FrCltFxTnCstDstlPrc {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return frCltFxTnCstDstlPrc; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { frCltFxTnCstDstlPrc = value; }
        }

        /**
         * 售出币种金额
         * Value:
         * Context:PART1
         */
        public string FxBySlDrwAmt {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return fxBySlDrwAmt; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { fxBySlDrwAmt = value; }
        }

        /**
         * 买入币种金额
         * Value:
         * Context:PART1
         */
        public string FxBySlDepAmt {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return fxBySlDepAmt; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { fxBySlDepAmt = value; }
        }

        /**
         * 期权结算行以交易币种应付金额
         * Value:
         * Context:PART1
         */
        public string FrCltFxTnDstlDrwAmt {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return frCltFxTnDstlDrwAmt; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { frCltFxTnDstlDrwAmt = value; }
        }

        /**
         * 期权结算行以交易币种应收金额
         * Value:
         * Context:PART1
         */
        public string FrCltFxTnDstlDepAmt {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return frCltFxTnDstlDepAmt; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { frCltFxTnDstlDepAmt = value; }
        }

        /**
         * 期权自然人交割日
         * Value:
         * Context:PART1
         */
        public string NrEndDlvDt {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return nrEndDlvDt; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { nrEndDlvDt = value; }
        }

        /**
         * 结算行交割日
         * Value:
         * Context:PART1
         */
        public string DstlDlvDt {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return dstlDlvDt; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { dstlDlvDt = value; }
        }

        /**
         * 交易合同ID
         * Value:FX'-'DriverNo'-'DevelopmentChannelCode'-'Date'-'SerialNo
         * Context:PART1
         */
        public string TxnTrID {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return txnTrID; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { txnTrID = value; }
        }

        /**
         * 复核合同ID
         * Value:FX'-'DriverNo'-'DevelopmentChannelCode'-'Date'-'SerialNo
         * Context:PART1
         */
        public string RvwTrID {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return rvwTrID; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { rvwTrID = value; }
        }

        /**
         * 确认合同ID
         * Value:FX'-'DriverNo'-'DevelopmentChannelCode'-'Date'-'SerialNo
         * Context:PART1
         */
        public string AhnTrID {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return ahnTrID; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { ahnTrID = value; }
        }

        /**
         * 交易流水号
         * Value:
         * Context:PART1
         */
        public string TxnJrnlId {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return txnJrnlId; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { txnJrnlId = value; }
        }

        /**
         * 本次年月日
         * Value:
         * Context:PART1
         */
        public string LclYrMoDay {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return lclYrMoDay; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { lclYrMoDay = value; }
        }

        /**
         * 对手机构名称
         * Value:
         * Context:PART1
         */
        public string HdlInstNm {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return hdlInstNm; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { hdlInstNm = value; }
        }

        /**
         * 售出币种英文描述
         * Value:
         * Context:PART1
         */
        public string CcyEngDsc {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return ccyEngDsc; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { ccyEngDsc = value; }
        }

        /**
         * 售出币种英文名称
         * Value:
         * Context:PART1
         */
        public string CcyEngNm {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return ccyEngNm; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { ccyEngNm = value; }
        }

        /**
         * 卖出币种汇率行英文简称
         * Value:
         * Context:PART1
         */
        public string DrwCcyExgUSDCPEgShtNm {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return drwCcyExgUSDCPEgShtNm; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { drwCcyExgUSDCPEgShtNm = value; }
        }

        /**
         * 买入币种汇率行英文简称
         * Value:
         * Context:PART1
         */
        public string DpstCcyExgUSDCPEShtNm {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return dpstCcyExgUSDCPEShtNm; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { dpstCcyExgUSDCPEShtNm = value; }
        }

        /**
         * 售出币种账户
         * Value:
         * Context:PART1
         */
        public string FxBySlDrwAccNo {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return fxBySlDrwAccNo; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { fxBySlDrwAccNo = value; }
        }

        /**
         * 买入币种账号
         * Value:
         * Context:PART1
         */
        public string FxBySlDepAccNo {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return fxBySlDepAccNo; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { fxBySlDepAccNo = value; }
        }

        /**
         * 客户方交易币种1金额
         * Value:
         * Context:PART1
         */
        public string FrCltFxTnCcy1Amt {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return frCltFxTnCcy1Amt; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { frCltFxTnCcy1Amt = value; }
        }

        /**
         * 客户方交易币种2金额
         * Value:
         * Context:PART1
         */
        public string FrCltFxTnCcy2Amt {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return frCltFxTnCcy2Amt; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { frCltFxTnCcy2Amt = value; }
        }

        /**
         * 结算日
         * Value:
         * Context:PART1
         */
        public string SetlDt {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return setlDt; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { setlDt = value; }
        }

        /**
         * 汇率
         * Value:
         * Context:PART1
         */
        public string ExRt {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return exRt; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { exRt = value; }
        }

        /**
         * 交易币种
         * Value:
         * Context:PART1
         */
        public string TnCcyCd {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return tnCcyCd; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { tnCcyCd = value; }
        }

        /**
         * 结算方式
         * Value:
         * Context:PART1
         */
        public string SmyCd {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return smyCd; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { smyCd = value; }
        }

        /**
         * tms号
         * Value:
         * Context:PART1
         */
        public string Tms {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return tms; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { tms = value; }
        }

        /**
         * 对手机构ID
         * Value:
         * Context:PART1
         */
        public string HdlInsID {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return hdlInsID; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { hdlInsID = value; }
        }

        /**
         * 付款账户户名
         * Value:
         * Context:PART1
         */
        public string PyrAccNm {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return pyrAccNm; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { pyrAccNm = value; }
        }

        /**
         * 对方账户户名
         * Value:
         * Context:PART1
         */
        public string RcvPtAcNm {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return rcvPtAcNm; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { rcvPtAcNm = value; }
        }

        /**
         * 买入币种币种代码
         * Value:
         * Context:PART1
         */
        public string FxBySlDepCcyCd {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return fxBySlDepCcyCd; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { fxBySlDepCcyCd = value; }
        }

        /**
         * 售出币种币种代码
         * Value:
         * Context:PART1
         */
        public string FxBySlDrwCcyCd {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return fxBySlDrwCcyCd; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { fxBySlDrwCcyCd = value; }
        }

        /**
         * 结算行卖出币种账号
         * Value:
         * Context:PART1
         */
        public string DstlDrwAccNo {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return dstlDrwAccNo; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { dstlDrwAccNo = value; }
        }

        /**
         * 结算行买入币种账号
         * Value:
         * Context:PART1
         */
        public string DstlDepAccNo {
          [MethodImpl(MethodImplOptions.NoInlining)] get { return dstlDepAccNo; }
          [MethodImpl(MethodImplOptions.NoInlining)] set { dstlDepAccNo = value; }
        }
    }
}
