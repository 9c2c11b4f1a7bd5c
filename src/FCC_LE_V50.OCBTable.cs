/*
 * Copies a block of an Excel worksheet into a Word document. The one method prepares the sheet: it
 * unprotects it, may draw continuous borders, sets column widths and hides a span of rows. It then
 * copies the block to the clipboard and pastes it at the given Word range. On failure the whole
 * sequence runs again from the start after a one-second pause, for at most three passes.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading;
using Microsoft.Office.Interop.Excel;
using WordTable = Microsoft.Office.Interop.Word.Table;
using WordRange = Microsoft.Office.Interop.Word.Range;

namespace RadioReportMaker
{
    /// <summary>
    /// 出力帳票_平成23年総務省制式帳票V50
    /// </summary>
    partial class FCC_LE_V50 : ReportBase
    {
        /// <summary>
        /// Formats a block of a protected sheet and pastes it into the Word range, trying up to
        /// three times before the last error is logged and rethrown.
        /// </summary>
        void CopyOCBTable(WordRange range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, int hideStart, int hideEnd, double cellWidth, bool drawTable)
        {
            // The sheet is looked up by name once, before the try, so every pass works on the same
            // worksheet object.
            Worksheet worksheet = this.ExcelWorkbook.Sheets[sheetName];
            try
            {
                // Unprotecting comes first on each pass because the border, width and row-hiding
                // steps that follow all change the sheet.
                worksheet.Unprotect("300328");
                // When drawTable is false, the block's existing borders are copied unchanged.
                if (drawTable)
                {
                    // 枠の書式が崩れることがあるので、Excelで描く
                    Thread.Sleep(1000);
                    // Addresses are column letters followed by the row number. For example,
                    // colStart "B" with rowStart 3 gives "B3", and colEnd "F" with rowEnd 20 gives
                    // "F20".
                    string startCell = string.Format("{0}{1}", colStart, rowStart);
                    string endCell = string.Format("{0}{1}", colEnd, rowEnd);
                    // Setting LineStyle on the Borders collection lines every edge in the block,
                    // inside and outside, before the copy, so the lines travel with the copied
                    // cells.
                    worksheet.get_Range(startCell, endCell).Borders.LineStyle = XlLineStyle.xlContinuous;
                }
                // 列幅
                worksheet.Columns[string.Concat(colStart, ":", colEnd)].ColumnWidth = (float)cellWidth;
                // 行非表示
                worksheet.Rows[string.Concat(hideStart, ":", hideEnd)].EntireRow.Hidden = true;
                // ↑ここ重要です
                Range copyRange = worksheet.Range[worksheet.Cells[rowStart, colStart], worksheet.Cells[rowEnd, colEnd]];
                // Copy puts the block on the shared clipboard, and Paste below inserts whatever
                // the clipboard holds at that moment. The Copy, Select and Paste steps therefore
                // must stay together and in this order.
                copyRange.Copy();
                range.Select();
                range.Paste(); // 実行
            }
            catch (Exception)
            {
                // The second pass repeats every step from unprotecting onward. Settings the failed
                // pass already applied are simply set again to the same values.
                try
                {
                    // もう一回チャレンジ
                    Thread.Sleep(1000);
                    worksheet.Unprotect("300328");
                    if (drawTable)
                    {
                        // 枠の書式が崩れることがあるので、Excelで描く
                        Thread.Sleep(1000);
                        string startCell = string.Format("{0}{1}", colStart, rowStart);
                        string endCell = string.Format("{0}{1}", colEnd, rowEnd);
                        worksheet.get_Range(startCell, endCell).Borders.LineStyle = XlLineStyle.xlContinuous;
                    }
                    // 列幅
                    worksheet.Columns[string.Concat(colStart, ":", colEnd)].ColumnWidth = (float)cellWidth;
                    // 行非表示
                    worksheet.Rows[string.Concat(hideStart, ":", hideEnd)].EntireRow.Hidden = true;
                    // ↑ここ重要です
                    Range copyRange = worksheet.Range[worksheet.Cells[rowStart, colStart], worksheet.Cells[rowEnd, colEnd]];
                    copyRange.Copy();
                    range.Select();
                    range.Paste(); // 実行
                }
                catch (Exception)
                {
                    // This is the last attempt; after it the error is logged and rethrown.
                    try
                    {
                        // さらにもう一回チャレンジ
                        Thread.Sleep(1000);
                        worksheet.Unprotect("300328");
                        if (drawTable)
                        {
                            // 枠の書式が崩れることがあるので、Excelで描く
                            Thread.Sleep(1000);
                            string startCell = string.Format("{0}{1}", colStart, rowStart);
                            string endCell = string.Format("{0}{1}", colEnd, rowEnd);
                            worksheet.get_Range(startCell, endCell).Borders.LineStyle = XlLineStyle.xlContinuous;
                        }
                        // 列幅
                        worksheet.Columns[string.Concat(colStart, ":", colEnd)].ColumnWidth = (float)cellWidth;
                        // 行非表示
                        worksheet.Rows[string.Concat(hideStart, ":", hideEnd)].EntireRow.Hidden = true;
                        Range copyRange = worksheet.Range[worksheet.Cells[rowStart, colStart], worksheet.Cells[rowEnd, colEnd]];
                        copyRange.Copy();
                        range.Select();
                        range.Paste(); // 実行
                    }
                    catch (Exception ex)
                    {
                        // The table is left unpasted and the error goes to the caller.
                        this.LogError("-----" + ex.ToString());
                        // The bare throw keeps the third failure's original stack trace. Failures
                        // from the first two passes are caught and never logged.
                        throw;
                    }
                }
            }
        }
    }
}
