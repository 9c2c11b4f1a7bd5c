/*
 * Copies a rectangular block of cells from a named sheet of the shared Excel workbook into a Word
 * range through the clipboard, in three overloads that differ in the formatting applied first.
 * Each unprotects the sheet, optionally draws cell borders, may set column width or row height,
 * copies the block and pastes it at the selected Word range. Every attempt runs in a five-try
 * loop: failures are logged as warnings and retried after a growing pause, and the fifth failure
 * is logged as an error and raised as InvalidOperationException.
 */
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Word;
using System;
using System.Data;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;
using System.Windows;
using System.Windows.Interop;
using Excel = Microsoft.Office.Interop.Excel;
using Word = Microsoft.Office.Interop.Word;
using Microsoft.Win32;

namespace RadioReportMaker
{
    partial class FCC_WLAN5G_SISO : ReportBase
    {
        /// <summary>
        /// Sets every column from colStart to colEnd to cellWidth before copying, so the copied
        /// block carries that width; columns are letters such as "B", rows are 1-based numbers.
        /// </summary>
        private void CopyExcelTable(Microsoft.Office.Interop.Word.Range range, string sheetName,
            int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth, bool drawTable)
        {
            // The sheet lookup sits outside the retry loop, so an error here escapes at once
            // without a retry.
            Worksheet workSheet = ExcelWorkbook.Sheets[sheetName];

            int loop = 5;
            for (int i = 0; i < loop; i++)
            {
                try
                {
                    // Unprotects on every attempt so the border and width changes below can be
                    // written.
                    workSheet.Unprotect("300328");

                    if (drawTable)
                    {
                        Thread.Sleep(1000);
                        // Joins column letter and row number, e.g. "B" with 3 gives "B3" and "D"
                        // with 10 gives "D10", so the border range becomes "B3:D10".
                        string firstCell = string.Format("{0}{1}",
                            colStart, rowStart);
                        string secondCell = string.Format("{0}{1}",
                            colEnd, rowEnd);
                        workSheet.Range[firstCell + ":" + secondCell].Borders.LineStyle = XlLineStyle.xlContinuous;
                    }
                    workSheet.Columns[colStart + ":" + colEnd].ColumnWidth = cellWidth;
                    // Cells accepts the column letter as its second index, so this addresses the
                    // same block as the border range.
                    Microsoft.Office.Interop.Excel.Range excelRange = workSheet.Range[workSheet.Cells[rowStart, colStart], workSheet.Cells[rowEnd, colEnd]];
                    excelRange.Copy();

                    // Selecting first places the paste at the Word range.
                    range.Select();
                    range.Paste();

                }
                catch (Exception e)
                {
                    if (i == loop - 1)
                    {
                        LogError(@"-----" + e.ToString());
                        throw new InvalidOperationException("CopyExcelTable Operation Error.\n"
                            + "CopyExcelTable(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth, bool drawTable)");
                    }
                    else
                    {
                        LogWarnig(e.ToString());
                        // The pause grows with the attempt: 0 ms after the first failure, then
                        // 500, 1000 and 1500 ms; the fifth failure throws instead.
                        Thread.Sleep(i * 500);
                        continue;
                    }
                }
                // Reached only after a successful paste; without it the block would be copied and
                // pasted again on every pass.
                break;
            }
        }
        /// <summary>
        /// Same flow, but leaves widths alone and, when bBorder is set, also draws an outline; the
        /// pasted table is then auto-fitted to the Word window width.
        /// </summary>
        private void CopyExcelTable(Microsoft.Office.Interop.Word.Range range, string sheetName,
          int rowStart, int rowEnd, string colStart, string colEnd, bool bBorder)
        {
            Excel._Worksheet workSheet = ExcelWorkbook.Sheets[sheetName];

            int loop = 5;
            for (int i = 0; i < loop; i++)
            {
                try
                {
                    workSheet.Unprotect("300328");

                    if (bBorder)
                    {
                        Thread.Sleep(1000);
                        string firstCell = string.Format("{0}{1}",
                            colStart, rowStart);
                        string secondCell = string.Format("{0}{1}",
                            colEnd, rowEnd);
                        workSheet.Range[firstCell, secondCell].Borders.LineStyle = XlLineStyle.xlContinuous;
                        // BorderAround2 adds an outline around the whole block on top of the
                        // per-cell lines.
                        workSheet.Range[firstCell, secondCell].BorderAround2();
                    }

                    Excel.Range excelRange = workSheet.Range[workSheet.Cells[rowStart, colStart], workSheet.Cells[rowEnd, colEnd]];
                    excelRange.Copy();

                    range.Select();
                    range.Paste();
                    // Tables[1] is the first table within the Word range, here the one just
                    // pasted; if the paste produced no table this throws and the attempt is
                    // retried.
                    Word.Table tbl = range.Tables[1];
                    tbl.AutoFitBehavior(WdAutoFitBehavior.wdAutoFitWindow);

                }
                catch (Exception e)
                {
                    if (i == loop - 1)
                    {
                        LogError(@"-----" + e.ToString());
                        throw new InvalidOperationException("CopyExcelTable Operation Error.\n"
                            + "CopyExcelTable(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth, bool drawTable)");
                    }
                    else
                    {
                        LogWarnig(e.ToString());
                        Thread.Sleep(i * 500);
                        continue;
                    }
                }
                break;
            }
        }
        /// <summary>
        /// Like the first overload, but also sets every row from rowStart to rowEnd to cellHeight
        /// before copying.
        /// </summary>
        private void CopyExcelTable(Microsoft.Office.Interop.Word.Range range, string sheetName,
            int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth, double cellHeight, bool drawTable)
        {

            Excel._Worksheet workSheet = ExcelWorkbook.Sheets[sheetName];

            int loop = 5;
            for (int i = 0; i < loop; i++)
            {
                try
                {
                    workSheet.Unprotect("300328");

                    if (drawTable)
                    {
                        Thread.Sleep(1000);
                        string firstCell = string.Format("{0}{1}",
                            colStart, rowStart);
                        string secondCell = string.Format("{0}{1}",
                            colEnd, rowEnd);
                        workSheet.Range[firstCell + ":" + secondCell].Borders.LineStyle = XlLineStyle.xlContinuous;
                        
                    }
                    workSheet.Columns[colStart + ":" + colEnd].ColumnWidth = cellWidth;
                    // Rows takes a string such as "3:10", built from the two row numbers.
                    workSheet.Rows[rowStart + ":" + rowEnd].EntireRow.RowHeight = cellHeight;

                    Excel.Range excelRange = workSheet.Range[workSheet.Cells[rowStart, colStart], workSheet.Cells[rowEnd, colEnd]];
                    excelRange.Copy();

                    range.Select();
                    range.Paste();

                }
                catch (Exception e)
                {
                    if (i == loop - 1)
                    {
                        LogError(@"-----" + e.ToString());
                        throw new InvalidOperationException("CopyExcelTable Operation Error.\n"
                            + "CopyExcelTable(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth, bool drawTable)");
                    }
                    else
                    {
                        LogWarnig(e.ToString());
                        Thread.Sleep(i * 500);
                        continue;
                    }
                }
                break;
            }
        }
    }
}
