/*
 * Declares an internal class whose static method, instance constructor and static constructor all
 * have empty bodies and are marked NoInlining, so the JIT keeps each one as a separate call.
 */
using System.Runtime.CompilerServices;


namespace Allemex.Core.Internal
{
	internal class ModuleInitializer
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ModuleInitializer()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static ModuleInitializer()
		{
		}
	}
}
