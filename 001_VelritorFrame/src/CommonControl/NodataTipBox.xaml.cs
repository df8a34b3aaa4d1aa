/*
 * Shows the TipContent message only while IsNodata is true and collapses the control otherwise.
 * Visibility follows IsNodata in two places: once in the constructor, then on each change through
 * the property callback.
 */
namespace Velritor.Frame.CommonControl
{
    using System.Windows;
    using System.Windows.Controls;
    
    public partial class NodataTipBox : UserControl
    {
        /// <summary>
        /// Defaults to false. The callback runs only on a change, so the constructor sets
        /// the initial visibility from IsNodata.
        /// </summary>
        public static readonly DependencyProperty IsNodataProperty = DependencyProperty
           .Register(STR_IsNodata, typeof(bool), typeof(NodataTipBox),
               new FrameworkPropertyMetadata(false,
               new PropertyChangedCallback(NodataBoxPropertyChangedCallBack)));

        /// <summary>
        /// Defaults to NODATA_S, so the tip has text even when the host never sets TipContent.
        /// </summary>
        public static readonly DependencyProperty TipContentProperty = DependencyProperty
           .Register(STR_TipContent, typeof(string), typeof(NodataTipBox),
               new PropertyMetadata(NODATA_S));
        public string TipContent
        {
            get { return (string)GetValue(TipContentProperty); }
            set { SetValue(TipContentProperty, value); }
        }

        public bool IsNodata
        {
            get { return (bool)GetValue(IsNodataProperty); }
            set { SetValue(IsNodataProperty, value); }
        }
        public NodataTipBox()
        {
            InitializeComponent();
            Visibility = IsNodata ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Collapsed rather than Hidden, so the box takes no layout space while there is data.
        /// Objects that are not a NodataTipBox fail the as-cast and are ignored.
        /// </summary>
        private static void NodataBoxPropertyChangedCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            NodataTipBox nodataBox = d as NodataTipBox;

            bool value = (bool)e.NewValue;

            if (nodataBox != null)
            {
                nodataBox.Visibility = value == true ? Visibility.Visible : Visibility.Collapsed;
            }
        }

    }
}
