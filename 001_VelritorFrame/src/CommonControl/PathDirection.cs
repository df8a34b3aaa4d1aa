/*
 * Enumerates four direction options for a path, with Default as the zero value.
 */
using System.Windows;
using System.Windows.Controls;

namespace Velritor.Frame.CommonControl
{
    public enum PathDirection
    {
        Default,
        Left,
        Right,
        Both
    }
}
