/*
 * Three source values, MyDelegate, Detail and Bond, numbered 0 to 2.
 */
namespace Velritor.Plugin.Bond.ViewMode
{
    public enum From
    {
        MyDelegate = 0,
        Detail = 1,
        Bond = 2,
    }
}
