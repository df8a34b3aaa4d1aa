/*
 * Pairs a CstID and CstNm string; the property is spelled CstID, unlike CstId in the request
 * classes.
 */
namespace Allemex.Communication.VO.P8.A0541ET19
{
    public class RelationCorp
    {
        string _cstId;
        string _cstNm;

        public string CstID { get => _cstId; set => _cstId = value; }
        public string CstNm { get => _cstNm; set => _cstNm = value; }
    }
}
