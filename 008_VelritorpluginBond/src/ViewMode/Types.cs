/*
 * Two values, Seach and Page, numbered 0 and 1.
 */
namespace Velritor.Plugin.Bond.ViewMode
{
    public enum Types
    {
        Seach = 0,
        Page = 1,
    }
}
