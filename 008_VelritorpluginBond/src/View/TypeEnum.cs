/*
 * Distinguishes creating a record from updating one, numbered 0 and 1.
 */
namespace Velritor.Plugin.Bond.View
{
    public enum TypeEnum
    {
        Create = 0,
        Update = 1,
    }
}
