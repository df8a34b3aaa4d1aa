/*
 * Pairs a numeric page index with the text shown for that page.
 */
namespace Velritor.Frame.Model.CommonControl
{
    public class PageModel
    {
        public int PageIndex { get; set; }
        public string DisplayText { get; set; }
    }
}
