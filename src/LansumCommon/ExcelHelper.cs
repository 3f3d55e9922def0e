/*
 * Builds an NPOI workbook in memory and fills one sheet from a DataTable. An optional title row
 * comes first, then a header row of column names, then one row per data row. The workbook is
 * written to disk only after every row is built.
 */
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace LansumCommon
{
    /// <summary>
    /// Writes a DataTable to an Excel file with NPOI: .xls as the old binary format, any other
    /// name as .xlsx.
    /// </summary>
    public static class ExcelHelper
    {
        public static void Export(string excelname, string title, DataTable dt, bool hasTitle)
        {
            // The extension check is case-sensitive, so "REPORT.XLS" is written in the .xlsx
            // format.
            IWorkbook workbook = excelname.EndsWith(".xls") ? (IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
            ISheet sheet = workbook.CreateSheet();
            int rowIndex = 0;
            if (hasTitle)
            {
                // With a title, the header moves down to the second row.
                sheet.CreateRow(rowIndex++).CreateCell(0).SetCellValue(title);
            }
            IRow header = sheet.CreateRow(rowIndex++);
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                header.CreateCell(i).SetCellValue(dt.Columns[i].ColumnName);
            }
            foreach (DataRow dataRow in dt.Rows)
            {
                IRow row = sheet.CreateRow(rowIndex++);
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    // Each value is written as text through ToString, so numbers and dates lose
                    // their cell type, and DBNull gives an empty cell.
                    row.CreateCell(i).SetCellValue(dataRow[i].ToString());
                }
            }
            // FileMode.Create replaces any existing file of that name.
            using (FileStream stream = new FileStream(excelname, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(stream);
            }
        }
    }
}
