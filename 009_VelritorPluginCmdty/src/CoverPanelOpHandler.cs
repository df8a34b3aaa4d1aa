/*
 * Delegate type for handlers that receive a single Boolean IsShow flag.
 */
using System;

namespace Velritor.Plugin.Cmdty
{
    public delegate void CoverPanelOpHandler(Boolean IsShow); //显示or隐藏
}
