/*
 * Wraps a single string, PdId, in a settable property. The class declares no constructor, so the
 * compiler's default one leaves PdId null.
 */
namespace Allemex.Communication.VO.P8.A0541ET13
{
    using System.Xml.Serialization;

    public class PdPo
    {
		private string pdId;

		public string PdId
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return pdId; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { pdId = value; }
		}
	}
}
