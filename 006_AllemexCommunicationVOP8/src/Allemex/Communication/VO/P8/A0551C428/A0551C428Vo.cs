/*
 * Defines the request and response bodies for a clearing call keyed by a customer ID; the
 * DataMember names give each property's field name in the message. The request carries only the
 * customer ID. The response returns account-level figures such as available limit, available
 * funds, frozen rights and usable margin, plus a V_GRP list of per-currency CcyGRP entries. Every
 * amount is a nullable decimal, so it can hold no value as well as zero.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551C428
{
    //清算请求对象
    public class RequestA0551C428 : RequestMsgBodyEntity
    {
        //客户ID
        [DataMember(Name = "CST_ID")]
        public string CstID { get; set; }
    }

    //清算返回对象
    public class ResponseA0551C428 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// Per-currency breakdown of margin balance, usable margin, close-out profit and loss and
        /// RMB spot price, alongside the account-level totals below; the A0551C460 response uses
        /// the same V_GRP field name with a different item type.
        /// </summary>
        [DataMember(Name = "V_GRP")]
        public List<CcyGRP> CcyGRP { set; get; }

        //发行合约数量
        [DataMember(Name = "WRNT_AMT")]
        public decimal? WrntAmt { set; get; }

        //可用额度
        [DataMember(Name = "AVL_LMT")]
        public decimal? AvlLmt { set; get; }

        //权利数量
        [DataMember(Name = "RGHT_NUM")]
        public decimal? RghtNum { set; get; }

        //可用资金
        [DataMember(Name = "AVL_FNDS")]
        public decimal? AvlFnds { set; get; }

        //平仓损益金额
        [DataMember(Name = "CLSPOS_PFT_LOSS_AMT")]
        public decimal? ClsposPftLossAmt { set; get; }

        //折合人民币值
        [DataMember(Name = "RSK_WGT_VAL")]
        public decimal? RskWgtVal { set; get; }

        //本次设置合约金额
        [DataMember(Name = "THS_SET_WRNT_AMT")]
        public decimal? ThsSetWrntAmt { set; get; }

        //当日可发行合约金额额度
        [DataMember(Name = "OCP_LMT")]
        public decimal? OcpLmt { set; get; }

        //冻结权利金额
        [DataMember(Name = "FRZ_RGHT_AMT")]
        public decimal? FrzRghtAmt { set; get; }

        //剩余可发行合约额度
        [DataMember(Name = "FRCST_OCP_LMT")]
        public decimal? FrcstOcpLmt { set; get; }

        //其他权利及利息费用
        [DataMember(Name = "OTH_RGHT_AND_INT_CHG_AMT")]
        public decimal? OthRghtAndIntChgAmt { set; get; }

        //可动用保证金
        [DataMember(Name = "CAN_DW_MAMT")]
        public decimal? CanDwMAmt { set; get; }
    }

    //币种点价
    public class CcyGRP
    {
        //币种代码
        [DataMember(Name = "CCY_CD")]
        public string CcyCd { set; get; }

        //保证金余额
        [DataMember(Name = "MRGN_BAL")]
        public decimal? MrgnBal { set; get; }

        //可动用保证金
        [DataMember(Name = "CAN_DW_MAMT")]
        public decimal? CanDwMAmt { set; get; }

        //平仓损益金额
        [DataMember(Name = "CLSPOS_PFT_AND_LOSS_AMT")]
        public decimal? ClsposPftAndLossAmt { set; get; }

        //人民币点价
        [DataMember(Name = "RVAL_SPOT_EX_RT")]
        public decimal? RvalSpotExRt { set; get; }
    }
}
