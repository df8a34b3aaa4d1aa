/*
 * Summary result holding a record count, kept as a string, and a list of FMTDT701SUMAMTGUP1 rows.
 */
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0181T701
{
    /// <summary>
    /// 신용공여-거래금액-요약-결과
    /// </summary>
    public class SUMAMTGUP
    {
        public string VldRcrdCnt { get; set; }

        public List<FMTDT701SUMAMTGUP1> fMTDT701SUMAMTGUP1 { get; set; }
    }
}
