/*
 * Holds a single employee ID string, TELTEVAN_EmpID, with no validation.
 */
namespace Allemex.Communication.VO.P8.A00411169
{
    public class CHRCSTEMPID
    {
        /// <summary>
        /// 员工号
        /// </summary>
        public string TELTEVAN_EmpID { get; set; }
    }
}
