/*
 * Holds one PdId string; ResponseA0541ET26 lists these in PdList.
 */
namespace Allemex.Communication.VO.P8.A0541ET26
{
    public class PdGrpVO
    {
        string _pdId;

        public string PdId { get => _pdId; set => _pdId = value; }
    }
}
