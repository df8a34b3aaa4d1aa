using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551E512
{
	/// <summary>
	/// 工时提交预览
	/// </summary>
    public class ResponseA0551E512 : ResponseMsgBodyEntity
    {
		/// <summary>
		/// 工时单组
		/// </summary>
		public List<TransactionDetail> TransactionDetailGroup { get; set; }

		/// <summary>
		/// 工时单价格明细
		/// </summary>
		public List<Price> PriceList { get; set; }
    }
}
