using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541H046
{
    /// <summary>
    /// [对手方声明] [A0541H046] IO参数
    /// </summary>
    public class RequestA0541H046 : RequestMsgBodyEntity
    {
		/// <summary>
		/// 清算账户类型ID
		/// </summary>
		private string _TsAccAccNm;
		/// <summary>
		/// 清算账户类型ID
		/// </summary>
		public string TsAccAccNm
		{
			// Plain field-backed properties raise no change notification; this type is a wire
			// payload, not a bindable model.
			get
			{
				return _TsAccAccNm;
			}
			set
			{
				_TsAccAccNm = value;
			}
		}
		/// <summary>
		/// 清算账户 ID
		/// </summary>
		private string _TsAccID;
		/// <summary>
		/// 清算账户 ID
		/// </summary>
		public string TsAccID
		{
			get
			{
				return _TsAccID;
			}
			set
			{
				_TsAccID = value;
			}
		}
		/// <summary>
		/// 清算机构名称
		/// </summary>
		private string _TsInstCd;
		/// <summary>
		/// 清算机构名称
		/// </summary>
		public string TsInstCd
		{
			get
			{
				return _TsInstCd;
			}
			set
			{
				_TsInstCd = value;
			}
		}
		/// <summary>
		/// 清算账户信息ID
		/// </summary>
		private string _TsAccInfID;
		/// <summary>
		/// 清算账户信息ID
		/// </summary>
		public string TsAccInfID
		{
			get
			{
				return _TsAccInfID;
			}
			set
			{
				_TsAccInfID = value;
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
			// Expected in the form operator ID, an at sign, then the name; nothing here checks or
			// builds that format, so the caller must compose it.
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
		/// The terminal code defaults to the login IP held by the shared session at construction
		/// time, so a request built before login, or kept across a re-login, carries whatever
		/// address was current then. Callers may still overwrite PDID before sending.
		/// </summary>
		public RequestA0541H046() : base()
		{
			_PDID = Allemex.Common.SharedInfo.Instance.LoginIp;
		}
    }
}
