namespace Allemex.Communication.VO.P8.A0541H110
{
   /// <summary>
	/// 交易处理台账响应
	/// </summary>
	public class ResponseA0541H110 : Allemex.Communication.Msg.ResponseMsgBodyEntity
	{
		
        /// <summary>
        /// 交易处理台账
        /// </summary>
        public System.Collections.Generic.List<VO.P8.A0541H110.ORDRGRP> ORDRGrp { get; set; }
	}
}
