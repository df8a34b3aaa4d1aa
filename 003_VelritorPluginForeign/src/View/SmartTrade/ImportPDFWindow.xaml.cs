/*
 * Window that holds a vertical stack of UI elements and sends them to a print preview. Callers
 * fill the stack panel with AddChild or AddRangChildren. On the import click, the printable area
 * is read from a PrintDialog. Elements that would cross a page boundary get a larger top margin so
 * they start on the next page, and the panel is then turned into a fixed document for preview. The
 * margin pass runs only on the first click.
 */
using Allemex.Common.UIFrame.View;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Velritor.Plugin.Foreign.View.SmartTrade
{
    /// <summary>
    /// ImportPDFWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ImportPDFWindow : BaseWindow
    {
        /// <summary>
        /// Set after the first pagination pass, so later clicks reuse the adjusted margins instead
        /// of adding to them again.
        /// </summary>
        private bool _isPrinted;
        /// <summary>
        /// Default page size, replaced by the printer's printable area on every import click.
        /// </summary>
        private double _pageWidth = 700;
        private double _pageHight = 1200;
        public ImportPDFWindow()
        {
            InitializeComponent();
        }

        public void AddRangChildren(System.Collections.Generic.List<FrameworkElement> listUIElement)
        {
            foreach (FrameworkElement n in listUIElement)
            {
                AddChild(n);
            }
        }

        public void AddChild(FrameworkElement element)
        {
            myStackPanel.Children.Add(element);
        }

        /// <summary>
        /// 动态计算高度
        /// </summary>
        /// <param name="element"></param>
        public void SetHeight(FrameworkElement element)
        {
            // Adds the element for a moment and forces a layout pass so ActualHeight is measured.
            // It then shows Height and ActualHeight in a message box and removes the element
            // again.
            myStackPanel.Children.Add(element);
            myStackPanel.UpdateLayout();
            MessageBox.Show(element.Height + "--" + element.ActualHeight);
            myStackPanel.Children.Remove(element);
        }

        private void btn_Import_Click(object sender, RoutedEventArgs e)
        {
            // Runs synchronously on the application dispatcher at normal priority; both handler
            // arguments are passed as null.
            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new EventHandler((s, args) =>
            {
                PrintDialog printDialog = new PrintDialog();
                _pageWidth = printDialog.PrintableAreaWidth;
                _pageHight = printDialog.PrintableAreaHeight - 10;

                if (!_isPrinted)
                {
                    // Running total of laid-out height, measured from the top of the first page.
                    double orgHeight = 0;
                    foreach (var item in myStackPanel.Children)
                    {
                        // Offset inside the current page, taken as the remainder of the running
                        // total by the page height; this element's height and top margin are added
                        // next.
                        double currentHeight = orgHeight > 0 ? orgHeight % _pageHight : 0;
                        FrameworkElement element = item as FrameworkElement;
                        if (element != null)
                        {
                            currentHeight += element.ActualHeight + element.Margin.Top;
                        }
                        // Example with a page height of 1000, a running total of 950, and an
                        // element 100 high with top margin 10. The offset is 1060, which is over
                        // 1000. The new margin is 1000-950+10=60, so the element starts 10 below
                        // the page break, and the running total becomes 1110.
                        if (currentHeight > _pageHight)
                        {
                            double newMargintop = _pageHight - (currentHeight - element.ActualHeight - element.Margin.Top) + element.Margin.Top;
                            Margin = new Thickness(0, newMargintop, 0, 0); element.Margin = Margin; orgHeight += newMargintop + element.ActualHeight;
                        }
                        else
                        {
                            orgHeight += element.ActualHeight + element.Margin.Top;
                        }
                    }
                    // Marks pagination as done so the margins are not enlarged again on a repeat
                    // click.
                    _isPrinted = true;
                }
                this.UpdateLayout();
                // Refreshes layout so the new margins are measured, then builds pages of the
                // printable size from the stack panel and shows the preview.
                Allemex.Common.Utils.PrintHelper.ShowPrintPreview(Allemex.Common.Utils.PrintHelper.GetFixedDocument(myStackPanel, _pageWidth, _pageHight));
            }), null, null);
        }
    }
}
