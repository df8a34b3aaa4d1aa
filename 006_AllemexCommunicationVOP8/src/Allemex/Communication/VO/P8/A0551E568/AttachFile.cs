/*
 * Plain two-string record with no behavior, the item type of the GROUP list in FxtnAthLmtMgt.
 */
using Newtonsoft.Json;
namespace Allemex.Communication.VO.P8.A0551E568
{
    public class AttachFile
    {
        public string FileRteNm { get; set; }
        public string AtchFileNm { get; set; }
    }
}
