/*
 * Plain holder for one issuer entity ID string, stored without notification or checks.
 */
using GalaSoft.MvvmLight;

namespace Allemex.Communication.VO.P8.A0541H026
{
    public class IssuInstVO 
    {
        private string issuInsID;

        /// <summary>
        /// 发行人主体编号
        /// </summary>
        public string IssuInsID
        { get => issuInsID; set => issuInsID = value; }
    }
}
