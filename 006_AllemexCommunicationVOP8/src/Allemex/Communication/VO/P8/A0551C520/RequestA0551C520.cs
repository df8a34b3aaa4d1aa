using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551C520
{
    /// <summary>
    /// 电子盘交易处理结果发送
    /// </summary>
    public class RequestA0551C520 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 客户名称
        /// </summary>
		public string CstNm
		{ 
			// Every field is a string, so the sender must already have the value in the exact text
			// form the back end expects; nothing here checks format or length.
			get; 
			set; 
		}
        /// <summary>
        /// 客户ID
        /// </summary>
		public string CstID
		{ 
			get; 
			set; 
		}
        /// <summary>
        /// 代理类型代码
        /// </summary>
		public string ASPDTpCd
		{ 
			get; 
			set; 
		}
        /// <summary>
        /// 大宗商品交易系统报送方式代码
        /// </summary>
		public string BulkCmdtyBsnSPrcMtdCd
		{ 
			get; 
			set; 
		}
        /// <summary>
        /// 商品类别码
        /// </summary>
		public string CmdtyLrgClssCd
		{ 
			get; 
			set; 
		}
        /// <summary>
        /// 交易品种编码
        /// </summary>
		public string TxnVrtyECD
		{ 
			get; 
			set; 
		}
        /// <summary>
        /// 交易品种名称
        /// </summary>
		public string TxnVrtyNm
		{ 
			get; 
			set; 
		}
        /// <summary>
        /// 商品所属品种ID
        /// </summary>
		public string CmdtyARVrtyID
		{ 
			get; 
			set; 
		}
        /// <summary>
        /// 品种名称
        /// </summary>
		public string VrtyNm
		{ 
			get; 
			set; 
		}
        /// <summary>
        /// 商品所属区域ID
        /// </summary>
		public string CmdtyARID
		{ 
			get; 
			set; 
		}
        /// <summary>
        /// 交易区域名称
        /// </summary>
		public string ArNm
		{ 
			get; 
			set; 
		}
        /// <summary>
        /// 交易币种代码
        /// </summary>
		public string CcyCd
		{ 
			get; 
			set; 
		}
        /// <summary>
        /// 实际设定金额币种代码
        /// </summary>
		public string ActSetAmtCcyCd
		{ 
			get; 
			set; 
		}
        /// <summary>
        /// 重量计量单位代码
        /// </summary>
		public string WghtUnCd
		{ 
			get; 
			set; 
		}
        /// <summary>
        /// 交易数量--手数值
        /// </summary>
		public string BulkCmdtyEtrsTxNum
		{ 
			// Count of lots as text; the traded amount is this times PerHndNum, e.g. "3" lots of
			// "10" gives 30 in WghtUnCd units.
			get; 
			set; 
		}
        /// <summary>
        /// 每手商品数量
        /// </summary>
		public string PerHndNum
		{ 
			// Quantity per lot, read together with BulkCmdtyEtrsTxNum and WghtUnCd; it has no
			// meaning alone.
			get; 
			set; 
		}
        /// <summary>
        /// 交易发生日期
        /// </summary>
		public string PrcDt
		{ 
			// Trade date as text; its layout and any time zone come from the caller, read
			// alongside TmzonCd.
			get; 
			set; 
		}
        /// <summary>
        /// 撮合成交方式代码
        /// </summary>
		public string FnMkTnDrcCd
		{ 
			get; 
			set; 
		}
        /// <summary>
        /// 交易行情性质代码
        /// </summary>
		public string TxnPpsCd
		{ 
			get; 
			set; 
		}
        /// <summary>
        /// 成交买卖方向代码
        /// </summary>
		public string PdOrdTpCd
		{ 
			get; 
			set; 
		}
        /// <summary>
        /// 交易期限代码
        /// </summary>
		public string InsnExDat
		{ 
			get; 
			set; 
		}
        /// <summary>
        /// 大宗商品成交价格
        /// </summary>
		public string BulkCmdtyCstPdOrdPrc
		{ 
			// Executed price, stated in PrcUnCd and CcyCd; kept as text so no rounding happens
			// before sending.
			get; 
			set; 
		}
        /// <summary>
        /// 成交方式条件代码
        /// </summary>
		public string FormPrcCndTpCd
		{ 
			get; 
			set; 
		}
        /// <summary>
        /// 成交方式代码
        /// </summary>
		public string CmprTpCd
		{ 
			get; 
			set; 
		}
        /// <summary>
        /// 交易员代码
        /// </summary>
		public string TrdrID
		{ 
			get; 
			set; 
		}
        /// <summary>
        /// 交易员名称
        /// </summary>
		public string TrdrNm
		{ 
			get; 
			set; 
		}
        /// <summary>
        /// 交易员所属组
        /// </summary>
		public string TrdrGrpID
		{ 
			get; 
			set; 
		}
        /// <summary>
        /// 国标3标准仓单级别标识
        /// </summary>
		public string WthrStd3MARInd
		{ 
			get; 
			set; 
		}
        /// <summary>
        /// 交易交割种类代码
        /// </summary>
		public string FtrsExOCd
		{ 
			get; 
			set; 
		}
        /// <summary>
        /// 结算方式代码
        /// </summary>
		public string SDMtdCd
		{ 
			get; 
			set; 
		}
        /// <summary>
        /// 集中撮合交易方式代码
        /// </summary>
		public string FnMkTnModeCd
		{ 
			get; 
			set; 
		}
        /// <summary>
        /// 委托日期
        /// </summary>
		public string EntrstDt
		{ 
			get; 
			set; 
		}
        /// <summary>
        /// 同一日委托时序值
        /// </summary>
		public string EntrstTm
		{ 
			// Sequence of the order within EntrstDt, so ordering needs both fields together
			// despite the name.
			get; 
			set; 
		}
        /// <summary>
        /// 价格单位代码
        /// </summary>
		public string PrcUnCd
		{ 
			get; 
			set; 
		}
        /// <summary>
        /// 客户报盘限价
        /// </summary>
		public string BulkCmdtyCstRefMDlPrc
		{ 
			// Customer's limit price, which can differ from the executed price in
			// BulkCmdtyCstPdOrdPrc.
			get; 
			set; 
		}
        /// <summary>
        /// 交易编号
        /// </summary>
		public string TxnNum
		{ 
			get; 
			set; 
		}
        /// <summary>
        /// 对冲交易标识
        /// </summary>
		public string HdgMtdCd
		{ 
			get; 
			set; 
		}
        /// <summary>
        /// BIO止损指令阶段标识
        /// </summary>
		public string BIOInd
		{ 
			get; 
			set; 
		}
        /// <summary>
        /// 柜台市场类型标识
        /// </summary>
		public string FlrOTCIndCd
		{ 
			get; 
			set; 
		}
        /// <summary>
        /// 止损止盈指令标识
        /// </summary>
		public string FlrInsnInd
		{ 
			get; 
			set; 
		}
        /// <summary>
        /// 报单有效截止时间
        /// </summary>
		public string PdOrdVldDtTm
		{ 
			// Order validity deadline, read with TmzonCd since the string carries no zone itself.
			get; 
			set; 
		}
        /// <summary>
        /// 时区代码
        /// </summary>
		public string TmzonCd
		{ 
			get; 
			set; 
		}
        /// <summary>
        /// 期货交易所品种ID
        /// </summary>
		public string FutrsExgARID
		{ 
			get; 
			set; 
		}
        /// <summary>
        /// 备注
        /// </summary>
		public string Rmrk
		{ 
			get; 
			set; 
		}
        /// <summary>
        /// 委托交换参与方数量
        /// </summary>
		public string EntrstSwpPtNum
		{ 
			get; 
			set; 
		}
        /// <summary>
        /// 保证金收支前交易日清算价格
        /// </summary>
		public string BfrDayClsQtPrc
		{ 
			// Previous trading day's settlement price, in the same units as the trade price.
			get; 
			set; 
		}
    }

    /// <summary>
    /// 电子盘交易处理结果发送
    /// </summary>
    public class ResponseA0551C520 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// 流水号
        /// </summary>
        public string BulkCmdtyTxnInsnID
        {
            // Back end's instruction ID for the submitted trade result; a null value means the
            // reply did not fill it.
            get;
            set;
        }
    }
}
