/*
 * Holds a CstID and OrgInstRgonCd pair, both initialized so they are non-null until assigned.
 */
using Allemex.Communication.Msg;
using Allemex.Core.Extension;
using Allemex.Communication;

namespace Allemex.Communication.VO.P8.A0551Z021
{
    public class TransactionListGrpVO
    {

        public string CstID { get; set; } = "";
        public string OrgInstRgonCd { get; set; } = "";
    }

   
}
