/*
 * Wraps a single string name in IdInfNm, without any checks.
 */
namespace Allemex.Communication.VO.P8.A00411169
{
    /// <summary>
    /// 客户姓名
    /// </summary>
    public class CHRNM
    {
        public string IdInfNm { get; set; }
    }
}
