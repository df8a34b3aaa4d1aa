/*
 * Internal helper whose static ShowFontDialog is marked NoInlining, so the JIT keeps it a separate
 * call.
 */
using System.Runtime.CompilerServices;

namespace DataFormatDialogs
{
    class FontDialogHelper
    {
        private static bool dialogShown;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowFontDialog()
        {
        }
    }
}
