using System;

namespace Velritor.Frame.Model
{
	/// <summary>
	/// 交易所通知信息
	/// </summary>
	public class TradingMessageModel : GalaSoft.MvvmLight.ObservableObject
	{
		/// <summary>
		/// All notice fields are kept as the strings received, and none of them is parsed or
		/// checked here.
		/// </summary>
		private String sn;
		private String rmndrTp;
		private String source;
		private String cstWarnGrd;
		private String msgTtl;
		private String rmndrCntDsc;
		/// <summary>
		/// Time is nullable, so null is a missing time, apart from a real date.
		/// </summary>
		private DateTime? time;
		/// <summary>
		/// IsReaded starts as false, so every new notice counts as unread until it is set.
		/// </summary>
		private Boolean isReaded;

		/// <summary>
		/// 通知序号
		/// </summary>
		public String Sn
		{
			get { return sn; }
			set { Set(() => Sn, ref sn, value); }
		}

		/// <summary>
		/// 通知标识
		/// </summary>
		public String RmndrTpId { get; set; }

		/// <summary>
		/// 通知类型
		/// </summary>
		public String RmndrTp
		{
			get { return rmndrTp; }
			set { Set(() => RmndrTp, ref rmndrTp, value); }
		}

		/// <summary>
		/// 品种标识
		/// </summary>
		public String PdId { get; set; }

		/// <summary>
		/// 来源
		/// </summary>
		public String Source
		{
			get { return source; }
			set { Set(() => Source, ref source, value); }
		}

		/// <summary>
		/// 严重等级
		/// </summary>
		public String CstWarnGrd
		{
			get { return cstWarnGrd; }
			set { Set(() => CstWarnGrd, ref cstWarnGrd, value); }
		}

		/// <summary>
		/// 消息主题
		/// </summary>
		public String MsgTtl
		{
			get { return msgTtl; }
			set { Set(() => MsgTtl, ref msgTtl, value); }
		}

		/// <summary>
		///  消息内容描述
		/// </summary>
		public String RmndrCntDsc
		{
			get { return rmndrCntDsc; }
			set { Set(() => RmndrCntDsc, ref rmndrCntDsc, value); }
		}

		/// <summary>
		/// 时间
		/// </summary>
		public DateTime? Time
		{
			get { return time; }
			set { Set(() => Time, ref time, value); }
		}

		/// <summary>
		/// 是否已经读取
		/// </summary>
		public Boolean IsReaded
		{
			get { return isReaded; }
			set { Set(() => IsReaded, ref isReaded, value); }
		}
	}
}
