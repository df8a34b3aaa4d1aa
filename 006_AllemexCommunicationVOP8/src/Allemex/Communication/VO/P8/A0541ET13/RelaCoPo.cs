/*
 * Pairs two strings, CstId and CstNm, in a mutable holder whose properties read and write their
 * own fields directly. Nothing links the two, so either can be set without the other.
 */
namespace Allemex.Communication.VO.P8.A0541ET13
{
    using System.Xml.Serialization;

    public class RelaCoPo
    {
		private string cstId;
		private string cstNm;

		public string CstId
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return cstId; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { cstId = value; }
		}

		public string CstNm
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return cstNm; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { cstNm = value; }
		}
	}
}
