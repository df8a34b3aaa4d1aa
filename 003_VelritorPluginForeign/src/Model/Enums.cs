/*
 * Declares a public class Enums that has no members at all.
 */
namespace Velritor.Plugin.Foreign.Model
{
    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Messaging;
    public class Enums
    {
    }
}
