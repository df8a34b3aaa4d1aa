/*
 * Defines three string constants for sub-flow keys, each equal to its own name.
 */
namespace Velritor.Plugin.Rate.Flow
{
    class PageSubFlowType
    {
        public const string Detail = "Detail";
        public const string AddBondInfo = "AddBondInfo";
        public const string CustomerConfirmPurchasePrice = "CustomerConfirmPurchasePrice";
    }
}
