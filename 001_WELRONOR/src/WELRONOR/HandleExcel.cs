/*
 * Reads a workbook into a DataSet and writes a DataTable back out as a single-sheet .xlsx. On
 * import, the first physical row of each sheet supplies column names. Columns reach as far as the
 * widest row. Cell values are turned into text, and rows whose cells are all blank are dropped.
 * Export can run through a save dialog, which starts in the current project folder when it exists,
 * or straight to a path. Both directions report failure instead of throwing: import returns null
 * after a console message, and export returns false after a message box.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace WELRONOR
{
    /// <summary>
    /// Workbooks as tables: one table per sheet in workbook order, named after the sheet, the first
    /// row giving the column names and every cell read as text.
    /// </summary>
    public static class HandleExcel
    {
        /// <summary>Every sheet of the workbook; null when the file cannot be read.</summary>
        public static DataSet ImportExcel(string path)
        {
            try
            {
                // FileShare.ReadWrite lets the file open while another program still has it open
                // for writing.
                using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    // WorkbookFactory picks the format from the file contents, so both .xls and
                    // .xlsx are read.
                    IWorkbook workbook = WorkbookFactory.Create(stream);
                    var dataSet = new DataSet();
                    for (int i = 0; i < workbook.NumberOfSheets; i++)
                    {
                        dataSet.Tables.Add(SheetToTable(workbook.GetSheetAt(i)));
                    }
                    return dataSet;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("ImportExcel " + path + ": " + ex.Message);
                return null;
            }
        }

        /// <summary>The first sheet of the workbook; null when the file cannot be read.</summary>
        public static DataTable ExcelToDataTable(string path)
        {
            DataSet dataSet = ImportExcel(path);
            // A workbook with no sheets and an unreadable file both give null.
            return dataSet == null || dataSet.Tables.Count == 0 ? null : dataSet.Tables[0];
        }

        /// <summary>Asks where to save, then writes the table as a workbook with one sheet named <paramref name="name"/>.</summary>
        public static bool DataTableToExcel(DataTable dt, string name)
        {
            using (var dialog = new SaveFileDialog())
            {
                dialog.Filter = "Excel|*.xlsx";
                dialog.FileName = name + ".xlsx";
                // Null project settings become "", so Path.Combine does not throw. An empty result
                // fails Directory.Exists, and the dialog keeps its default folder.
                string project = Path.Combine(Form_GuidePage3.projectsPath ?? "", Form_GuidePage3.projectsName ?? "");
                if (Directory.Exists(project))
                {
                    dialog.InitialDirectory = project;
                }
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                // The sheet name stays the given name even if the user renames the file.
                return DataTableToExcel(dt, name, dialog.FileName);
            }
        }

        /// <summary>Writes the header row and the rows, all as text, to the file.</summary>
        public static bool DataTableToExcel(DataTable dt, string name, string path)
        {
            try
            {
                IWorkbook workbook = new XSSFWorkbook();
                ISheet sheet = workbook.CreateSheet(name);
                IRow header = sheet.CreateRow(0);
                for (int c = 0; c < dt.Columns.Count; c++)
                {
                    header.CreateCell(c).SetCellValue(dt.Columns[c].ColumnName);
                }
                for (int r = 0; r < dt.Rows.Count; r++)
                {
                    IRow row = sheet.CreateRow(r + 1);
                    for (int c = 0; c < dt.Columns.Count; c++)
                    {
                        // The invariant culture writes decimals with '.'. DBNull becomes "".
                        row.CreateCell(c).SetCellValue(Convert.ToString(dt.Rows[r][c], CultureInfo.InvariantCulture));
                    }
                }
                // FileMode.Create overwrites an existing file at this path.
                using (var stream = new FileStream(path, FileMode.Create, FileAccess.Write))
                {
                    workbook.Write(stream);
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        private static DataTable SheetToTable(ISheet sheet)
        {
            var table = new DataTable(sheet.SheetName);
            // The header is the first row that exists, which need not be row 0.
            IRow header = sheet.GetRow(sheet.FirstRowNum);
            if (header == null)
            {
                return table;
            }
            // LastCellNum is one past the last cell index, so it is a count. It is -1 for a row
            // with no cells, hence the floor of 0.
            int width = Math.Max((int)header.LastCellNum, 0);
            // Widening to the longest data row gives cells beyond the header their own columns
            // instead of losing them.
            for (int r = sheet.FirstRowNum + 1; r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                if (row != null)
                {
                    width = Math.Max(width, row.LastCellNum);
                }
            }
            for (int c = 0; c < width; c++)
            {
                string columnName = CellText(header.GetCell(c));
                // An empty or repeated header is renamed by position. For example, headers "A",
                // "", "A" become "A", "Column2", "Column3".
                if (columnName.Length == 0 || table.Columns.Contains(columnName))
                {
                    columnName = "Column" + (c + 1);
                }
                table.Columns.Add(columnName, typeof(string));
            }
            for (int r = sheet.FirstRowNum + 1; r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                if (row == null)
                {
                    continue;
                }
                var values = new object[width];
                bool blank = true;
                for (int c = 0; c < width; c++)
                {
                    string text = CellText(row.GetCell(c));
                    values[c] = text;
                    // Rows with only whitespace are skipped, which also drops the gaps left by
                    // formatted but empty rows.
                    blank &= text.Trim().Length == 0;
                }
                if (!blank)
                {
                    table.Rows.Add(values);
                }
            }
            return table;
        }

        private static string CellText(ICell cell)
        {
            if (cell == null)
            {
                return "";
            }
            // A formula cell gives its cached result. It is not recalculated here.
            CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
            switch (type)
            {
                case CellType.Numeric:
                    double d = cell.NumericCellValue;
                    // Whole numbers below 1e15 lose the ".0": 3.0 gives "3", 2.5 gives "2.5", and
                    // 1e16 gives "1E+16". Date cells are numeric, so they come out as day numbers.
                    return d == Math.Floor(d) && Math.Abs(d) < 1e15
                        ? ((long)d).ToString(CultureInfo.InvariantCulture)
                        : d.ToString("G", CultureInfo.InvariantCulture);
                case CellType.String:
                    return cell.StringCellValue ?? "";
                case CellType.Boolean:
                    return cell.BooleanCellValue.ToString();
                // Blank and error cells, and any other type, read as "".
                default:
                    return "";
            }
        }
    }
}
