namespace Allemex.Common.Cache
{
    /// <summary>
    /// 缓存接口（CacheComponentFactory.GetCache可获取的缓存）
    /// </summary>
    public interface ICache
    {
    }
}
