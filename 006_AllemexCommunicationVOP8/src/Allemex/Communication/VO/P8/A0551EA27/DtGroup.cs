/*
 * Holds one TxnDt string, as an entry in ResponseA0551EA27's DtGroup list.
 */
namespace Allemex.Communication.VO.P8.A0551EA27
{
    public class DtGroup
    {
        public string TxnDt { get; set; }
    }
}
