/*
 * Holds a single PdId string; ResponseA0541ET18 returns a list of these.
 */
namespace Allemex.Communication.VO.P8.A0541ET18
{
    public class ProductLimitVO
    {
        string _pdId;

        public string PdId { get => _pdId; set => _pdId = value; }
    }
}
