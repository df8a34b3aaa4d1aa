/*
 * Declares two data-loading calls; the second takes an optional company id, null by default.
 */
namespace Allemex.Common.Cache
{
    public interface ICacheComponent
    {
        void LoadData();
        void LoadDataIfNull(string companyId = null);
    }
}
