using System.Runtime.Serialization;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551C471
{
	//清算请求对象
	public class RequestA0551C471 : RequestMsgBodyEntity
	{
		//清算专用交易序号
		[DataMember(Name = "FTRSEXO_CD")]
		public string FtrsExOCd { get; set; }

		//交易日期
		[DataMember(Name = "TXN_DT")]
		public string TxnDt { get; set; }

		//工作日日期标识
		[DataMember(Name = "WK_DY_UDFS")]
		public string WkDyUDFDys { get; set; }
	}

	//清算交易返回对象
	public class ResponseA0551C471 : ResponseMsgBodyEntity
	{
		//清算专用交易序号
		[DataMember(Name = "FTRSEXO_CD")]
		public string FtrsExOCd { set; get; }

		//系统设置营业日日期
		[DataMember(Name = "BUSN_DATE")]
		public string BUSNDATE { set; get; }

		//上期营业日日期
		[DataMember(Name = "BFR_1_OPRG_DAY_PRD")]
		public string Bfr1OprgDayPrd { set; get; }

		//本次设置营业日日期
		[DataMember(Name = "THS_DT_SWH_OPRG_DAY")]
		public string ThsDtSwhOprgDay { set; get; }

		//工作日标识
		[DataMember(Name = "WK_DY_IND")]
		public string WkDyInd { set; get; }

	}
}
