
/*
 * Contract for building a request prefix string from three caller-supplied string values.
 */
namespace Allemex.Communication.Helper
{
    public interface IRequestPrefix
    {
        string GetRequestPrefix(string ssNo, string sysTxCode, string empeIdLandNm);
    }
}
