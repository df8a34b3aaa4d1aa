// Stand-in for the ELBELIA id generator used by RequestA0541H036 (not served by any registry): each call returns a new, process-unique id.
using System;
using System.Threading;

namespace ELBELIA.Core.Util.Pdid
{
    public class PDID
    {
        private static readonly PDID instance = new PDID();

        private int sequence;

        public static PDID GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Time stamp (yyyyMMddHHmmssfff), the given kind and a 4-digit sequence.
        /// </summary>
        public string GenPdid(int kind)
        {
            int seq = Interlocked.Increment(ref this.sequence) % 10000;
            return DateTime.Now.ToString("yyyyMMddHHmmssfff") + kind + seq.ToString("D4");
        }
    }
}
