/*
 * Plain holder for one market code string, stored and returned unchanged without notification.
 */
using GalaSoft.MvvmLight;

namespace Allemex.Communication.VO.P8.A0541H026
{
    public class MktCdVO 
    {
        private string mktCd;

        /// <summary>
        /// 市场代码
        /// </summary>
        public string MktCd
        { get => mktCd; set => mktCd = value; }

    }
}
