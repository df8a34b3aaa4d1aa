/*
 * Wraps one variety identifier so the request can carry a list of them.
 */
namespace Allemex.Communication.VO.P8.A0551C426
{
    public class CmdtyARVrtyIDList
    {
        public string CmdtyARVrtyID { get; set; } // 商品AR內品種識別碼
    }
}
