/*
 * Holds one control's click tally inside a record's Clicks list.
 */
namespace Velritor.Frame.Listener
{
    public class ClickInfo
    {
        public string CtrGrpId { get; set; }

        public string CtrDesc { get; set; }

        public string CtrType { get; set; }

        public int ClickCount { get; set; }
    }
}
