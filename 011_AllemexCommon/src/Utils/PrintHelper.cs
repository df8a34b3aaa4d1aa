/*
 * Static printing helpers for WPF and Office content. PrintDoc hands a file to the shell's print
 * verb, and ShowPrintPreview and SavePdf show or print an existing FixedDocument. GetFixedDocument
 * slices a laid-out WPF element into a paged FixedDocument of the kind those two methods take.
 * PrintExcel works on its own from a file path: it opens Excel invisibly, adjusts the page setup
 * of the first worksheet, shows Excel's print dialog and then closes the workbook and Excel again.
 */
using Allemex.Core.Extension;
using Allemex.Core.Skin;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Runtime.CompilerServices;

namespace Allemex.Common.Utils
{
    public class PrintHelper
    {

        /// <summary>
        /// Starts whatever program the shell associates with the file's print verb. UseShellExecute
        /// must be true for Verb to apply. The method returns right after the process starts,
        /// without waiting for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrintDoc(string filePath)
        {
            System.Diagnostics.Process extenal = new System.Diagnostics.Process();
            extenal.StartInfo.CreateNoWindow = true;
            extenal.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            extenal.StartInfo.UseShellExecute = true;
            extenal.StartInfo.FileName = filePath;
            extenal.StartInfo.Verb = "print";
            extenal.Start();
        }


        /// <summary>
        /// Shows the document in a DocumentViewer inside a new modal window; ShowDialog blocks
        /// until the user closes that window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowPrintPreview(FixedDocument fixedDoc)
        {
            Window preview = new Window();
            DocumentViewer dv = new DocumentViewer();
            dv.Document = fixedDoc;
            preview.Content = dv;
            preview.ShowDialog();
        }

        /// <summary>
        /// Sends the document's pages to the printer selected by a new PrintDialog without showing
        /// that dialog.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SavePdf(FixedDocument fixedDoc)
        {
            PrintDialog printDialog = new PrintDialog();
            printDialog.PrintDocument(fixedDoc.DocumentPaginator, "test job");
        }


        /// <summary>
        /// Cuts toPrint into vertical slices of pageHight device-independent units, one FixedPage
        /// each. Each slice comes from painting the element through a VisualBrush whose absolute
        /// Viewbox moves down one page height per pass. For example, an element 2500 high with the
        /// default height of 1200 gives slices at y = 0, 1200 and 2400, so three pages. The element
        /// is arranged only to its DesiredSize, so if that height is 0, no pages are produced.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static FixedDocument GetFixedDocument(FrameworkElement toPrint, double pageWidth = 700, double pageHight = 1200)
        {
            Size pageSize = new Size(pageWidth, pageHight);
            Size printableSize = new Size(pageWidth, pageHight);
            FixedDocument fixedDoc = new FixedDocument();
            toPrint.Arrange(new Rect(new Point(0, 0), toPrint.DesiredSize));
            Size size = toPrint.DesiredSize;
            double y = 0;

            while (y < size.Height)
            {
                VisualBrush vb = new VisualBrush(toPrint)
                {
                    Stretch = Stretch.None,
                    AlignmentX = AlignmentX.Left,
                    AlignmentY = AlignmentY.Top,
                    // Sets viewbox mode to absolute, so that the Viewbox property may be
                    //  used to cut pieces of the FrameworkElement as separate pages
                    ViewboxUnits = BrushMappingMode.Absolute,
                    TileMode = TileMode.None,
                    Viewbox = new Rect(0, y, printableSize.Width, printableSize.Height)
                };

                FixedPage page = new FixedPage();
                page.Width = pageSize.Width;
                page.Height = pageSize.Height;
                page.Background = ThemeManager.Instance.GetThemeColorByKey("BrushPrintPaper");

                Canvas canvas = new Canvas();
                // Shifts the slice right by half the spare width: a 500-wide element on the
                // default 700 page gets left = 100. An element wider than the page gives a
                // negative offset.
                double left = (pageWidth - toPrint.ActualWidth) / 2;
                double top = 10;
                FixedPage.SetLeft(canvas, left);
                FixedPage.SetTop(canvas, top);
                canvas.Width = printableSize.Width;
                canvas.Height = printableSize.Height;
                canvas.Background = vb;

                page.Children.Add(canvas);

                PageContent content = new PageContent();
                ((System.Windows.Markup.IAddChild)content).AddChild(page);
                fixedDoc.Pages.Add(content);
                y += printableSize.Height;
            }//while
            return fixedDoc;
        }

        /// <summary>
        /// Opens the file in a hidden Excel instance and sets up the first worksheet to print
        /// landscape and one page wide, with gridlines and wrapped, auto-fitted cells. It then
        /// shows Excel's print dialog. The finally block closes the workbook and quits Excel
        /// whether or not an error occurred.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrintExcel(string filePath)
        {
            Microsoft.Office.Interop.Excel.Application xApp = null;
            Microsoft.Office.Interop.Excel.Workbook xBook = null;
            try
            {
                xApp = new Microsoft.Office.Interop.Excel.Application();
                xApp.Visible = false;
                xBook = xApp.Application.Workbooks.Open(filePath);
                //打印区域始终设置为第一个页签
                Microsoft.Office.Interop.Excel.Worksheet sheet1 = (Microsoft.Office.Interop.Excel.Worksheet)xBook.Worksheets[1];
                // 不根据原始工作表的大小进行缩放 false
                sheet1.PageSetup.Zoom = false;
                // 设置打印时的列数（横向最大打印页数）  1
                sheet1.PageSetup.FitToPagesWide = 1;
                // 设置打印时的行数（纵向最大打印页数）  false
                sheet1.PageSetup.FitToPagesTall = false;
                // 设置纸张方向  横向
                sheet1.PageSetup.Orientation = Microsoft.Office.Interop.Excel.XlPageOrientation.xlLandscape;
                //设置每列宽度按照单元格占用长度自动伸缩
                sheet1.Columns.AutoFit();
                //设置活动窗口显示网格线
                xApp.ActiveWindow.DisplayGridlines = true;
                //统一设置所有行字体大小
                sheet1.Rows.Font.Size = 15;
                //设置每行高度按照单元格占用高度自动伸缩
                sheet1.Rows.AutoFit();


                // Excel page-setup margins are given in points, so the top and left margins get 4
                // points and the bottom and right get none.
                sheet1.PageSetup.TopMargin = 4;
                sheet1.PageSetup.BottomMargin = 0;
                sheet1.PageSetup.LeftMargin = 4;
                sheet1.PageSetup.RightMargin = 0;
                //如果列输出后换行
                sheet1.Cells.WrapText = true;
                sheet1.Cells.HorizontalAlignment = 2;
                sheet1.PageSetup.PrintGridlines = true;
                sheet1.Application.AlertBeforeOverwriting = false;
                xApp.AlertBeforeOverwriting = false;
                // Suppresses Excel's prompts in the hidden instance, including any prompts while
                // the workbook is closed in finally.
                xApp.DisplayAlerts = false;
                ////激活工作簿窗口                    
                xApp.WindowState = Microsoft.Office.Interop.Excel.XlWindowState.xlNormal;
                ////显示打印对话框
                xApp.Dialogs[Microsoft.Office.Interop.Excel.XlBuiltInDialog.xlDialogPrint].Show(Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                xApp.DisplayInfoWindow = false;
            }
            catch (Exception ex)
            {
                // Only this COM error code is rethrown, as a new Exception whose message says
                // printing was cancelled. Any other exception is caught and dropped, so the method
                // returns normally.
                if (ex.HResult == -2146827284)
                {
                    throw new Exception("取消打印");
                }
            }
            finally
            {
                if (xBook != null)
                {
                    xBook.Close(Type.Missing, Type.Missing, Type.Missing);
                }
                if (xApp != null)
                {
                    xApp.Quit();
                }
                // Runs a full garbage collection after Quit, so that runtime wrappers around the
                // Excel objects that are no longer referenced can be collected.
                GC.Collect();
            }
        }

    }

}
