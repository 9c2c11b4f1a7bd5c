/*
 * Formats a block of cells on one sheet of the shared Excel workbook as a report table and pastes
 * it into a Word range. The single method unprotects the sheet, draws header, separator and
 * closing borders, sets column widths, font size and row height, and hides a row span. It then
 * copies the block to the clipboard and pastes it at the Word range. The worksheet is looked up
 * once and reused by all three attempts, and each attempt repeats every step from the start.
 */
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Interop.Excel;
using RadioReport;
using System;
using System.Drawing;
using System.Windows;
using System.Threading;

namespace RadioReportMaker
{
    partial class FCC_WLAN2G_SISO : ReportBase
    {


        /// <summary>
        /// Formats rows rowStart..rowEnd, columns colStart..colEnd of the named sheet, hides rows
        /// hideStart..hideEnd, then pastes the block into the Word range. Up to three attempts are
        /// made; only the last failure is logged and rethrown, and earlier exceptions are
        /// discarded.
        /// </summary>
        private void CopyPowerTable(Microsoft.Office.Interop.Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, int hideStart, int hideEnd, double cellWidth, bool drawTable)
        {
            // The sheet lookup sits outside the try, so a failing sheet name is not retried, and
            // its exception reaches the caller without being logged.
            _Worksheet worksheet = ExcelWorkbook.Sheets[sheetName];

            try
            {
                // The sheet is unprotected with a fixed password before any formatting, since
                // Excel refuses format changes on a protected sheet; the method never protects it
                // again.
                worksheet.Unprotect("300328");
                if(drawTable)
                {
                    // The pause runs only when drawTable is true, so a drawn table costs at least
                    // one extra second per attempt.
                    System.Threading.Thread.Sleep(1000);
                    // With no Borders index, the line style covers every edge of every cell in the
                    // block, inside lines included, so the whole block becomes a grid; e.g.
                    // colStart "B", rowStart 5, colEnd "Y", rowEnd 20 build the addresses "B5" and
                    // "Y20".
                    worksheet.Range[String.Format("{0}{1}", colStart, rowStart), String.Format("{0}{1}", colEnd, rowEnd)].Borders.LineStyle = XlLineStyle.xlContinuous;
                }
                // Rows rowStart through rowStart + 2 form a three-row header and get thin
                // continuous borders on all cells whatever drawTable is; with rowStart 5 that is
                // rows 5 to 7.
                worksheet.Range[String.Format("{0}{1}", colStart, rowStart), String.Format("{0}{1}", colEnd, rowStart + 2)].Borders.Weight = XlBorderWeight.xlThin;
                worksheet.Range[String.Format("{0}{1}", colStart, rowStart), String.Format("{0}{1}", colEnd, rowStart + 2)].Borders.LineStyle = XlLineStyle.xlContinuous;
                // Only the top edge of the first body row (rowStart + 3, row 8 in the example) is
                // drawn, giving a line under the header.
                worksheet.Range[String.Format("{0}{1}", colStart, rowStart + 3), String.Format("{0}{1}", colEnd, rowStart + 3)].Borders[XlBordersIndex.xlEdgeTop].Weight = XlBorderWeight.xlThin;
                worksheet.Range[String.Format("{0}{1}", colStart, rowStart + 3), String.Format("{0}{1}", colEnd, rowStart + 3)].Borders[XlBordersIndex.xlEdgeTop].LineStyle = XlLineStyle.xlContinuous;
                // The bottom edge of rowEnd closes the table; when drawTable is false, no other
                // borders are added to the body rows.
                worksheet.Range[String.Format("{0}{1}", colStart, rowEnd), String.Format("{0}{1}", colEnd, rowEnd)].Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlThin;
                worksheet.Range[String.Format("{0}{1}", colStart, rowEnd), String.Format("{0}{1}", colEnd, rowEnd)].Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlContinuous;
                // The width for the whole span is set first and the fixed columns below are
                // adjusted afterwards, so moving these lines would let this call overwrite them
                // wherever they fall inside the span.
                worksheet.Columns[String.Concat(colStart, ":", colEnd), System.Reflection.Missing.Value].ColumnWidth = (float)cellWidth;
                // Columns G, J, M and Q are named by letter, independent of colStart and colEnd,
                // and get cellWidth minus 2; with cellWidth 8 they become 6. A cellWidth below 2
                // would give a negative width and make the attempt fail.
                worksheet.Columns["G:G", System.Reflection.Missing.Value].ColumnWidth = (float)cellWidth - 2;
                worksheet.Columns["J:J", System.Reflection.Missing.Value].ColumnWidth = (float)cellWidth - 2;
                worksheet.Columns["M:M", System.Reflection.Missing.Value].ColumnWidth = (float)cellWidth - 2;
                worksheet.Columns["Q:Q", System.Reflection.Missing.Value].ColumnWidth = (float)cellWidth - 2;
                // Columns K, N, R and Y get cellWidth plus 2, so with cellWidth 8 they become 10;
                // like the narrower ones, they are set even when they lie outside the colStart to
                // colEnd span.
                worksheet.Columns["K:K", System.Reflection.Missing.Value].ColumnWidth = (float)cellWidth + 2;
                worksheet.Columns["N:N", System.Reflection.Missing.Value].ColumnWidth = (float)cellWidth + 2;
                worksheet.Columns["R:R", System.Reflection.Missing.Value].ColumnWidth = (float)cellWidth + 2;
                worksheet.Columns["Y:Y", System.Reflection.Missing.Value].ColumnWidth = (float)cellWidth + 2;
                // Bold is cleared only from rowStart + 3 onward, so the three header rows keep
                // whatever bold setting the sheet already has. These row settings use EntireRow
                // and so reach every column of those rows, not just the table span.
                worksheet.Rows[String.Concat(rowStart + 3, ":", rowEnd), System.Reflection.Missing.Value].EntireRow.Font.Bold = 0;
                // Font size 10 and row height 16 points apply to header and body rows alike.
                worksheet.Rows[String.Concat(rowStart, ":", rowEnd), System.Reflection.Missing.Value].EntireRow.Font.Size = 10;
                worksheet.Rows[String.Concat(rowStart, ":", rowEnd), System.Reflection.Missing.Value].EntireRow.RowHeight = 16;
                // The hidden span comes from hideStart and hideEnd and may lie inside or outside
                // the table rows; hiding happens before the copy, so the copied block already
                // reflects it.
                worksheet.Rows[String.Concat(hideStart, ":", hideEnd), System.Reflection.Missing.Value].EntireRow.Hidden = true;
                // Cells accepts the column letter as its second index, so this resolves to the
                // same block as the border ranges, from colStart rowStart to colEnd rowEnd.
                Microsoft.Office.Interop.Excel.Range tableRange = worksheet.Range[worksheet.Cells[rowStart, colStart], worksheet.Cells[rowEnd, colEnd]];
                // Copy with no destination puts the block on the clipboard, which the Word paste
                // below reads; anything else writing to the clipboard between these calls would
                // change what is pasted.
                tableRange.Copy(System.Reflection.Missing.Value);
                // The target Word range is selected and then receives the clipboard contents at
                // that range.
                range.Select();
                range.Paste();
            }
            catch (Exception)
            {
                // The first retry waits one second before repeating the steps.
                try
                {
                    // Setting the same property values again is harmless for cells the failed
                    // attempt already formatted, so the retry starts over from the unprotect step
                    // rather than from where the failure happened.
                    System.Threading.Thread.Sleep(1000);
                    worksheet.Unprotect("300328");
                    if (drawTable)
                    {
                        System.Threading.Thread.Sleep(1000);
                        worksheet.Range[String.Format("{0}{1}", colStart, rowStart), String.Format("{0}{1}", colEnd, rowEnd)].Borders.LineStyle = XlLineStyle.xlContinuous;
                    }
                    worksheet.Range[String.Format("{0}{1}", colStart, rowStart), String.Format("{0}{1}", colEnd, rowStart + 2)].Borders.Weight = XlBorderWeight.xlThin;
                    worksheet.Range[String.Format("{0}{1}", colStart, rowStart), String.Format("{0}{1}", colEnd, rowStart + 2)].Borders.LineStyle = XlLineStyle.xlContinuous;
                    worksheet.Range[String.Format("{0}{1}", colStart, rowStart + 3), String.Format("{0}{1}", colEnd, rowStart + 3)].Borders[XlBordersIndex.xlEdgeTop].Weight = XlBorderWeight.xlThin;
                    worksheet.Range[String.Format("{0}{1}", colStart, rowStart + 3), String.Format("{0}{1}", colEnd, rowStart + 3)].Borders[XlBordersIndex.xlEdgeTop].LineStyle = XlLineStyle.xlContinuous;
                    worksheet.Range[String.Format("{0}{1}", colStart, rowEnd), String.Format("{0}{1}", colEnd, rowEnd)].Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlThin;
                    worksheet.Range[String.Format("{0}{1}", colStart, rowEnd), String.Format("{0}{1}", colEnd, rowEnd)].Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlContinuous;
                    worksheet.Columns[String.Concat(colStart, ":", colEnd), System.Reflection.Missing.Value].ColumnWidth = (float)cellWidth;
                    worksheet.Columns["G:G", System.Reflection.Missing.Value].ColumnWidth = (float)cellWidth - 2;
                    worksheet.Columns["J:J", System.Reflection.Missing.Value].ColumnWidth = (float)cellWidth - 2;
                    worksheet.Columns["M:M", System.Reflection.Missing.Value].ColumnWidth = (float)cellWidth - 2;
                    worksheet.Columns["Q:Q", System.Reflection.Missing.Value].ColumnWidth = (float)cellWidth - 2;
                    worksheet.Columns["K:K", System.Reflection.Missing.Value].ColumnWidth = (float)cellWidth + 2;
                    worksheet.Columns["N:N", System.Reflection.Missing.Value].ColumnWidth = (float)cellWidth + 2;
                    worksheet.Columns["R:R", System.Reflection.Missing.Value].ColumnWidth = (float)cellWidth + 2;
                    worksheet.Columns["Y:Y", System.Reflection.Missing.Value].ColumnWidth = (float)cellWidth + 2;
                    worksheet.Rows[String.Concat(rowStart + 3, ":", rowEnd), System.Reflection.Missing.Value].EntireRow.Font.Bold = 0;
                    worksheet.Rows[String.Concat(rowStart, ":", rowEnd), System.Reflection.Missing.Value].EntireRow.Font.Size = 10;
                    worksheet.Rows[String.Concat(rowStart, ":", rowEnd), System.Reflection.Missing.Value].EntireRow.Font.Size = 10;
                    worksheet.Rows[String.Concat(rowStart, ":", rowEnd), System.Reflection.Missing.Value].EntireRow.RowHeight = 16;
                    worksheet.Rows[String.Concat(hideStart, ":", hideEnd), System.Reflection.Missing.Value].EntireRow.Hidden = true;
                    Microsoft.Office.Interop.Excel.Range tableRange = worksheet.Range[worksheet.Cells[rowStart, colStart], worksheet.Cells[rowEnd, colEnd]];
                    tableRange.Copy(System.Reflection.Missing.Value);
                    range.Select();
                    range.Paste();
                }
                catch (Exception)
                {
                    // The second retry repeats the same steps once more.
                    try
                    {
                        // Counting this pause, the method has slept two seconds by now, or four
                        // when drawTable is true, because each earlier attempt also paused before
                        // drawing the grid.
                        System.Threading.Thread.Sleep(1000);
                        worksheet.Unprotect("300328");
                        if (drawTable)
                        {
                            System.Threading.Thread.Sleep(1000);
                            worksheet.Range[String.Format("{0}{1}", colStart, rowStart), String.Format("{0}{1}", colEnd, rowEnd)].Borders.LineStyle = XlLineStyle.xlContinuous;
                        }
                        worksheet.Range[String.Format("{0}{1}", colStart, rowStart), String.Format("{0}{1}", colEnd, rowStart + 2)].Borders.Weight = XlBorderWeight.xlThin;
                        worksheet.Range[String.Format("{0}{1}", colStart, rowStart), String.Format("{0}{1}", colEnd, rowStart + 2)].Borders.LineStyle = XlLineStyle.xlContinuous;
                        worksheet.Range[String.Format("{0}{1}", colStart, rowStart + 3), String.Format("{0}{1}", colEnd, rowStart + 3)].Borders[XlBordersIndex.xlEdgeTop].Weight = XlBorderWeight.xlThin;
                        worksheet.Range[String.Format("{0}{1}", colStart, rowStart + 3), String.Format("{0}{1}", colEnd, rowStart + 3)].Borders[XlBordersIndex.xlEdgeTop].LineStyle = XlLineStyle.xlContinuous;
                        worksheet.Range[String.Format("{0}{1}", colStart, rowEnd), String.Format("{0}{1}", colEnd, rowEnd)].Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlThin;
                        worksheet.Range[String.Format("{0}{1}", colStart, rowEnd), String.Format("{0}{1}", colEnd, rowEnd)].Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlContinuous;
                        worksheet.Columns[String.Concat(colStart, ":", colEnd), System.Reflection.Missing.Value].ColumnWidth = (float)cellWidth;
                        worksheet.Columns["G:G", System.Reflection.Missing.Value].ColumnWidth = (float)cellWidth - 2;
                        worksheet.Columns["J:J", System.Reflection.Missing.Value].ColumnWidth = (float)cellWidth - 2;
                        worksheet.Columns["M:M", System.Reflection.Missing.Value].ColumnWidth = (float)cellWidth - 2;
                        worksheet.Columns["Q:Q", System.Reflection.Missing.Value].ColumnWidth = (float)cellWidth - 2;
                        worksheet.Columns["K:K", System.Reflection.Missing.Value].ColumnWidth = (float)cellWidth + 2;
                        worksheet.Columns["N:N", System.Reflection.Missing.Value].ColumnWidth = (float)cellWidth + 2;
                        worksheet.Columns["R:R", System.Reflection.Missing.Value].ColumnWidth = (float)cellWidth + 2;
                        worksheet.Columns["Y:Y", System.Reflection.Missing.Value].ColumnWidth = (float)cellWidth + 2;
                        worksheet.Rows[String.Concat(rowStart + 3, ":", rowEnd), System.Reflection.Missing.Value].EntireRow.Font.Bold = 0;
                        worksheet.Rows[String.Concat(rowStart, ":", rowEnd), System.Reflection.Missing.Value].EntireRow.Font.Size = 10;
                        worksheet.Rows[String.Concat(rowStart, ":", rowEnd), System.Reflection.Missing.Value].EntireRow.Font.Size = 10;
                        worksheet.Rows[String.Concat(rowStart, ":", rowEnd), System.Reflection.Missing.Value].EntireRow.RowHeight = 16;
                        worksheet.Rows[String.Concat(hideStart, ":", hideEnd), System.Reflection.Missing.Value].EntireRow.Hidden = true;
                        Microsoft.Office.Interop.Excel.Range tableRange = worksheet.Range[worksheet.Cells[rowStart, colStart], worksheet.Cells[rowEnd, colEnd]];
                        tableRange.Copy(System.Reflection.Missing.Value);
                        range.Select();
                        range.Paste();
                    }
                    catch (Exception ex3)
                    {
                        // Only the last exception is logged, and it is thrown to the caller.
                        LogError("-----" + ex3.ToString());
                        // The bare throw keeps ex3's original stack trace, so the caller sees
                        // where the third attempt failed rather than this catch block.
                        throw;
                    }
                }
            }
        }

    }
}
