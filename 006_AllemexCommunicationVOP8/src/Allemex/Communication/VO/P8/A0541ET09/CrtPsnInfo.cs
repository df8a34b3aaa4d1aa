/*
 * Holds two string values for one applicant entry. They sit in private fields behind plain getters
 * and setters that do no checks.
 */
namespace Allemex.Communication.VO.P8.A0541ET09
{
	/// <summary>신청인정보</summary>
	public class CrtPsnInfo
	{
		private string _EmpeIdLandNm;

		private string _TrdrIdntRlId;

		public string EmpeIdLandNm
		{
			get
			{
				return _EmpeIdLandNm;
			}
			set
			{
				_EmpeIdLandNm = value;
			}
		}

		public string TrdrIdntRlId
		{
			get
			{
				return _TrdrIdntRlId;
			}
			set
			{
				_TrdrIdntRlId = value;
			}
		}

		public CrtPsnInfo()
		{
		}
	}
}
