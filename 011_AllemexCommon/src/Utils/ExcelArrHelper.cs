/*
 * Builds a legacy .xls workbook (NPOI HSSF) in memory from lists of typed objects and writes it to
 * disk. A caller describes the columns through ArrColumnGenarator.AddColumn, which collects header
 * text, a getter delegate and an optional date format into Column entries. The caller then passes
 * that list and the rows to ExportArrSheet. Each ExportArrSheet call adds one sheet to the single
 * workbook held by the helper, with an optional merged title row, a bold header row and one row
 * per item, in that order. Save must come last: it writes every sheet added so far to FilePath and
 * closes the workbook.
 */
using Allemex.Core.Extension;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

namespace Allemex.Common.Utils
{
    /// <summary>
    /// Describes one exported column. ExcelArrHelper reads Header, PropertyGetter, FormatString and
    /// DataType from it to fill the header and data cells.
    /// </summary>
    public class Column<T>
    {
        public string Header { get; set; }

        public string PropertyPath { get; set; }

        public Func<T, object> PropertyGetter { get; set; }
        public Action<T, string> PropertySetter { get; set; }

        public string FormatString { get; set; }

        /// <summary>
        /// SetData treats the value as a date only when this is typeof(DateTime) and FormatString
        /// is non-empty; otherwise the cell gets the value's ToString text.
        /// </summary>
        public Type DataType { get; set; }



    }

    public class ArrColumnGenarator<T> where T : new()
    {
        public List<Column<T>> Columns { get; private set; }

        public ArrColumnGenarator()
        {
            this.Columns = new List<Column<T>>();
        }


        /// <summary>
        /// Appends the new column to Columns in call order, so the order of AddColumn calls sets
        /// the left-to-right column order in the sheet. The column is returned so the caller can
        /// set further properties on it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Column<T> AddColumn(string header, Func<T, object> propertyGetter, Action<T, string> propertySetter = null, Type columnType = null, string formatString = "")
        {
            Column<T> column = new Column<T>();
            column.Header = header;
            column.PropertyGetter = propertyGetter;
            column.PropertySetter = propertySetter;
            column.FormatString = formatString;
            column.DataType = columnType;
            Columns.Add(column);
            return column;
        }
    }

    public class ExcelArrHelper
    {
        /// <summary>
        /// Created by the first ExportArrSheet call and shared by all later sheets; while it is
        /// still null, Save writes nothing.
        /// </summary>
        private IWorkbook _workbook;

        public string FilePath { get; private set; }
        public int SheetMaxRows { get; set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExcelArrHelper(string filePath)
        {
            this.FilePath = filePath;
            this.SheetMaxRows = 10000;
        }

        /// <summary>
        /// Same as the titled overload with no title, so the header row lands on row 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ExportArrSheet<T>(string sheetName, List<Column<T>> columns, List<T> dataSource) where T : new()
        {
            this.ExportArrSheet(sheetName, null, columns, dataSource);
        }

        /// <summary>
        /// The steps must run in this order because each returns the next free row index. With a
        /// title, the title takes row 0, the headers row 1 and the data starts at row 2; without a
        /// title, the headers start at row 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ExportArrSheet<T>(string sheetName, string title, List<Column<T>> columns, List<T> dataSource) where T : new()
        {
            if (this._workbook == null)
            {
                this._workbook = new HSSFWorkbook();
            }
            ISheet sheet = this._workbook.CreateSheet(sheetName);

            //计算每个Column的宽度            
            SetSheetWidth(this._workbook, sheet, columns);

            //创建抬头
            int headerStartRow = SetTitle(this._workbook, sheet, title, columns);

            //创建表头
            int rowStartIndex = SetHeader(this._workbook, sheet, headerStartRow, columns);

            // 设置table数据
            SetData(this._workbook, sheet, rowStartIndex, columns, dataSource);

        }

        /// <summary>
        /// Gives every column index from 0 to columns.Count - 1 the same fixed width; cell contents
        /// are not measured.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetSheetWidth<T>(IWorkbook workbook, ISheet sheet, List<Column<T>> columns) where T : new()
        {
            int colIndex = 0;
            foreach (var column in columns)
            {
                sheet.SetColumnWidth(colIndex, 5304);
                colIndex++;
            }
        }

        /// <summary>
        /// Returns the row index for the header row. A null or empty title writes nothing and
        /// returns 0; otherwise the title goes into row 0, merged across all columns, and 1 is
        /// returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        int SetTitle<T>(IWorkbook workbook, ISheet sheet, string title, List<Column<T>> columns) where T : new()
        {
            int result = 0;
            if (string.IsNullOrEmpty(title))
            {
                return result;
            }

            sheet.AddMergedRegion(new CellRangeAddress(result, result, 0, columns.Count - 1));
            IRow headerRow = sheet.CreateRow(result);

            ICellStyle cellStyle = workbook.CreateCellStyle();
            cellStyle.Alignment = HorizontalAlignment.Center;
            cellStyle.VerticalAlignment = VerticalAlignment.Center;

            IFont headerFont = workbook.CreateFont();
            // NPOI font height is in twentieths of a point, so 20 * 20 = 400 gives a 20-point
            // title.
            headerFont.FontHeight = 20 * 20;
            cellStyle.SetFont(headerFont);

            ICell cell = headerRow.CreateCell(0);
            cell.CellStyle = cellStyle;
            cell.SetCellValue(title);

            return result + 1;
        }

        /// <summary>
        /// Writes one bold, centred header cell per column into rowStartIndex and returns the next
        /// index, where the data rows begin.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        int SetHeader<T>(IWorkbook workbook, ISheet sheet, int rowStartIndex, List<Column<T>> columns) where T : new()
        {
            ICellStyle cellStyle = workbook.CreateCellStyle();
            IFont font = workbook.CreateFont();
            font.IsBold = true;
            cellStyle.SetFont(font);
            cellStyle.Alignment = HorizontalAlignment.Center;
            cellStyle.VerticalAlignment = VerticalAlignment.Center;
            IRow headerRow = sheet.CreateRow(rowStartIndex);
            int cellIndex = 0;
            foreach (var column in columns)
            {
                ICell cell = headerRow.CreateCell(cellIndex);
                cell.CellStyle = cellStyle;
                cell.SetCellValue(column.Header);
                cellIndex++;
            }
            return rowStartIndex + 1;
        }

        /// <summary>
        /// Writes one row per item from rowStartIndex on and returns the index after the last
        /// written row. A null dataSource writes nothing and returns rowStartIndex unchanged. For
        /// example, with a title and three items, rows 2, 3 and 4 are filled and 5 is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        int SetData<T>(IWorkbook workbook, ISheet sheet, int rowStartIndex, List<Column<T>> columns, List<T> dataSource) where T : new()
        {
            if (dataSource != null)
            {
                var dataFormatCustom = workbook.CreateDataFormat();
                var styleForCustomDate = workbook.CreateCellStyle();
                styleForCustomDate.DataFormat = dataFormatCustom.GetFormat(FileModeExt.excelDateFormat);
                var tType = typeof(T);
                var properties = tType.GetProperties();

                foreach (T model in dataSource)
                {
                    IRow row = sheet.CreateRow(rowStartIndex);
                    int cellIndex = 0;
                    foreach (var column in columns)
                    {
                        ICell cell = row.CreateCell(cellIndex);
                        var val = column.PropertyGetter(model);
                        // Date values go through Convert2DateTime and are written as text in the
                        // column's format. Every other value, including a date without a format
                        // string, is written as its ToString text, and null becomes an empty
                        // string.
                        if (!string.IsNullOrEmpty(column.FormatString) && val != null && column.DataType == typeof(DateTime))
                        {
                            cell.SetCellValue(val == null ? string.Empty : val.Convert2DateTime().ToString(column.FormatString));
                        }
                        else
                        {
                            cell.SetCellValue(val != null ? val.ToString() : string.Empty);
                        }

                        // One style object, created once before the loop, is shared by every data
                        // cell, whether or not the cell holds a date.
                        cell.CellStyle = styleForCustomDate;
                        cellIndex++;
                    }
                    rowStartIndex++;
                }
            }
            return rowStartIndex;
        }

        /// <summary>
        /// Creates or overwrites the file at FilePath, writes all sheets into it, then closes the
        /// workbook; it does nothing if no sheet was ever exported.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Save()
        {
            if (this._workbook != null)
            {
                using (FileStream fs = File.Create(this.FilePath))
                {
                    this._workbook.Write(fs);
                    this._workbook.Close();
                }
            }
        }

    }


}
