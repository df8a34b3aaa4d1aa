using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Velritor.Frame.CommonControl
{
    /// <summary>
    /// PathControl.xaml 的交互逻辑
    /// </summary>
    public partial class PathControl : UserControl, INotifyPropertyChanged
    {
        public static readonly DependencyProperty FillColorBrushProperty =
            DependencyProperty.Register("FillColorBrush", typeof(Brush),
            typeof(PathControl));

        public static readonly DependencyProperty PathWidthProperty =
            DependencyProperty.Register("PathWidth", typeof(double),
            typeof(PathControl), new PropertyMetadata(186.0, pathPropertyChangedCallback));

        public static readonly DependencyProperty PathHeightProperty =
            DependencyProperty.Register("PathHeight", typeof(double),
            typeof(PathControl), new PropertyMetadata(26.0, pathPropertyChangedCallback));

        public static readonly DependencyProperty ArcProperty =
            DependencyProperty.Register("Arc", typeof(int),
            typeof(PathControl), new PropertyMetadata(8, pathPropertyChangedCallback));

        public static readonly DependencyProperty PathDirectionProperty =
            DependencyProperty.Register("PathDirection", typeof(PathDirection),
            typeof(PathControl), new PropertyMetadata(PathDirection.Default, pathPropertyChangedCallback));

        #region public功能

        public Brush FillColorBrush
        {
            get { return (Brush)GetValue(FillColorBrushProperty); }
            set { SetValue(FillColorBrushProperty, value); }
        }
        public double PathWidth
        {
            get { return (double)GetValue(PathWidthProperty); }
            set { SetValue(PathWidthProperty, value); }
        }
        public double PathHeight
        {
            get { return (double)GetValue(PathHeightProperty); }
            set { SetValue(PathHeightProperty, value); }
        }
        public int Arc
        {
            get { return (int)GetValue(ArcProperty); }
            set { SetValue(ArcProperty, value); }
        }

        public PathDirection PathDirection
        {
            get { return (PathDirection)GetValue(PathDirectionProperty); }
            set { SetValue(PathDirectionProperty, value); }
        }

        #endregion

        #region Data Property

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnpropertyChanged(string fieldName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(fieldName));
            }
        }

        string pathData;
        public string PathData
        {
            get { return pathData; }
            set
            {
                pathData = value;
                OnpropertyChanged("PathData");
            }
        }
        #endregion

        #region 构造函数
        public PathControl()
        {
            // Builds the path from the default geometry values, since the callback does not run for defaults.
            pathData = CreateData();
            InitializeComponent();
        } 
        #endregion

        #region 属性改变通知
        
        /// <summary>
        /// Shared by every geometry property, so the path is recomputed only when one of them
        /// changes; the constructor builds the initial path from the defaults.
        /// </summary>
        static void pathPropertyChangedCallback(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            (sender as PathControl).PathData = (sender as PathControl).CreateData();
        }

        #endregion

        #region 生成路径方法
        /// <summary>
        /// Rebuilds the whole path string from PathWidth, PathHeight, Arc and PathDirection; any of
        /// those changing replaces PathData, and the bound Path redraws through PropertyChanged.
        /// </summary>
        string CreateData()
        {
            StringBuilder stringBuilder = new StringBuilder();

            switch (PathDirection)
            {
                case PathDirection.Left: //将左侧设为圆角
                    stringBuilder.Append(Left(true, Arc));
                    stringBuilder.Append(GetVLineData(false, Arc));
                    stringBuilder.Append(Right(false, Arc));
                    break;
                case PathDirection.Right: //将右侧设为圆角
                    stringBuilder.Append(Left(false, Arc));
                    stringBuilder.Append(GetVLineData(true, Arc));
                    stringBuilder.Append(Right(true, Arc));
                    break;
                case PathDirection.Both: //将左右同时设为圆角
                    stringBuilder.Append(Left(true, Arc));
                    stringBuilder.Append(GetVLineData(true, Arc));
                    stringBuilder.Append(Right(true, Arc));
                    break;
                // An unrecognised direction, including Default, builds the same path as Both.
                default: //全部都设为圆角
                    stringBuilder.Append(Left(true, Arc));
                    stringBuilder.Append(GetVLineData(true, Arc));
                    stringBuilder.Append(Right(true, Arc));
                    break;
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Returns one path fragment; the fragments continue a single outline that Right closes
        /// with z.
        /// </summary>
        string Left(bool isArc, int r)
        {
            string ret;
            if (isArc)
            {
                // Starts at the bottom edge, rounds the bottom-left corner with radius r, rises along
                // the left edge and rounds the top-left corner, ending at (r, 0).
                ret = string.Format("M {1},{0} A {1},{1} 0 0 1 0,{2} L 0,{1} A {1},{1} 0 0 1 {1},0 ",
                   PathHeight, r, PathHeight - r);
            }
            else
            {
                ret = string.Format("M 0,{0} V 0 ",
                    PathHeight);
            }
            return ret;
        }

        string GetVLineData(bool isArc, int r)
        {
            int sp = 0;
            if (isArc)
            {
                // When rounded, the top edge stops r short of PathWidth: width 186 and
                // Arc 8 give "H 178 ".
                sp = r;
            }
            // H takes an x value, so this draws the top edge along y 0 towards PathWidth.
            return string.Format("H {0} ",
                PathWidth - sp);
        }

        string Right(bool isArc, int r)
        {
            string ret;
            if (isArc)
            {
                // Rounds the top-right corner, descends the right edge, rounds the bottom-right
                // corner and closes the outline back to the start.
                ret = string.Format("A {0},{0} 0 0 1 {3},{0} L {3},{2} A {0},{0} 0 0 1 {1},{4} z",
                   r, PathWidth - r, PathHeight - r, PathWidth, PathHeight);
            }
            else
            {
                ret = string.Format("L {0},{1} z",
                    PathWidth, PathHeight);
            }
            return ret;
        }
        #endregion
    }
}
