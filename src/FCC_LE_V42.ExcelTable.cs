/*
 * Copies a rectangular block of cells from a named worksheet of ExcelWorkbook into a Word range
 * through the clipboard, after unprotecting the sheet and setting column widths. Depending on the
 * overload, it also draws continuous borders and sets row heights. All three overloads share one
 * retry loop: a failed attempt logs a warning and pauses, a successful attempt reaches the break
 * after the try block, and a fifth failure logs an error and throws InvalidOperationException.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Office.Core;
using Word = Microsoft.Office.Interop.Word;
using Microsoft.Office.Interop.Excel;
using Excel = Microsoft.Office.Interop.Excel;

namespace RadioReportMaker
{
    partial class FCC_LE_V42 : ReportBase
    {
        /// <summary>
        /// Always draws borders. The sheet lookup sits inside the try block, so a failing lookup by
        /// sheetName is retried like any other step.
        /// </summary>
        void CopyExcelTable(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth)
        {
            // Attempts are numbered 0 to 4, and only attempt 4 rethrows.
            for (int maxAttempt = 5, attempt = 0; attempt < maxAttempt; attempt++)
            {
                try
                {
                    Excel._Worksheet excelSheet = ExcelWorkbook.Sheets[sheetName];
                    excelSheet.Unprotect("SHEET_PASSWORD_PLACEHOLDER");
                    System.Threading.Thread.Sleep(500);
                    // colStart and colEnd are column letters, so for example "B" and "D" form the
                    // column reference "B:D", and every column in it gets cellWidth.
                    excelSheet.Columns[colStart + ":" + colEnd].ColumnWidth = (float)cellWidth;
                    // Builds A1-style addresses, for example colStart "B" and rowStart 3 give
                    // "B3".
                    string cellStart = string.Format("{0}{1}", colStart, rowStart);
                    string cellEnd = string.Format("{0}{1}", colEnd, rowEnd);
                    excelSheet.Range[cellStart, cellEnd].Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                    // Cells takes the row number and the column letter directly, so this covers
                    // the same block as cellStart to cellEnd.
                    Excel.Range excelRange = excelSheet.Range[excelSheet.Cells[rowStart, colStart], excelSheet.Cells[rowEnd, colEnd]];
                    // Copy puts the block on the clipboard, and Paste inserts it at the selected
                    // Word range; the two calls must stay in this order within one attempt.
                    excelRange.Copy();
                    range.Select();
                    range.Paste();
                }
                catch (Exception ex)
                {
                    // Only the last attempt turns the failure into an exception, and the original
                    // exception text survives only in the log.
                    if (attempt == maxAttempt - 1)
                    {
                        LogError("-----" + ex.ToString());
                        throw new InvalidOperationException("CopyExcelTable Operation Error.\nCopyExcelTable(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth)");
                    }
                    else
                    {
                        LogWarnig(ex.ToString());
                        // The pause grows with the attempt number: 0, 500, 1000 and 1500 ms after
                        // attempts 0 to 3, and then the loop continues.
                        System.Threading.Thread.Sleep(attempt * 500);
                        continue;
                    }
                }

                // Reached only when the try block finishes without an exception, so no further
                // copy or paste happens.
                break;
            }
        }
        /// <summary>
        /// Like the overload that draws borders on request, but it also sets every row from
        /// rowStart to rowEnd to cellHeight.
        /// </summary>
        void CopyExcelTable(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth, double cellHeight, bool drawTable)
        {
            // The sheet is looked up once, before the loop, so a failing lookup is not retried and
            // its exception leaves the method directly.
            Excel._Worksheet excelSheet = ExcelWorkbook.Sheets[sheetName];
            for (int maxAttempt = 5, attempt = 0; attempt < maxAttempt; attempt++)
            {
                try
                {
                    excelSheet.Unprotect("SHEET_PASSWORD_PLACEHOLDER");
                    if (drawTable)
                    {
                        // Borders are drawn only when drawTable is true; otherwise the block is
                        // pasted with whatever borders it already has.
                        System.Threading.Thread.Sleep(1000);
                        string cellStart = string.Format("{0}{1}", colStart, rowStart);
                        string cellEnd = string.Format("{0}{1}", colEnd, rowEnd);
                        excelSheet.Range[cellStart, cellEnd].Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                    }
                    excelSheet.Columns[colStart + ":" + colEnd].ColumnWidth = (float)cellWidth;
                    // For example, rows 3 to 10 give the reference "3:10".
                    excelSheet.Rows[rowStart + ":" + rowEnd].EntireRow.RowHeight = (float)cellHeight;
                    Excel.Range excelRange = excelSheet.Range[excelSheet.Cells[rowStart, colStart], excelSheet.Cells[rowEnd, colEnd]];
                    excelRange.Copy();
                    range.Select();
                    range.Paste();
                }
                catch (Exception ex)
                {
                    if (attempt == maxAttempt - 1)
                    {
                        LogError("-----" + ex.ToString());
                        throw new InvalidOperationException("CopyExcelTable Operation Error.\nCopyExcelTable(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth, bool drawTable)");
                    }
                    else
                    {
                        LogWarnig(ex.ToString());
                        System.Threading.Thread.Sleep(attempt * 500);
                        continue;
                    }
                }

                break;
            }
        }
        /// <summary>
        /// Sets column widths and, if drawTable is true, borders, but leaves row heights unchanged
        /// before copying.
        /// </summary>
        void CopyExcelTable(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth, bool drawTable)
        {
            // As in the overload above, the sheet lookup happens outside the retry loop.
            Excel._Worksheet excelSheet = ExcelWorkbook.Sheets[sheetName];
            for (int maxAttempt = 5, attempt = 0; attempt < maxAttempt; attempt++)
            {
                try
                {
                    excelSheet.Unprotect("SHEET_PASSWORD_PLACEHOLDER");
                    if (drawTable)
                    {
                        System.Threading.Thread.Sleep(1000);
                        string cellStart = string.Format("{0}{1}", colStart, rowStart);
                        string cellEnd = string.Format("{0}{1}", colEnd, rowEnd);
                        excelSheet.Range[cellStart, cellEnd].Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                    }
                    excelSheet.Columns[colStart + ":" + colEnd].ColumnWidth = (float)cellWidth;
                    Excel.Range excelRange = excelSheet.Range[excelSheet.Cells[rowStart, colStart], excelSheet.Cells[rowEnd, colEnd]];
                    excelRange.Copy();
                    range.Select();
                    range.Paste();
                }
                catch (Exception ex)
                {
                    if (attempt == maxAttempt - 1)
                    {
                        LogError("-----" + ex.ToString());
                        throw new InvalidOperationException("CopyExcelTable Operation Error.\nCopyExcelTable(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth, bool drawTable)");
                    }
                    else
                    {
                        LogWarnig(ex.ToString());
                        System.Threading.Thread.Sleep(attempt * 500);
                        continue;
                    }
                }

                break;
            }
        }
    }
}
