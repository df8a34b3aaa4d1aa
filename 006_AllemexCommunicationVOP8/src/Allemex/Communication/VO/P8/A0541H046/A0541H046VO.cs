using Allemex.Communication.Msg;
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight;
using Newtonsoft.Json;

namespace Allemex.Communication.VO.P8.A0541H046
{
	/// <summary>
	/// [对手方声明] [A0541H046] IO参数
	/// </summary>
	public class ResponseA0541H046 : ResponseMsgBodyEntity
	{
		/// <summary>
		/// 清算账户与客户账户关系组对象
		/// </summary>
		private ObservableCollection<TsGroupVO> _TsGroup;
		/// <summary>
		/// 清算账户与客户账户关系组对象
		/// </summary>
		public ObservableCollection<TsGroupVO> TsGroup
		{
			get
			{
				return _TsGroup;
			}
			set
			{
				_TsGroup = value;
			}
		}
		/// <summary>
		/// The group list starts empty rather than null, so callers can enumerate it even when no
		/// groups are returned; a setter call can still replace it with null.
		/// </summary>
		public ResponseA0541H046() : base()
		{
			_TsGroup = new ObservableCollection<TsGroupVO>();
		}
	}
	
	/// <summary>
	/// One clearing-account to customer-account relation row. It derives from ObservableObject, but
	/// only TsInstVal notifies bindings; changing any other property after display will not refresh
	/// the view.
	/// </summary>
	public class TsGroupVO : ObservableObject
	{
		/// <summary>
		/// 清算账户信息ID
		/// </summary>
		private string _TsAccInfID;
		/// <summary>
		/// 清算账户信息ID
		/// </summary>
		public string TsAccInfID
		{
			// Unlike TsInstVal, these setters raise no notification.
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
		/// 清算账户状态（中文）
		/// </summary>
		private string _TsInstVal;
		/// <summary>
		/// 清算账户状态（中文）
		/// </summary>
		[JsonIgnore]
		public string TsInstVal
		{
			// Display-only status text. JsonIgnore keeps it out of serialization in both
			// directions, so the client must fill it after deserializing, and it is never sent
			// back.
			get
			{
				return _TsInstVal;
			}
			set
			{
				// Set raises PropertyChanged only when the value actually differs, which lets a
				// grid refresh the status column after the row is already shown.
				Set(() => TsInstVal, ref _TsInstVal, value);
			}
		}
	}
}
