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
            // Gives the Path valid minimal geometry before any geometry property changes.
            pathData = "M0,0";
            InitializeComponent();
        } 
        #endregion

        #region 属性改变通知
        
        /// <summary>
        /// Shared by every geometry property, so the path is recomputed only when one of them
        /// changes; the initial "M0,0" from the constructor stays until then.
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
        /// Returns one path fragment ending in z, so each later fragment starts a new subpath from
        /// the closed point instead of continuing a single outline.
        /// </summary>
        string Left(bool isArc, int r)
        {
            string ret;
            if (isArc)
            {
                // With Arc 8 and PathHeight 26 this yields "A 26,26 0 0 1 8,18 L 0,16 z": the arc
                // radius is the height, while r sets the end point and the line target at 2r.
                ret = string.Format("A {0},{0} 0 0 1 {1},{2} L 0,{3} z",
                   PathHeight, r, PathHeight - r, r * 2);
            }
            else
            {
                ret = string.Format("M 0,0 V {0} z",
                    PathHeight);
            }
            return ret;
        }

        string GetVLineData(bool isArc, int r)
        {
            int sp = 0;
            if (isArc)
            {
                // When rounded, the vertical segment stops 2r short of PathWidth: width 186 and
                // Arc 8 give "V 170 ".
                sp = r * 2;
            }
            // V takes a y value, so this moves vertically to the width-derived coordinate; unlike
            // the other fragments it is not closed with z.
            return string.Format("V {0} ",
                PathWidth - sp);
        }

        string Right(bool isArc, int r)
        {
            string ret;
            if (isArc)
            {
                // Only arguments 0, 3 and 4 are used (r, PathWidth, PathHeight); arguments 1 and 2
                // are passed but never appear in the output.
                ret = string.Format("A {0},{0} 0 0 1 {3},{4} z",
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
