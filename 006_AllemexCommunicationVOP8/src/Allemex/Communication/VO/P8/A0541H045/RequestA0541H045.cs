using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541H045
{
    /// <summary>
    /// [对手方声明/修改清算账户流水号] [A0541H045] IO参数
    /// </summary>
    public class RequestA0541H045 : RequestMsgBodyEntity
    {
		/// <summary>
		/// 操作描述代码
		/// </summary>
		private string _RcrdMgTpCd;
		/// <summary>
		/// 操作描述代码
		/// </summary>
		public string RcrdMgTpCd
		{
			// Operation description code sent alongside the declaration; its allowed values are
			// not defined in this type and are passed through as given.
			get
			{
				return _RcrdMgTpCd;
			}
			set
			{
				_RcrdMgTpCd = value;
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
		/// 清算账户类型ID
		/// </summary>
		private string _TsAccAccNm;
		/// <summary>
		/// 清算账户类型ID
		/// </summary>
		public string TsAccAccNm
		{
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
		/// 修改操作员编号
		/// </summary>
		private string _RcrdModPsnID;
		/// <summary>
		/// 修改操作员编号
		/// </summary>
		public string RcrdModPsnID
		{
			// Modifier ID and name are set by the caller and are separate from EmpeIdLandNm;
			// nothing here keeps the two consistent.
			get
			{
				return _RcrdModPsnID;
			}
			set
			{
				_RcrdModPsnID = value;
			}
		}
		/// <summary>
		/// 修改操作员姓名
		/// </summary>
		private string _RcrdModPsnNm;
		/// <summary>
		/// 修改操作员姓名
		/// </summary>
		public string RcrdModPsnNm
		{
			get
			{
				return _RcrdModPsnNm;
			}
			set
			{
				_RcrdModPsnNm = value;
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
			// Customer fields are plain strings with no validation; empty or null values are sent
			// as set.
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
			// Expected as operator ID, an at sign, then the name; the string is passed through
			// unchanged with no format check.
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
		/// PDID is seeded from the shared session's login IP when the request is created, so it
		/// reflects the login in effect at construction rather than at send time.
		/// </summary>
		public RequestA0541H045() : base()
		{
			_PDID = Allemex.Common.SharedInfo.Instance.LoginIp;
		}
    }
}
