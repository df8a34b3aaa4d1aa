/*
 * Plain holder for one string, TELTEVANEmpID, set and read directly.
 */
namespace Allemex.Communication.VO.P8.A00411169
{
    public class CHRMAG
    {
        /// <summary>
        /// 行员客户经理号
        /// </summary>
        public string TELTEVANEmpID { get; set; }
    }
}
