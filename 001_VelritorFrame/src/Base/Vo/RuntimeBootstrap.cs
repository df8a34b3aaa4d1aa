/*
 * Defines an internal class whose Initialize method and static and instance constructors all have
 * empty bodies.
 */
using System.Runtime.CompilerServices;

namespace Velritor.Frame.Base.Vo
{
    internal class RuntimeBootstrap
    {
        /// <summary>
        /// NoInlining keeps each of these calls as its own separate frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RuntimeBootstrap()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static RuntimeBootstrap()
        {
        }

        private static bool isInitialized;
    }
}
