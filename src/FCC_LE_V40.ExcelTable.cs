/*
 * Copies a block of cells from a named sheet of the shared ExcelWorkbook into a given Word range
 * through the clipboard. Each of the three overloads unprotects the sheet, sets column widths (one
 * also sets row heights), draws continuous borders (optionally in two of them), then copies the
 * block and pastes it at the Word range. Each attempt sits in a loop of up to five tries: a
 * failure logs a warning and waits, and the fifth failure logs an error and throws
 * InvalidOperationException.
 */
using Microsoft.Office.Interop.Word;
using System;
using System.Threading;
namespace RadioReportMaker
{
    internal partial class FCC_LE_V40 : ReportBase
    {


        #region Common Function
        /// <summary>
        /// Copy Table(Excel to Word)
        /// </summary>
        /// <param name="range">Word Range</param>
        /// <param name="sheetName">Excel Sheet Name</param>
        /// <param name="rowStart">Row Start Index</param>
        /// <param name="rowEnd">Row End Index</param>
        /// <param name="colStart">Column Start Index</param>
        /// <param name="colEnd">Column End Index</param>
        /// <param name="cellWidth">Cell Width</param>
        private void CopyExcelTable(Microsoft.Office.Interop.Word.Range range, String sheetName, int rowStart, int rowEnd, String colStart, String colEnd, Double cellWidth)
        {
            // The loop runs at most five times and leaves early through break once the paste
            // succeeds; when all five attempts fail, the catch block throws rather than letting
            // the loop end silently.
            for (int i = 0, maxCount = 5; i < maxCount; i++)
            {
                try
                {
                    Microsoft.Office.Interop.Excel._Worksheet sheet = ExcelWorkbook.Sheets[sheetName];
                    // The sheet is unprotected with a fixed password before any formatting, since
                    // a protected sheet would reject the width and border changes.
                    sheet.Unprotect("300328");
                    Thread.Sleep(500);

                    // Width applies to every column from colStart to colEnd, so "B" and "F" give
                    // "B:F"; it is set before copying so the pasted table takes those widths.
                    sheet.Columns[colStart + ":" + colEnd].ColumnWidth = (float)cellWidth;
                    // Addresses join a column letter and a row number, so "B", 3 and "F", 10 give
                    // B3 and F10.
                    var startCell = String.Format("{0}{1}", colStart, rowStart);
                    var endCell = String.Format("{0}{1}", colEnd, rowEnd);
                    sheet.Range[startCell, endCell].Borders.LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;

                    // Cells accepts the column letter as its second index, so this selects the
                    // same rectangle as B3:F10 in the example above.
                    Microsoft.Office.Interop.Excel.Range cellrange = sheet.Range[sheet.Cells[rowStart, colStart], sheet.Cells[rowEnd, colEnd]];
                    // Copy puts the cells on the system clipboard and Paste reads from it, so
                    // another copy in between would change what lands in Word.
                    cellrange.Copy(Type.Missing);
                    range.Select();
                    range.Paste();
                    break;
                }
                catch (Exception ex)
                {
                    // Only the last attempt (i equal to 4) escalates to an error and an exception;
                    // earlier failures are logged as warnings.
                    if (i == maxCount - 1)
                    {
                        LogError("-----" + ex.ToString());
                        throw new InvalidOperationException("CopyExcelTable Operation Error.\nCopyExcelTable(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth)");
                    }
                    else
                    {
                        LogWarnig(ex.ToString());
                    }
                    // The wait grows with the attempt index: 0 ms after the first failure, then
                    // 500, 1000 and 1500 ms.
                    Thread.Sleep(i * 500);
                    continue;
                }
            }

        }

        /// <summary>
        /// Like the first overload, but it also sets every row from rowStart to rowEnd to
        /// cellHeight, and draws borders only when drawTable is true.
        /// </summary>
        private void CopyExcelTable(Microsoft.Office.Interop.Word.Range range, String sheetName, int rowStart, int rowEnd, String colStart, String colEnd, Double cellWidth, Double cellHeight, Boolean drawTable)
        {
            // The sheet is looked up once, outside the retry loop, so a failing sheet lookup is
            // not retried.
            Microsoft.Office.Interop.Excel._Worksheet sheet = ExcelWorkbook.Sheets[sheetName];
            for (int i = 0, maxCount = 5; i < maxCount; i++)
            {
                try
                {

                    sheet.Unprotect("300328");
                    if (drawTable)
                    {
                        // The one-second pause runs only when borders are drawn.
                        Thread.Sleep(1000);
                        var startCell = String.Format("{0}{1}", colStart, rowStart);
                        var endCell = String.Format("{0}{1}", colEnd, rowEnd);
                        sheet.Range[startCell, endCell].Borders.LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;

                    }
                    sheet.Columns[colStart + ":" + colEnd].ColumnWidth = (float)cellWidth;
                    // Rows are addressed as "rowStart:rowEnd", e.g. "3:10", so the height applies
                    // to whole rows, not just the copied columns.
                    sheet.Rows[rowStart + ":" + rowEnd].EntireRow.RowHeight = (float)cellHeight;
                    Microsoft.Office.Interop.Excel.Range cellrange = sheet.Range[sheet.Cells[rowStart, colStart], sheet.Cells[rowEnd, colEnd]];
                    cellrange.Copy(Type.Missing);
                    range.Select();
                    range.Paste();
                    break;
                }
                catch (Exception ex)
                {
                    if (i == maxCount - 1)
                    {
                        LogError("-----" + ex.ToString());
                        throw new InvalidOperationException("CopyExcelTable Operation Error.\nCopyExcelTable(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth, bool drawTable)");
                    }
                    else
                    {
                        LogWarnig(ex.ToString());
                    }
                    Thread.Sleep(i * 500);
                    continue;
                }
            }

        }

        /// <summary>
        /// Same as the previous overload without the row-height step: borders depend on drawTable
        /// and only column widths are set.
        /// </summary>
        private void CopyExcelTable(Microsoft.Office.Interop.Word.Range range, String sheetName, int rowStart, int rowEnd, String colStart, String colEnd, Double cellWidth, Boolean drawTable)
        {
            Microsoft.Office.Interop.Excel._Worksheet sheet = ExcelWorkbook.Sheets[sheetName];
            for (int i = 0, maxCount = 5; i < maxCount; i++)
            {
                try
                {
                    sheet.Unprotect("300328");
                    if (drawTable)
                    {
                        Thread.Sleep(1000);
                        var startCell = String.Format("{0}{1}", colStart, rowStart);
                        var endCell = String.Format("{0}{1}", colEnd, rowEnd);
                        sheet.Range[startCell, endCell].Borders.LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;

                    }
                    sheet.Columns[colStart + ":" + colEnd].ColumnWidth = (float)cellWidth;
                    Microsoft.Office.Interop.Excel.Range cellrange = sheet.Range[sheet.Cells[rowStart, colStart], sheet.Cells[rowEnd, colEnd]];
                    cellrange.Copy(Type.Missing);
                    range.Select();
                    range.Paste();
                    break;
                }
                catch (Exception ex)
                {
                    if (i == maxCount - 1)
                    {
                        LogError("-----" + ex.ToString());
                        throw new InvalidOperationException("CopyExcelTable Operation Error.\nCopyExcelTable(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth, bool drawTable)");
                    }
                    else
                    {
                        LogWarnig(ex.ToString());
                    }
                    Thread.Sleep(i * 500);
                    continue;
                }
            }

        }

        #endregion
    }
}
