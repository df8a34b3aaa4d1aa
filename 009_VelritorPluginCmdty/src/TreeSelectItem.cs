/*
 * Models one node of an observable selection tree. Every setter raises change notification through
 * MvvmLight's Set, and each node knows its depth, parent and children and carries display text and
 * an arbitrary value. AddChild links a child to its parent. Static helpers then find a node by the
 * string form of its Value, searching roots in order and each subtree depth-first; they can also
 * expand every ancestor of a node or test whether one node lies anywhere below another. Selecting
 * a leaf makes IsVisible Visible, while selecting a node with children, or deselecting any node,
 * collapses it.
 */
using GalaSoft.MvvmLight;
using System.Collections.ObjectModel;
using System.Windows;

namespace Velritor.Plugin.Cmdty
{
    public class TreeSelectItem : ObservableObject
    {
        /// <summary>
        /// Level is one more than the given parent level, so a root built with the default gets 1
        /// and a node built with new TreeSelectItem(1) gets 2; AddChild leaves Level unchanged, so
        /// callers pass the parent's Level here.
        /// </summary>
        public TreeSelectItem(int m_parentLevel = 0)
        {
            Level = m_parentLevel + 1;
        }

        private bool _IsSelected;
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return _IsSelected;
            }
            set
            {
                // Set notifies only when the value actually changes, but the visibility update
                // below runs on every assignment.
                Set<bool>("IsSelected", ref _IsSelected, value);
                // Visibility follows selection only for leaves: a selected node with children
                // stays Collapsed. Children added later do not re-run this check.
                if (_IsSelected && Children.Count == 0)
                {
                    IsVisible = Visibility.Visible;
                }
                else
                {
                    IsVisible = Visibility.Collapsed;
                }
            }
        }
        private bool _IsEnabled = true;
        /// <summary>
        /// 可用状态
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return _IsEnabled;
            }
            set
            {
                Set<bool>("IsEnabled", ref _IsEnabled, value);
            }
        }

        private int _Level;
        /// <summary>
        /// 跟节点为1级 子节点依次自增
        /// </summary>
        public int Level
        {
            get { return _Level; }

            set
            {
                Set<int>("Level", ref _Level, value);
            }
        }

        private bool _IsExpanded;

        /// <summary>
        /// 节点是否展开
        /// </summary>
        public bool IsExpanded
        {
            get { return _IsExpanded; }
            set
            {
                Set<bool>("IsExpanded", ref _IsExpanded, value);
            }
        }

        private TreeSelectItem _Parent;
        /// <summary>
        /// 父节点
        /// </summary>
        public TreeSelectItem Parent
        {
            get { return _Parent; }
            set
            {
                Set<TreeSelectItem>("Parent", ref _Parent, value);
            }
        }

        /// <summary>
        /// Starts as an empty collection, so Children.Count in IsSelected and the recursive helpers
        /// see no null unless a caller assigns one.
        /// </summary>
        private ObservableCollection<TreeSelectItem> _children = new ObservableCollection<TreeSelectItem>();
        /// <summary>
        /// 子节点
        /// </summary>
        public ObservableCollection<TreeSelectItem> Children
        {
            get { return _children; }
            set { Set<ObservableCollection<TreeSelectItem>>("Children", ref _children, value); }
        }

        private string _Text;
        /// <summary>
        /// 节点名称
        /// </summary>
        public string Text
        {
            get { return _Text; }
            set { Set<string>("Text", ref _Text, value); }
        }

        private object _Value;
        /// <summary>
        /// 节点值
        /// </summary>
        public object Value
        {
            get { return _Value; }
            set { Set<object>("Value", ref _Value, value); }
        }

        /// <summary>
        /// Starts Collapsed and changes only through IsSelected or a direct assignment.
        /// </summary>
        private Visibility _isVisible = Visibility.Collapsed;
        /// <summary>
        /// 可见状态
        /// </summary>
        public Visibility IsVisible
        {
            get
            {
                return _isVisible;
            }
            set
            {
                Set<Visibility>("IsVisible", ref _isVisible, value);
            }
        }

        public void AddChild(TreeSelectItem item)
        {
            // The child is added before Parent is set, and Level is left as constructed. Adding
            // one item to two parents leaves it in both lists, with Parent pointing at the last
            // one.
            Children.Add(item);
            item.Parent = this;
        }

        /// <summary>
        /// 获取当前选择节点的Item
        /// </summary>
        /// <param name="list"></param>
        /// <param name="currentValue"></param>
        /// <returns></returns>
        public static TreeSelectItem FindCurrentTreeItem(ObservableCollection<TreeSelectItem> list, string currentValue)
        {
            // Returns null both for a null or empty list and when no node matches.
            if (list == null || list.Count == 0)
            {
                return null;
            }

            TreeSelectItem foundNode = null;
            // Roots are searched in order and the first match wins, so with duplicate values the
            // earliest root's subtree is preferred.
            foreach (var item in list)
            {
                foundNode = FindNode(item, currentValue);
                if (foundNode != null)
                {
                    break;
                }
            }
            return foundNode;
        }

        /// <summary>
        /// 递归查找子节点
        /// </summary>
        /// <param name="parentTree"></param>
        /// <param name="currentValue"></param>
        /// <returns></returns>
        public static TreeSelectItem FindNode(TreeSelectItem parentTree, string currentValue)
        {
            if (parentTree == null)
            {
                return null;
            }

            // Compares Value.ToString() ordinally; a node with a null Value does not match.
            if (parentTree.Value != null && parentTree.Value.ToString() == currentValue)
            {
                return parentTree;
            }

            TreeSelectItem foundNode = null;
            // The search is depth-first pre-order: a node is checked before its children, and each
            // child's whole subtree before the next sibling. For root A with children B (which has
            // child D) and C, the order is A, B, D, C.
            foreach (var item in parentTree.Children)
            {
                foundNode = FindNode(item, currentValue);
                if (foundNode != null)
                {
                    break;
                }
            }

            return foundNode;
        }

        /// <summary>
        /// 设置父节点展开状态
        /// </summary>
        /// <param name="currentTreeItem"></param>
        public static void SetParentNodeExpandedStatus(TreeSelectItem currentTreeItem)
        {
            // Recurses up the Parent chain to the root and expands each ancestor, but not the node
            // itself; a null argument throws here.
            if (currentTreeItem.Parent != null)
            {
                if (!currentTreeItem.Parent.IsExpanded)
                {
                    currentTreeItem.Parent.IsExpanded = true;
                }
                SetParentNodeExpandedStatus(currentTreeItem.Parent);
            }
        }

        /// <summary>
        /// 是否包含指定的子节点
        /// </summary>
        /// <param name="parentTree"></param>
        /// <param name="child"></param>
        /// <returns></returns>
        public static bool IsContainNode(TreeSelectItem parentTree, TreeSelectItem child)
        {
            if (parentTree == null)
            {
                return false;
            }

            if (parentTree.Children.Contains(child))
            {
                return true;
            }
            else
            {
                bool result = false;
                // Children are searched depth-first, returning as soon as any subtree holds the
                // child. A node does not count as containing itself, and a null parentTree gives
                // false.
                foreach (var item in parentTree.Children)
                {
                    result = IsContainNode(item, child);
                    if (result) { return result; }
                }
                return result;
            }
        }
    }
}
