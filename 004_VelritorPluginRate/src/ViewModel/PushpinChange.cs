/*
 * Parameterless callback signature for pushpin change notifications.
 */
namespace Velritor.Plugin.Rate.ViewModel
{
    public delegate void PushpinChangeHandler();
}
