/*
 * Copies a block of cells from a named sheet of the open Excel workbook into a Word range through
 * the clipboard. Before copying, it can draw borders around the block, and it also sets the
 * block's column widths and hides a span of rows. The whole sequence runs up to three times,
 * pausing a second before each retry, and a later attempt redoes every step from unprotecting
 * onward.
 */
using System;
using System.Threading;
using Word = Microsoft.Office.Interop.Word;
using Excel = Microsoft.Office.Interop.Excel;

namespace RadioReportMaker
{
    internal partial class FCC_LE_V42 : ReportBase
    {
        //=========================================================================
        // ++ Helper ++
        //=========================================================================
        #region Helper
        private void CopyOCBTable(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, int hideStart, int hideEnd, double cellWidth, bool drawTable)
        {

            Excel._Worksheet excelWorksheet;
            // The sheet lookup sits outside the retry blocks, so an unknown sheetName throws
            // straight to the caller with no retry and no log entry.
            excelWorksheet = ExcelWorkbook.Sheets[sheetName];
            try
            {
                // Unprotecting comes first because the border, width and hiding steps below all
                // edit the sheet.
                excelWorksheet.Unprotect("<sheet-password>");
                if (drawTable)
                {
                    // When borders are wanted, each attempt waits an extra second before drawing
                    // them.
                    Thread.Sleep(1000);
                    // Builds A1 addresses by joining letter and number, e.g. colStart "B" and
                    // rowStart 5 give "B5", and with colEnd "F" and rowEnd 12 the border covers
                    // B5:F12.
                    string cellStart = String.Format("{0}{1}", colStart, rowStart);
                    string cellEnd = String.Format("{0}{1}", colEnd, rowEnd);
                    excelWorksheet.Range[cellStart, cellEnd].Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                }
                // Gives every column from colStart to colEnd, e.g. "B:F", the width cellWidth.
                excelWorksheet.Columns[colStart + ":" + colEnd].ColumnWidth = (float)cellWidth;
                // Hides rows hideStart through hideEnd, e.g. 8 and 9 become "8:9", before the
                // block is copied.
                excelWorksheet.Rows[hideStart + ":" + hideEnd].EntireRow.Hidden = true;

                // Cells takes the column letters as its second index, so the same letter strings
                // address both corners of the copied block.
                dynamic excelRange = excelWorksheet.Range[excelWorksheet.Cells[rowStart, colStart], excelWorksheet.Cells[rowEnd, colEnd]];
                // Copy puts the block on the system clipboard, which the Paste below reads back,
                // so the clipboard must stay untouched between these calls.
                excelRange.Copy();
                range.Select();
                range.Paste();
            }
            catch (Exception)
            {
                // Try again after 1s delay.
                try
                {
                    // This retry runs every step again, so the unprotect, borders, widths and
                    // hidden rows are reapplied with the same values.
                    Thread.Sleep(1000);
                    excelWorksheet.Unprotect("<sheet-password>");
                    if (drawTable)
                    {
                        Thread.Sleep(1000);
                        string cellStart = String.Format("{0}{1}", colStart, rowStart);
                        string cellEnd = String.Format("{0}{1}", colEnd, rowEnd);
                        excelWorksheet.Range[cellStart, cellEnd].Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                    }
                    excelWorksheet.Columns[colStart + ":" + colEnd].ColumnWidth = (float)cellWidth;
                    excelWorksheet.Rows[hideStart + ":" + hideEnd].EntireRow.Hidden = true;

                    dynamic excelRange = excelWorksheet.Range[excelWorksheet.Cells[rowStart, colStart], excelWorksheet.Cells[rowEnd, colEnd]];
                    excelRange.Copy();
                    range.Select();
                    range.Paste();
                }
                catch (Exception)
                {
                    // Try once more after 1s delay.
                    try
                    {
                        Thread.Sleep(1000);
                        excelWorksheet.Unprotect("<sheet-password>");
                        if (drawTable)
                        {
                            Thread.Sleep(1000);
                            string cellStart = String.Format("{0}{1}", colStart, rowStart);
                            string cellEnd = String.Format("{0}{1}", colEnd, rowEnd);
                            excelWorksheet.Range[cellStart, cellEnd].Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                        }
                        excelWorksheet.Columns[colStart + ":" + colEnd].ColumnWidth = (float)cellWidth;
                        excelWorksheet.Rows[hideStart + ":" + hideEnd].EntireRow.Hidden = true;

                        dynamic excelRange = excelWorksheet.Range[excelWorksheet.Cells[rowStart, colStart], excelWorksheet.Cells[rowEnd, colEnd]];
                        excelRange.Copy();
                        range.Select();
                        range.Paste();
                    }
                    catch (Exception ex3)
                    {
                        // After the third failure nothing is pasted; the error is logged and
                        // thrown to the caller.
                        LogError("-----" + ex3.ToString());
                        throw;
                    }
                }
            }
        }
        #endregion
        //=========================================================================

    }
}
