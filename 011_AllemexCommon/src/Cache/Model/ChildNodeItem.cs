/*
 * Empty subclass of TreeItem that serves as the node type of the commodity tree.
 */
#region 

using Allemex.Common.FMEnum;
using Allemex.Communication;
using Allemex.Communication.Model;
using System.Windows;

#endregion

namespace Allemex.Common.Cache.Model
{
    public class ChildNodeItem : TreeItem
    {
    }

}
