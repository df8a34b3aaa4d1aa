/*
 * Carries two strings, EmpeIdLandNm and TrdrIdntRlId, as a plain mutable holder. Each property
 * reads or writes its own private field with no checks, so both values are null until set.
 */
namespace Allemex.Communication.VO.P8.A0541ET13
{
    using System.Xml.Serialization;

    public class CrtInfo
    {
		private string empeIdLandNm;
		private string trdrIdntRlId;

		public CrtInfo()
		{
		}

		public string EmpeIdLandNm
		{
			// NoInlining keeps every get and set here as a separate method call at run time.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return empeIdLandNm; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { empeIdLandNm = value; }
		}

		public string TrdrIdntRlId
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return trdrIdntRlId; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { trdrIdntRlId = value; }
		}
	}
}
