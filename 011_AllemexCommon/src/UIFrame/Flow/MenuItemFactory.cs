/*
 * Turns a tree of ModuleItem objects into WPF MenuItem controls by recursing through SubItemList.
 * Group items become header-only parents whose children are built the same way. Every leaf item
 * shares the one ICommand passed in and carries its own ModuleItem as CommandParameter, so the
 * command can tell leaves apart by parameter.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using System.Runtime.CompilerServices;

namespace Allemex.Common.UIFrame.Flow
{
    /// <summary>
    /// 菜单项工厂类
    /// </summary>
    public class MenuItemFactory
    {
        /// <summary>
        /// 菜单项工厂类实例
        /// </summary>
        private static MenuItemFactory instance = new MenuItemFactory();

        /// <summary>
        /// 菜单项工厂类实例
        /// </summary>
        public static MenuItemFactory Instance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// 菜单项工厂类实例
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<MenuItem> BuildMenuItem(List<ModuleItem> moduleItemList, ICommand command)
        {
            // A null or empty input gives null rather than an empty list, so callers must check
            // for null.
            List<MenuItem> menuItemList = null;

            if (moduleItemList != null && moduleItemList.Count > 0)
            {
                menuItemList = new List<MenuItem>();
                foreach (ModuleItem item in moduleItemList)
                {
                    MenuItem menuItem = BuildMenuItem(item, command);
                    menuItemList.Add(menuItem);
                }
            }

            return menuItemList;
        }

        /// <summary>
        /// 菜单项工厂类实例
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private MenuItem BuildMenuItem(ModuleItem moduleItem, ICommand command)
        {
            MenuItem menuItem = new MenuItem();

            menuItem.Header = moduleItem.ChnNm;

            // A group whose SubItemList is null or empty still yields a MenuItem, with a header
            // but no children and no command.
            if (moduleItem.IsMouduleGrop)
            {
                var lstChild = moduleItem.SubItemList;
                if (lstChild != null && lstChild.Count > 0)
                {
                    foreach (ModuleItem item in lstChild)
                    {
                        MenuItem childMenu = BuildMenuItem(item, command);
                        menuItem.Items.Add(childMenu);
                    }
                }
            }
            else
            {
                // Leaves ignore their own SubItemList and ModuleItem.Command. For example,
                // [GroupA{Leaf1, Leaf2}, Leaf3] gives two top items, and the first holds two
                // clickable children.
                menuItem.Command = command;
                menuItem.CommandParameter = moduleItem;
            }

            return menuItem;
        }
    }
}
