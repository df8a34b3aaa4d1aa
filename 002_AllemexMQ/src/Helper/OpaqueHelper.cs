/*
 * Hands out increasing int ids from one shared static counter. Once the counter reaches
 * int.MaxValue it is set to 0, so the next id is 1.
 */
using System;

namespace Allemex.MQ.Helper
{
    class OpaqueHelper
    {



        private static int opaque;


        /// <summary>
        /// 生成唯一码
        /// </summary>
        /// <returns></returns>
        internal static int NextOpaque()
        {

            if (opaque.Equals(int.MaxValue))
            {
                opaque = 0;

            }

            return (System.Threading.Interlocked.Increment(ref opaque));

        }
    }
}
