/*
 * Holds a single free-text description string, with no change notification.
 */
using Allemex.Common.UIFrame.View;

namespace Velritor.Plugin.Foreign.Model
{
    public class ExportDescModel 
    {
        public string Description { get; set; }
    }
}
