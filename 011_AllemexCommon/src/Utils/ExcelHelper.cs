/*
 * Moves lists of objects to and from binary .xls workbooks through NPOI, with the column list as
 * the only mapping between object and sheet. Column k's getter fills cell k on export, and its
 * setter receives cell k's text on import. Export writes an optional merged title row, a bold
 * header row and one row per item. It either splits the items into sheets of SheetMaxRows, or
 * keeps them on one sheet that spills over at the format's row limit. Import builds a new T per
 * row, optionally numbers it through SequenceSetter, and hands every cell to the columns as a
 * string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Allemex.Core.Extension;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Allemex.Common.Utils
{
    /// <summary>
    /// T needs a parameterless constructor because each imported row starts from new T() before the
    /// column setters fill it.
    /// </summary>
    public class ExcelHelper<T> where T : new()
    {
        private int sheetMaxRows;

        /// <summary>
        /// Receives each new imported object and a 1-based running number before any column setter
        /// runs; the count runs on across all sheets read in one call and restarts at 1 on the next
        /// call.
        /// </summary>
        private Action<T, int> sequenceSetter;

        public ExcelHelper()
        {
            this.Columns = new List<Column<T>>();
            // The 10000-row default is used only by Export; ExportOneSheet ignores it and splits
            // only at the .xls row limit.
            this.SheetMaxRows = 10000;
        }

        public string Title
        {
            get;
            set;
        }

        /// <summary>
        /// List order is column order: a column's index is its cell index on both export and
        /// import. The private setter keeps this list instance fixed while callers still add to it
        /// directly or through AddColumn.
        /// </summary>
        public List<Column<T>> Columns { get; private set; }

        /// <summary>
        /// 单表最大数
        /// </summary>
        public int SheetMaxRows
        {
            get { return sheetMaxRows; }
            set { sheetMaxRows = value; }
        }

        /// <summary>
        /// 单位序列号赋值
        /// </summary>
        public Action<T, int> SequenceSetter
        {
            get { return sequenceSetter; }
            set { sequenceSetter = value; }
        }

        /// <summary>
        /// 添加导出列
        /// </summary>
        /// <param name="header">表头显示</param>
        /// <param name="propertyGetter">要导出的字段</param>
        /// <param name="formatString">自定义格式</param>
        /// <returns>导出列</returns>
        public Column<T> AddColumn(string header, Func<T, object> propertyGetter, Action<T, string> propertySetter = null, Type columnType = null, string formatString = "")
        {
            // Import calls propertySetter for every cell it reads, while columnType and
            // formatString matter only on export, where a non-empty format is applied only when
            // columnType is typeof(DateTime).
            Column<T> column = new Column<T>();
            column.Header = header;
            column.PropertyGetter = propertyGetter;
            column.PropertySetter = propertySetter;
            column.FormatString = formatString;
            column.DataType = columnType;

            this.Columns.Add(column);

            // Returned so the caller can still change the column after adding it.
            return column;
        }

        public void ExportOneSheet(string fileName, List<T> dataSource, string sheetName)
        {
            // Uses the helper's own Columns; the other overload lets a caller export a different
            // column list without changing Columns.
            ExportOneSheet(fileName, dataSource, sheetName, Columns);
        }

        /// <summary>
        /// Writes every row to one sheet, going on to further sheets past the 65536 rows an .xls
        /// sheet holds, and replaces any existing file.
        /// </summary>
        public void ExportOneSheet(string fileName, List<T> dataSource, string sheetName, List<Column<T>> columns)
        {
            // Unlike Export, an empty or null list still produces a file, holding only the title
            // and header rows.
            IWorkbook workbook = new HSSFWorkbook();

            ISheet sheet = workbook.CreateSheet(sheetName);

            // Order matters: the title takes row 0 when present, the header goes on the row
            // CreateTitle returns, and data starts on the row CreateHeader returns.
            SetColumnWith(workbook, sheet, columns);
            int rowIndex = CreateTitle(workbook, sheet, columns);
            rowIndex = CreateHeader(workbook, sheet, rowIndex, columns);

            CreateCell(workbook, sheet, rowIndex, dataSource, columns);

            // File.Create replaces an existing file; the workbook is built fully in memory before
            // this point, so a failure while building leaves the old file untouched.
            using (FileStream fs = File.Create(fileName))
            {
                workbook.Write(fs);
                workbook.Close();
            }
        }

        public void Export(string fileName, List<T> dataSource)
        {
            int rows = dataSource.Count();
            // An empty list returns before the workbook or file is created, so nothing is written
            // and an existing file stays as it was.
            if (rows == 0)
            {
                return;
            }

            // Ceiling division: for 25000 rows at 10000 per sheet, 25000 / 10000 = 2, plus 1 for
            // the remainder of 5000, gives 3 sheets. SheetMaxRows has to be above zero for this
            // division and modulo.
            int sheetCnt = rows / SheetMaxRows + (rows % SheetMaxRows > 0 ? 1 : 0);

            IWorkbook workbook = new HSSFWorkbook();

            for (int i = 0; i < sheetCnt; i++)
            {
                int startRow = i * SheetMaxRows;
                // Every sheet but the last is full; the last takes what is left, here 25000 - 2 *
                // 10000 = 5000 rows.
                int currentRowCnt = i == sheetCnt - 1 ? rows - (i * SheetMaxRows) : SheetMaxRows;
                // Names show the 1-based item range of each sheet, here "#1-10000", "#10001-20000"
                // and "#20001-25000".
                string sheetName = string.Format("#{0}-{1}", i * SheetMaxRows + 1, i * SheetMaxRows + currentRowCnt);
                ISheet sheet = workbook.CreateSheet(sheetName);

                // Each sheet repeats the widths, title and header, so every sheet reads on its
                // own.
                SetColumnWith(workbook, sheet, Columns);
                int rowIndex = CreateTitle(workbook, sheet, Columns);
                rowIndex = CreateHeader(workbook, sheet, rowIndex, Columns);

                // If SheetMaxRows is set above the .xls row limit, CreateCell spills the slice
                // onto extra sheets named after this one.
                List<T> data = dataSource.GetRange(startRow, currentRowCnt);
                CreateCell(workbook, sheet, rowIndex, data, Columns);
            }

            using (FileStream fs = File.Create(fileName))
            {
                workbook.Write(fs);
                workbook.Close();
            }
        }

        public List<T> Import(string fileName)
        {
            List<T> dataSource = new List<T>();

            using (FileStream fs = File.OpenRead(fileName))
            {
                // The whole workbook is loaded into memory from the stream; HSSFWorkbook reads
                // only the binary .xls format.
                HSSFWorkbook book = new HSSFWorkbook(fs);
                int sheetNum = book.NumberOfSheets;
                int sequence = 1;
                for (int i = 0; i < sheetNum; i++)
                {
                    System.Collections.IEnumerator rows = book.GetSheetAt(i).GetRowEnumerator();
                    // Moves onto the first stored row of the sheet without reading it, so exactly
                    // one leading row per sheet is skipped; the loop's MoveNext then starts at the
                    // second.
                    rows.MoveNext();
                    //从文件内容中读取行
                    while (rows.MoveNext())
                    {
                        IRow row = rows.Current as IRow;
                        //创建并填充实体
                        T t = new T();
                        if (SequenceSetter != null)
                        {
                            SequenceSetter(t, sequence++);
                        }
                        int cellIndex = 0;
                        // Columns map to cells by position only: column k reads cell k whatever
                        // its header says, and cells beyond the last column are ignored.
                        foreach (var col in Columns)
                        {
                            ICell cell = row.GetCell(cellIndex);
                            // A missing cell gives an empty string, so setters get "" rather than
                            // null; other cells pass their ToString text through SafeTrim.
                            string cellValue = cell == null ? string.Empty : cell.ToString().SafeTrim();
                            col.PropertySetter(t, cellValue);

                            cellIndex++;
                        }
                        //将做好的实体加入到结果中（此处要看需求。）----
                        dataSource.Add(t);
                    }
                }
            }
            return dataSource;

        }

        public List<T> ImportDataFormat(string fileName)
        {
            // Same as the three-argument overload with Columns, and with one leading row per sheet
            // skipped.
            return ImportDataFormatWithHeader(fileName, Columns, false);
        }

        public List<T> ImportDataFormatWithHeader(string fileName, bool isContainHeader)
        {
            return ImportDataFormatWithHeader(fileName, Columns, isContainHeader);
        }

        /// <summary>
        /// With isContainHeader true, no row is skipped and the first row becomes an object like
        /// any other; with false, one row per sheet is skipped. Unlike Import, the text is not
        /// trimmed and numbers and dates are converted as below.
        /// </summary>
        public List<T> ImportDataFormatWithHeader(string fileName, List<Column<T>> columns, bool isContainHeader)
        {
            List<T> dataSource = new List<T>();
            using (FileStream fs = File.OpenRead(fileName))
            {
                HSSFWorkbook book = new HSSFWorkbook(fs);
                int sheetNum = book.NumberOfSheets;
                int sequence = 1;
                for (int i = 0; i < sheetNum; i++)
                {
                    System.Collections.IEnumerator rows = book.GetSheetAt(i).GetRowEnumerator();
                    //跳过表头
                    if (!isContainHeader)
                    {
                        rows.MoveNext();
                    }
                    //从文件内容中读取行
                    while (rows.MoveNext())
                    {
                        IRow row = rows.Current as IRow;
                        //创建并填充实体
                        T t = new T();
                        if (SequenceSetter != null)
                        {
                            SequenceSetter(t, sequence++);
                        }
                        int cellIndex = 0;
                        foreach (var col in columns)
                        {
                            ICell cell = row.GetCell(cellIndex);
                            string cellValue = string.Empty;
                            //数据格式为数值或者日期时，转换成日期格式导出
                            if (cell != null && (cell.CellType == CellType.Numeric || cell.CellType == CellType.Formula && cell.CachedFormulaResultType == CellType.Numeric))
                            {
                                // .xls stores dates as numbers, and DateUtil tells them apart by
                                // the cell's number format; the date case yields text in the
                                // yyyy-MM-dd HH:mm:ss pattern.
                                if (DateUtil.IsCellDateFormatted(cell))
                                {
                                    cellValue = cell.DateCellValue.ToString("yyyy-MM-dd HH:mm:ss");
                                }
                                else
                                {
                                    // A numeric formula gives its cached number through
                                    // NumericCellValue.ToString, which follows the current
                                    // culture; a plain number goes through SafeToString.
                                    cellValue = cell.CellType == CellType.Formula ? cell.NumericCellValue.ToString() : cell.SafeToString();
                                }
                            }
                            else
                            {
                                // A formula cell gives its cached text, not the formula; a
                                // boolean cell is read through ToString.
                                cellValue = cell == null ? string.Empty : cell.CellType == CellType.Formula && cell.CachedFormulaResultType == CellType.String ? cell.StringCellValue : cell.ToString();
                            }

                            col.PropertySetter(t, cellValue);

                            cellIndex++;
                        }
                        //将做好的实体加入到结果中（此处要看需求。）----
                        dataSource.Add(t);
                    }
                }
            }
            return dataSource;
        }

        public List<T> ImportSheetDateFormat(string fileName, string sheetName)
        {
            return ImportSheetDateFormatWithHeader(fileName, sheetName, Columns, false);
        }

        public List<T> ImportSheetDateFormat(string fileName, string sheetName, List<Column<T>> columns)
        {
            return ImportSheetDateFormatWithHeader(fileName, sheetName, columns, false);
        }

        /// <summary>
        /// Reads only the sheet named sheetName, with the same cell conversion as
        /// ImportDataFormatWithHeader; if the workbook has no such sheet, the result is an empty
        /// list.
        /// </summary>
        public List<T> ImportSheetDateFormatWithHeader(string fileName, string sheetName, List<Column<T>> columns, bool isContainHeader)
        {
            List<T> dataSource = new List<T>();
            using (FileStream fs = File.OpenRead(fileName))
            {
                HSSFWorkbook book = new HSSFWorkbook(fs);
                int sequence = 1;
                ISheet sheet = book.GetSheet(sheetName);
                if (sheet != null)
                {
                    System.Collections.IEnumerator rows = sheet.GetRowEnumerator();
                    //跳过表头
                    if (!isContainHeader)
                    {
                        rows.MoveNext();
                    }
                    //从文件内容中读取行
                    while (rows.MoveNext())
                    {
                        IRow row = rows.Current as IRow;
                        //创建并填充实体
                        T t = new T();
                        if (SequenceSetter != null)
                        {
                            SequenceSetter(t, sequence++);
                        }
                        int cellIndex = 0;
                        foreach (var col in columns)
                        {
                            ICell cell = row.GetCell(cellIndex);
                            string cellValue = string.Empty;
                            //数据格式为数值或者日期时，转换成日期格式导出
                            if (cell != null && (cell.CellType == CellType.Numeric || cell.CellType == CellType.Formula && cell.CachedFormulaResultType == CellType.Numeric))
                            {
                                if (DateUtil.IsCellDateFormatted(cell))
                                {
                                    cellValue = cell.DateCellValue.ToString("yyyy-MM-dd HH:mm:ss");
                                }
                                else
                                {
                                    cellValue = cell.CellType == CellType.Formula ? cell.NumericCellValue.ToString() : cell.SafeToString();
                                }
                            }
                            else
                            {
                                cellValue = cell == null ? string.Empty : cell.CellType == CellType.Formula && cell.CachedFormulaResultType == CellType.String ? cell.StringCellValue : cell.ToString();
                            }

                            col.PropertySetter(t, cellValue);

                            cellIndex++;
                        }
                        //将做好的实体加入到结果中（此处要看需求。）----
                        dataSource.Add(t);
                    }
                }
            }
            return dataSource;
        }

        #region 私有方法
        /// <summary>
        /// 设置列宽--也可根据数据进行适配
        /// </summary>
        /// <param name="workbook"></param>
        /// <param name="sheet"></param>
        /// <param name="columns"></param>
        private void SetColumnWith(IWorkbook workbook, ISheet sheet, List<Column<T>> columns)
        {
            int i = 0;
            foreach (var col in columns)
            {
                // Widths are in 1/256 of a character: 256 * 20 + 184 = 5304 units, about 20.7
                // characters, the same for every column whatever its content.
                sheet.SetColumnWidth(i, 256 * 20 + 184);
                i++;
            }
        }

        /// <summary>
        /// 创建标题行，跨所有列
        /// </summary>
        /// <param name="workbook"></param>
        /// <param name="sheet"></param>
        /// <param name="columns"></param>
        /// <returns></returns>
        private int CreateTitle(IWorkbook workbook, ISheet sheet, List<Column<T>> columns)
        {
            int rowIndex = 0;
            if (string.IsNullOrEmpty(this.Title))
            {
                // Without a title there is no title row, and the header then goes on row 0.
                return rowIndex;
            }

            // Merges row 0 from cell 0 to columns.Count - 1, so the title is centred over the
            // whole table; with 4 columns it spans cells 0 to 3.
            sheet.AddMergedRegion(new CellRangeAddress(rowIndex, rowIndex, 0, columns.Count - 1));

            IRow row = sheet.CreateRow(rowIndex);
            ICellStyle style = workbook.CreateCellStyle();
            IFont font = workbook.CreateFont();
            // FontHeight is in twentieths of a point, so 20 * 20 = 400 gives a 20-point title.
            font.FontHeight = 20 * 20;
            style.SetFont(font);
            style.Alignment = HorizontalAlignment.Center;
            style.VerticalAlignment = VerticalAlignment.Center;
            ICell cell = row.CreateCell(0);
            cell.CellStyle = style;
            cell.SetCellValue(this.Title);

            return rowIndex + 1;
        }

        /// <summary>
        /// 创建表头行
        /// </summary>
        /// <param name="workbook"></param>
        /// <param name="sheet"></param>
        /// <param name="rowIndex"></param>
        /// <param name="columns"></param>
        /// <returns></returns>
        private int CreateHeader(IWorkbook workbook, ISheet sheet, int rowIndex, List<Column<T>> columns)
        {
            //设置表格文本为粗体等
            ICellStyle style = workbook.CreateCellStyle();
            // Each call adds a new style and font to the workbook, so Export adds one pair per
            // sheet rather than one per cell.
            IFont font = workbook.CreateFont();
            font.IsBold = true;
            style.SetFont(font);
            style.Alignment = HorizontalAlignment.Center;
            style.VerticalAlignment = VerticalAlignment.Center;

            IRow row = sheet.CreateRow(rowIndex);

            int i = 0;
            foreach (var col in columns)
            {
                ICell cell = row.CreateCell(i);
                cell.CellStyle = style;
                cell.SetCellValue(col.Header);

                i++;
            }

            return rowIndex + 1;
        }

        /// <summary>
        /// 创建表格内容
        /// </summary>
        /// <param name="workbook"></param>
        /// <param name="sheet"></param>
        /// <param name="rowIndex"></param>
        /// <param name="dataSource"></param>
        /// <param name="columns"></param>
        /// <returns></returns>
        private int CreateCell(IWorkbook workbook, ISheet sheet, int rowIndex, List<T> dataSource, List<Column<T>> columns)
        {
            //设置日期格式
            IDataFormat dataFormat = workbook.CreateDataFormat();
            // One style is shared by every data cell written in this call, so the workbook's style
            // count grows per call and not per cell.
            ICellStyle style = workbook.CreateCellStyle();
            style.DataFormat = dataFormat.GetFormat("yyyy-MM-dd HH:mm:ss");

            var propertyInfos = typeof(T).GetProperties();
            string sheetName = sheet.SheetName;
            // Counts sheets for spill-over names; the original sheet counts as 1, so the first
            // extra sheet is "(2)".
            int sheetNo = 1;
            if (dataSource != null)
            {
                foreach (var item in dataSource)
                {
                    // An .xls sheet holds 65536 rows; past that the rows go on to a new sheet named
                    // "<name>(2)", "<name>(3)" and so on, which repeats the title and header.
                    if (rowIndex > NPOI.SS.SpreadsheetVersion.EXCEL97.LastRowIndex)
                    {
                        sheet = workbook.CreateSheet(string.Format("{0}({1})", sheetName, ++sheetNo));
                        SetColumnWith(workbook, sheet, columns);
                        // The new sheet gets its own title and header first, so data resumes on
                        // row 1 or row 2 of that sheet.
                        rowIndex = CreateHeader(workbook, sheet, CreateTitle(workbook, sheet, columns), columns);
                    }
                    IRow dataRow = sheet.CreateRow(rowIndex);

                    int i = 0;
                    foreach (var col in columns)
                    {
                        ICell dataCell = dataRow.CreateCell(i);

                        object val = col.PropertyGetter(item);

                        // Only DateTime columns with a format string are reformatted; all other
                        // values, numbers included, are written as their ToString text, so every
                        // data cell holds a string.
                        if (!String.IsNullOrEmpty(col.FormatString) && val != null && col.DataType == typeof(DateTime))
                        {
                            dataCell.SetCellValue(val.Convert2DateTime().ToString(col.FormatString));
                        }
                        else
                        {
                            dataCell.SetCellValue(val == null ? string.Empty : val.ToString());
                        }

                        dataCell.CellStyle = style;

                        i++;
                    }

                    rowIndex++;
                }
            }

            // Returns the index just after the last row written on the last sheet used.
            return rowIndex;
        }
        #endregion
    }
}
