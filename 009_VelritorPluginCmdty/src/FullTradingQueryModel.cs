/*
 * Declares an internal model deriving from MvvmLight's ObservableObject, with no members.
 */
using GalaSoft.MvvmLight;

namespace Velritor.Plugin.Cmdty
{
    internal class FullTradingQueryModel : ObservableObject
    {
       
    }
}
