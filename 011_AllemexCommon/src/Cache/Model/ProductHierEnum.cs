/*
 * Three hierarchy levels, numbered 0, 1 and 2 in declared order.
 */
namespace Allemex.Common.Cache.Model
{
    public enum ProductHierEnum
    {
        First,
        Second,
        Third
    }
}
