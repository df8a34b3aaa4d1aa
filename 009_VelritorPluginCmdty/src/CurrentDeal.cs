/*
 * Holds one deal row for display. Each property wraps a plain field in a setter that calls
 * MvvmLight's Set, which stores the value and raises PropertyChanged only when it differs from the
 * current one, so bound views refresh field by field. No property is derived from another; the
 * code that builds the row fills each one separately.
 */
using GalaSoft.MvvmLight;

namespace Velritor.Plugin.Cmdty
{
	public class CurrentDeal : ObservableObject
	{
		#region Field
		private string bulkCmdtyTxnInsnID;//交易指令编号 

		private string bulkCmdtyTnArID;//交易区位编号 

		private string cmdtyARID;//商品区位编号 

		private string aSPDTpCd;//竞价方式代码 

		private string txnPpsCd;//交易目的代码 

		/// <summary>
		/// Display text paired with the trade purpose code. Setting TxnPpsCd does not touch this
		/// field, so a caller that changes the code must also set this text or the view keeps
		/// showing the old value.
		/// </summary>
		private string txnPpsCdDisplay;

		private string fnMkTnDrcCd;//盈亏标志位 

		/// <summary>
		/// Display text paired with the profit-or-loss flag code; neither setter updates the other,
		/// so only the caller keeps them in step.
		/// </summary>
		private string fnMkTnDrcCdDisplay;

		/// <summary>
		/// Numeric fields are decimals that read 0 until assigned, so an unset price cannot be told
		/// apart from a real zero by its value alone.
		/// </summary>
		private decimal bulkCmdtyCstPdOrdPrc;//报单价格 

		private decimal bulkCmdtyCstMDlPrc;//报单数量 

		private decimal bulkCmdtyMDlTxnNum;//成交量 

		private decimal canRvsClPstTxnNum;//可反向平仓数量 

		/// <summary>
		/// Held as text rather than a number: whatever formatting the assigned string carries is
		/// shown as is, no arithmetic on it happens here, and it reads null until set.
		/// </summary>
		private string posPftLoss;//持仓盈亏 

		/// <summary>
		/// Dates and times in this class are strings, with no parsing or validation done here.
		/// </summary>
		private string prcDt;//报价日期 

		private string trdrNm;//成交席位 

		private decimal cstAcmMrgnFndsCst;//成交保证金 

		private decimal txnPrc;//成交价格 

		private decimal pntDifVal;//指盘 

		private string txnTm;//报单时间 

		private decimal fnMkTnAmt;//可提取盈亏 

		/// <summary>
		/// Like position profit or loss, closed-position profit or loss is stored as text.
		/// </summary>
		private string clsposPftAndLossAmt;//平仓盈亏 

		private string rmrk;//备注 

		private string sDDt;//交易日期 

		private string ccyCd;//币种 

		private string flrOTCIndCd;//成交方式代码 
		#endregion

		#region Property
		/// <summary>
		/// 交易指令编号 
		/// </summary>
		public string BulkCmdtyTxnInsnID
		{
			get { return bulkCmdtyTxnInsnID; }
			// The expression lambda names the property for the change notification, so a rename
			// carries over to it, unlike a string literal.
			set { Set(()=>this.BulkCmdtyTxnInsnID, ref bulkCmdtyTxnInsnID, value); }
		}
		/// <summary>
		/// 交易区位编号 
		/// </summary>
		public string BulkCmdtyTnArID
		{
			get { return bulkCmdtyTnArID; }
			set { Set(()=>this.BulkCmdtyTnArID, ref bulkCmdtyTnArID, value); }
		}
		/// <summary>
		/// 商品区位编号 
		/// </summary>
		public string CmdtyARID
		{
			get { return cmdtyARID; }
			set { Set(()=>this.CmdtyARID, ref cmdtyARID, value); }
		}
		/// <summary>
		/// 竞价方式代码 
		/// </summary>
		public string ASPDTpCd
		{
			get { return aSPDTpCd; }
			set { Set(()=>this.ASPDTpCd, ref aSPDTpCd, value); }
		}
		/// <summary>
		/// 交易目的代码 
		/// </summary>
		public string TxnPpsCd
		{
			get { return txnPpsCd; }
			set { Set(()=>this.TxnPpsCd, ref txnPpsCd, value); }
		}

		public string TxnPpsCdDisplay
		{
			get { return txnPpsCdDisplay; }
			set { Set(()=>this.TxnPpsCdDisplay, ref txnPpsCdDisplay, value); }
		}
		/// <summary>
		/// 盈亏标志位 
		/// </summary>
		public string FnMkTnDrcCd
		{
			get { return fnMkTnDrcCd; }
			set { Set(()=>this.FnMkTnDrcCd, ref fnMkTnDrcCd, value); }
		}

		public string FnMkTnDrcCdDisplay
		{
			get { return fnMkTnDrcCdDisplay; }
			set { Set(()=>this.FnMkTnDrcCdDisplay, ref fnMkTnDrcCdDisplay, value); }
		}
		/// <summary>
		/// 报单价格 
		/// </summary>
		public decimal BulkCmdtyCstPdOrdPrc
		{
			get { return bulkCmdtyCstPdOrdPrc; }
			set { Set(()=>this.BulkCmdtyCstPdOrdPrc, ref bulkCmdtyCstPdOrdPrc, value); }
		}
		/// <summary>
		/// 报单数量 
		/// </summary>
		public decimal BulkCmdtyCstMDlPrc
		{
			get { return bulkCmdtyCstMDlPrc; }
			set { Set(()=>this.BulkCmdtyCstMDlPrc, ref bulkCmdtyCstMDlPrc, value); }
		}
		/// <summary>
		/// 成交量 
		/// </summary>
		public decimal BulkCmdtyMDlTxnNum
		{
			get { return bulkCmdtyMDlTxnNum; }
			set { Set(()=>this.BulkCmdtyMDlTxnNum, ref bulkCmdtyMDlTxnNum, value); }
		}
		/// <summary>
		/// 可反向平仓数量 
		/// </summary>
		public decimal CanRvsClPstTxnNum
		{
			get { return canRvsClPstTxnNum; }
			set { Set(()=>this.CanRvsClPstTxnNum, ref canRvsClPstTxnNum, value); }
		}
		/// <summary>
		/// 持仓盈亏 
		/// </summary>
		public string PosPftLoss
		{
			get { return posPftLoss; }
			set { Set(()=>this.PosPftLoss, ref posPftLoss, value); }
		}
		/// <summary>
		/// 报价日期 
		/// </summary>
		public string PrcDt
		{
			get { return prcDt; }
			set { Set(()=>this.PrcDt, ref prcDt, value); }
		}
		/// <summary>
		/// 成交席位 
		/// </summary>
		public string TrdrNm
		{
			get { return trdrNm; }
			set { Set(()=>this.TrdrNm, ref trdrNm, value); }
		}
		/// <summary>
		/// 成交保证金 
		/// </summary>
		public decimal CstAcmMrgnFndsCst
		{
			get { return cstAcmMrgnFndsCst; }
			set { Set(()=>this.CstAcmMrgnFndsCst, ref cstAcmMrgnFndsCst, value); }
		}
		/// <summary>
		/// 成交价格 
		/// </summary>
		public decimal TxnPrc
		{
			get { return txnPrc; }
			set { Set(()=>this.TxnPrc, ref txnPrc, value); }
		}
		/// <summary>
		/// 指盘 
		/// </summary>
		public decimal PntDifVal
		{
			get { return pntDifVal; }
			set { Set(()=>this.PntDifVal, ref pntDifVal, value); }
		}
		/// <summary>
		/// 报单时间 
		/// </summary>
		public string TxnTm
		{
			get { return txnTm; }
			set { Set(()=>this.TxnTm, ref txnTm, value); }
		}
		/// <summary>
		/// 可提取盈亏 
		/// </summary>
		public decimal FnMkTnAmt
		{
			get { return fnMkTnAmt; }
			set { Set(()=>this.FnMkTnAmt, ref fnMkTnAmt, value); }
		}
		/// <summary>
		/// 平仓盈亏 
		/// </summary>
		public string ClsposPftAndLossAmt
		{
			get { return clsposPftAndLossAmt; }
			set { Set(()=>this.ClsposPftAndLossAmt, ref clsposPftAndLossAmt, value); }
		}
		/// <summary>
		/// 备注 
		/// </summary>
		public string Rmrk
		{
			get { return rmrk; }
			set { Set(()=>this.Rmrk, ref rmrk, value); }
		}
		/// <summary>
		/// 交易日期 
		/// </summary>
		public string SDDt
		{
			get { return sDDt; }
			set { Set(()=>this.SDDt, ref sDDt, value); }
		}
		/// <summary>
		/// 币种 
		/// </summary>
		public string CcyCd
		{
			get { return ccyCd; }
			set { Set(()=>this.CcyCd, ref ccyCd, value); }
		}
		/// <summary>
		/// 成交方式代码 
		/// </summary>
		public string FlrOTCIndCd
		{
			get { return flrOTCIndCd; }
			// Same pattern as every other property: assigning an equal string raises no
			// notification.
			set { Set(()=>this.FlrOTCIndCd, ref flrOTCIndCd, value); }
		}
		#endregion
	}
}
