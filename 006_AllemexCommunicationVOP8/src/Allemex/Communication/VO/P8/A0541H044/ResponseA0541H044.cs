/*
 * Holds the A0541H044 response body as one collection of SetlGroupVO entries, which the
 * constructor creates empty.
 */
using Allemex.Communication.Msg;
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight;

namespace Allemex.Communication.VO.P8.A0541H044
{
	/// <summary>
	/// [查询结算账户信息] [A0541H044] IO参数
	/// </summary>
	public class ResponseA0541H044 : ResponseMsgBodyEntity
	{
		private ObservableCollection<SetlGroupVO> _SeTLGROUP;
		public ObservableCollection<SetlGroupVO> SeTLGROUP
		{
			get
			{
				return _SeTLGROUP;
			}
			set
			{
				_SeTLGROUP = value;
			}
		}
		public ResponseA0541H044() : base()
		{
			// A newly built response lists zero entries rather than null.
			_SeTLGROUP = new ObservableCollection<SetlGroupVO>();
		}
	}
}
