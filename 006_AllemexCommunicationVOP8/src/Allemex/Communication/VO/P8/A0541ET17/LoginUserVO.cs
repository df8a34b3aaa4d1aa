/*
 * Plain holder for one EmpeIdLandNm string; RequestA0541ET17 carries a list of these in LandNmGrp.
 */
namespace Allemex.Communication.VO.P8.A0541ET17
{
    public class LoginUserVO
    {
        string _empeIdLandNm;

        public string EmpeIdLandNm { get => _empeIdLandNm; set => _empeIdLandNm = value; }
    }
}
