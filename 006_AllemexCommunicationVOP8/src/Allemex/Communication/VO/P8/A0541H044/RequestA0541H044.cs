using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541H044
{
    /// <summary>
    /// [查询结算账户信息] [A0541H044] IO参数
    /// </summary>
    public class RequestA0541H044 : RequestMsgBodyEntity
    {
		/// <summary>
		/// 清算账户类型名称
		/// </summary>
		private string _CptlAccAccNm;
		/// <summary>
		/// 清算账户类型名称
		/// </summary>
		public string CptlAccAccNm
		{
			get
			{
				return _CptlAccAccNm;
			}
			set
			{
				_CptlAccAccNm = value;
			}
		}
		/// <summary>
		/// 客户资金账号
		/// </summary>
		private string _CptlAccNo;
		/// <summary>
		/// 客户资金账号
		/// </summary>
		public string CptlAccNo
		{
			get
			{
				return _CptlAccNo;
			}
			set
			{
				_CptlAccNo = value;
			}
		}
		/// <summary>
		/// 清算账户信息ID
		/// </summary>
		private string _ClrAcInfID;
		/// <summary>
		/// 清算账户信息ID
		/// </summary>
		public string ClrAcInfID
		{
			// Note this request names the clearing account info ID ClrAcInfID, not TsAccInfID as
			// the declaration requests do, so the field names are not interchangeable.
			get
			{
				return _ClrAcInfID;
			}
			set
			{
				_ClrAcInfID = value;
			}
		}
		/// <summary>
		/// 本次操作状态
		/// </summary>
		private string _OurPartyOpntInd;
		/// <summary>
		/// 本次操作状态
		/// </summary>
		public string OurPartyOpntInd
		{
			get
			{
				return _OurPartyOpntInd;
			}
			set
			{
				_OurPartyOpntInd = value;
			}
		}
		/// <summary>
		/// 客户姓名
		/// </summary>
		private string _CstNm;
		/// <summary>
		/// 客户姓名
		/// </summary>
		public string CstNm
		{
			get
			{
				return _CstNm;
			}
			set
			{
				_CstNm = value;
			}
		}
		/// <summary>
		/// 客户代码
		/// </summary>
		private string _CstID;
		/// <summary>
		/// 客户代码
		/// </summary>
		public string CstID
		{
			get
			{
				return _CstID;
			}
			set
			{
				_CstID = value;
			}
		}
		/// <summary>
		/// 操作员ID和名称
		/// 操作员ID@名称  
		/// 例如：FM0026@张三
		/// </summary>
		private string _EmpeIdLandNm;
		/// <summary>
		/// 操作员ID和名称
		/// 操作员ID@名称  
		/// 例如：FM0026@张三
		/// </summary>
		public string EmpeIdLandNm
		{
			// Expected as operator ID, an at sign, then the name, as in the other requests; no
			// check is made here.
			get
			{
				return _EmpeIdLandNm;
			}
			set
			{
				_EmpeIdLandNm = value;
			}
		}
		/// <summary>
		/// 终端编码
		/// </summary>
		private string _PDID;
		/// <summary>
		/// 终端编码
		/// </summary>
		public string PDID
		{
			get
			{
				return _PDID;
			}
			set
			{
				_PDID = value;
			}
		}
		/// <summary>
		/// PDID defaults to the shared session's login IP at construction; later changes to the
		/// session do not update an already built request.
		/// </summary>
		public RequestA0541H044() : base()
		{
			_PDID = Allemex.Common.SharedInfo.Instance.LoginIp;
		}
    }
}
