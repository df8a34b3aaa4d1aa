/*
 * Holds one string constant naming the VarietyContract sub-flow.
 */
namespace Velritor.Plugin.Cmdty.Flow
{
    internal class PageSubFlowType
    {
        public const string VarietyContract = "VarietyContract";
    }
}
