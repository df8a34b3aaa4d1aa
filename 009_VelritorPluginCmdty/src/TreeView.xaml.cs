using GalaSoft.MvvmLight.Command;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// TreeView.xaml 的交互逻辑
    /// </summary>
    public partial class TreeView : System.Windows.Controls.TreeView,INotifyPropertyChanged
    {
        public TreeView()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 是否多选
        /// </summary>
        [Bindable(true)]
        public bool IsMultiChecked
        {
            // The getter casts straight from the dependency property, whose default is false.
            get { return (bool)GetValue(IsMultiCheckedProperty); }
            set { SetValue(IsMultiCheckedProperty, value); }
        }

        // Using a DependencyProperty as the backing store for IsMultiChecked.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IsMultiCheckedProperty =
            DependencyProperty.Register("IsMultiChecked", typeof(bool), typeof(TreeView), new PropertyMetadata(false));

        /// <summary>
        /// 展开全部节点
        /// </summary>
        [Bindable(true)]
        public bool IsExpandedAll
        {
            get { return (bool)GetValue(IsExpandedAllProperty); }
            set { SetValue(IsExpandedAllProperty, value); }
        }

        // Using a DependencyProperty as the backing store for IsExpandedAll.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IsExpandedAllProperty =
            DependencyProperty.Register("IsExpandedAll", typeof(bool), typeof(TreeView), new PropertyMetadata(false));

        /// <summary>
        /// 展开节点
        /// </summary>
        /// <param name="container"></param>
        public void ExpandNode(TreeViewItem container)
        {
            // ExpandSubtree expands the container and all its descendants, and needs generated
            // item containers to be present.
            ExpandSubtree(container);
        }


        #region 事件

        /// <summary>
        /// 属性值变化
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 属性值变化事件触发
        /// </summary>
        /// <param name="propertyName"></param>
        protected void RaisePropertyChanged(string propertyName)
        {
            // Raising with no subscribers does nothing.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        

        #endregion


    }
}
