/*
 * Formats a rectangular block of an Excel worksheet as a table, then copies it through the
 * clipboard and pastes it at a given Word range. The sheet is looked up by name in ExcelWorkbook,
 * which the rest of the partial class holds. The formatting adds borders, sets column widths, font
 * size, bold and row height, and hides a span of rows. The clipboard links the Copy to the Paste,
 * so the two run back to back at the end of each attempt. Repeating the formatting on a later
 * attempt writes the same values again.
 */
using System;
using System.Linq;
using System.Windows;
using System.Threading;
using System.Drawing;

using Word = Microsoft.Office.Interop.Word;


using Excel = Microsoft.Office.Interop.Excel;




namespace RadioReportMaker
{
    partial class FCC_LE_V40 : ReportBase
    {
        /// <summary>
        /// Rows are 1-based sheet row numbers and columns are letters. For example, colStart "B",
        /// colEnd "X", rowStart 5 and rowEnd 20 give the block B5:X20, with header rows 5 to 7 and
        /// the unit line on row 8. cellWidth is the base column width. hideStart..hideEnd is hidden
        /// on the sheet before the copy. drawTable adds a full grid.
        /// </summary>
        private void CopyPowerTable(Word.Range range, 
            string sheetName, int rowStart, int rowEnd,
            string colStart, string colEnd,
            int hideStart, int hideEnd, 
            double cellWidth, bool drawTable)
        {
            // This lookup sits outside every try, so a failure here goes straight to the caller,
            // with no retry and no log entry.
            Excel._Worksheet sheet = ExcelWorkbook.Sheets[sheetName];

            // The whole format-copy-paste sequence runs up to three times: once here and twice in
            // the nested catch blocks. Only the third failure is logged, and then thrown to the
            // caller.
            try
            {
                // 解除保护
                sheet.Unprotect("300328");

                // With drawTable set, every cell edge in the block gets a continuous line. Without
                // it, only the header band, the unit line and the bottom rule below are drawn.
                if (drawTable)
                {
                    // Blocks the calling thread for one second before the grid is drawn.
                    System.Threading.Thread.Sleep(1000);
                    // Addresses are built by joining letters and number, so colStart "B" and
                    // rowStart 5 give "B5". The column arguments must therefore be letters, not
                    // indexes.
                    string startCell = string.Format("{0}{1}", colStart, rowStart);
                    string endCell = string.Format("{0}{1}", colEnd, rowEnd);
                    sheet.get_Range(startCell, endCell).Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                }

                // draw title
                string headStart = string.Format("{0}{1}", colStart, rowStart);
                // The header band is the first three rows, rowStart to rowStart+2. Setting the
                // whole Borders collection lines both its outer edges and the lines between its
                // cells.
                string headEnd = string.Format("{0}{1}", colEnd, rowStart + 2);
                sheet.get_Range(headStart, headEnd).Borders.Weight =
                    Excel.XlBorderWeight.xlThin;
                sheet.get_Range(headStart, headEnd).Borders.LineStyle =
                    Excel.XlLineStyle.xlContinuous;

                // draw unit
                headStart = string.Format("{0}{1}", colStart, rowStart + 3);
                headEnd = string.Format("{0}{1}", colEnd, rowStart + 3);
                // Only the top edge of row rowStart+3 is drawn. This puts a single line between
                // the header band and the unit row, without boxing each cell.
                sheet.get_Range(headStart, headEnd).Borders[Excel.XlBordersIndex.xlEdgeTop].Weight =
                    Excel.XlBorderWeight.xlThin;
                sheet.get_Range(headStart, headEnd).Borders[Excel.XlBordersIndex.xlEdgeTop].LineStyle =
                    Excel.XlLineStyle.xlContinuous;

                // draw bottom
                headStart = string.Format("{0}{1}", colStart, rowEnd);
                headEnd = string.Format("{0}{1}", colEnd, rowEnd);
                // The bottom edge of rowEnd closes the table. The sides between the unit row and
                // the bottom have no lines unless drawTable drew the grid.
                sheet.get_Range(headStart, headEnd).Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight =
                    Excel.XlBorderWeight.xlThin;
                sheet.get_Range(headStart, headEnd).Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle =
                    Excel.XlLineStyle.xlContinuous;

                // 1.1 修改列宽
                sheet.Columns[string.Concat(colStart, ":", colEnd), Type.Missing].ColumnWidth = (float)cellWidth;
                // These eight columns are fixed letters, not offsets from colStart. They are
                // adjusted after the block-wide width, so they override it. With cellWidth 8, G,
                // J, M and Q become 6 and K, N, R and Y become 10. Any of them outside
                // colStart..colEnd still changes on the sheet.
                sheet.Columns["G:G", Type.Missing].ColumnWidth = (float)cellWidth - 2;
                sheet.Columns["J:J", Type.Missing].ColumnWidth = (float)cellWidth - 2;
                sheet.Columns["M:M", Type.Missing].ColumnWidth = (float)cellWidth - 2;
                sheet.Columns["Q:Q", Type.Missing].ColumnWidth = (float)cellWidth - 2;
                sheet.Columns["K:K", Type.Missing].ColumnWidth = (float)cellWidth + 2;
                sheet.Columns["N:N", Type.Missing].ColumnWidth = (float)cellWidth + 2;
                sheet.Columns["R:R", Type.Missing].ColumnWidth = (float)cellWidth + 2;
                sheet.Columns["Y:Y", Type.Missing].ColumnWidth = (float)cellWidth + 2;


                // 标题以下，不加粗
                sheet.Rows[string.Concat(rowStart + 3 , ":", rowEnd), Type.Missing].EntireRow.Font.Bold = 0;

                // 图表区域
                sheet.Rows[string.Concat(rowStart, ":", rowEnd), Type.Missing].EntireRow.Font.Size = 10;
                // Font size 10 and height 16 apply to every row of the block, header included.
                // Bold was cleared only from rowStart+3 down, so the three header rows keep their
                // existing weight.
                sheet.Rows[string.Concat(rowStart, ":", rowEnd), Type.Missing].EntireRow.RowHeight = 16;

                // EntireRow hides these rows across the whole sheet, not just within
                // colStart..colEnd.
                sheet.Rows[string.Concat(hideStart, ":", hideEnd), Type.Missing].EntireRow.Hidden = true;

                // 拷贝区域
                Excel.Range all = sheet.get_Range(sheet.Cells[rowStart, colStart], sheet.Cells[rowEnd, colEnd]);
                // Passing Missing as the destination puts the range on the clipboard instead of
                // copying it to another range. Anything else that writes the clipboard before the
                // Paste below would change what gets pasted.
                all.Copy(System.Reflection.Missing.Value);

                // 粘贴
                range.Select();
                // The Word range is selected first, then the clipboard contents are pasted into
                // it. Paste is called on the range object itself.
                range.Paste();
            }
            catch (Exception)
            {
                // Second attempt: the same unprotect, border, width, font, hide, copy and paste
                // sequence, started after a one-second pause. The first exception is discarded
                // without being logged.
                try
                {
                    // The pause runs before any step is retried, so a retry always starts at least
                    // a second after the failure.
                    System.Threading.Thread.Sleep(1000);
                    // 解除保护
                    sheet.Unprotect("300328");

                    // The grid is drawn only under the same flag as on the first attempt. If
                    // drawTable was false, no grid appears on any attempt.
                    if (drawTable)
                    {
                        System.Threading.Thread.Sleep(1000);
                        string startCell = string.Format("{0}{1}", colStart, rowStart);
                        string endCell = string.Format("{0}{1}", colEnd, rowEnd);
                        sheet.get_Range(startCell, endCell).Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                    }

                    // draw title
                    string headStart = string.Format("{0}{1}", colStart, rowStart);
                    string headEnd = string.Format("{0}{1}", colEnd, rowStart + 2);
                    sheet.get_Range(headStart, headEnd).Borders.Weight =
                        Excel.XlBorderWeight.xlThin;
                    sheet.get_Range(headStart, headEnd).Borders.LineStyle =
                        Excel.XlLineStyle.xlContinuous;

                    // draw unit
                    headStart = string.Format("{0}{1}", colStart, rowStart + 3);
                    headEnd = string.Format("{0}{1}", colEnd, rowStart + 3);
                    sheet.get_Range(headStart, headEnd).Borders[Excel.XlBordersIndex.xlEdgeTop].Weight =
                        Excel.XlBorderWeight.xlThin;
                    sheet.get_Range(headStart, headEnd).Borders[Excel.XlBordersIndex.xlEdgeTop].LineStyle =
                        Excel.XlLineStyle.xlContinuous;

                    // draw bottom
                    headStart = string.Format("{0}{1}", colStart, rowEnd);
                    headEnd = string.Format("{0}{1}", colEnd, rowEnd);
                    sheet.get_Range(headStart, headEnd).Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight =
                        Excel.XlBorderWeight.xlThin;
                    sheet.get_Range(headStart, headEnd).Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle =
                        Excel.XlLineStyle.xlContinuous;


                    // 1.1 修改列宽
                    sheet.Columns[string.Concat(colStart, ":", colEnd), Type.Missing].ColumnWidth = (float)cellWidth;
                    sheet.Columns["G:G", Type.Missing].ColumnWidth = (float)cellWidth - 2;
                    sheet.Columns["J:J", Type.Missing].ColumnWidth = (float)cellWidth - 2;
                    sheet.Columns["M:M", Type.Missing].ColumnWidth = (float)cellWidth - 2;
                    sheet.Columns["Q:Q", Type.Missing].ColumnWidth = (float)cellWidth - 2;
                    sheet.Columns["K:K", Type.Missing].ColumnWidth = (float)cellWidth + 2;
                    sheet.Columns["N:N", Type.Missing].ColumnWidth = (float)cellWidth + 2;
                    sheet.Columns["R:R", Type.Missing].ColumnWidth = (float)cellWidth + 2;
                    sheet.Columns["Y:Y", Type.Missing].ColumnWidth = (float)cellWidth + 2;


                    // 标题以下，不加粗
                    sheet.Rows[string.Concat(rowStart + 3, ":", rowEnd), Type.Missing].EntireRow.Font.Bold = 0;
                    // Size 10 is also set here, before the chart-area comment. The next step
                    // writes the same value, so the row font ends at 10 either way.
                    sheet.Rows[string.Concat(rowStart, ":", rowEnd), Type.Missing].EntireRow.Font.Size = 10;

                    // 图表区域
                    sheet.Rows[string.Concat(rowStart, ":", rowEnd), Type.Missing].EntireRow.Font.Size = 10;
                    sheet.Rows[string.Concat(rowStart, ":", rowEnd), Type.Missing].EntireRow.RowHeight = 16;

                    // Hiding rows that are already hidden changes nothing, so repeating this step
                    // is harmless.
                    sheet.Rows[string.Concat(hideStart, ":", hideEnd), Type.Missing].EntireRow.Hidden = true;

                    // 拷贝区域
                    Excel.Range all = sheet.get_Range(sheet.Cells[rowStart, colStart], sheet.Cells[rowEnd, colEnd]);
                    all.Copy(System.Reflection.Missing.Value);

                    // 粘贴
                    range.Select();
                    // If the first attempt failed after its Paste, this runs again and pastes a
                    // second time at the same range.
                    range.Paste();
                }
                catch (Exception)
                {
                    // Third and last attempt, with the same steps as the first two. Only an
                    // exception thrown here reaches the log and the caller.
                    try
                    {
                        // This one-second wait, plus the one inside the drawTable branch, means a
                        // call that reaches this point has already slept at least two seconds.
                        System.Threading.Thread.Sleep(1000);
                        // 解除保护
                        sheet.Unprotect("300328");

                        if (drawTable)
                        {
                            System.Threading.Thread.Sleep(1000);
                            string startCell = string.Format("{0}{1}", colStart, rowStart);
                            string endCell = string.Format("{0}{1}", colEnd, rowEnd);
                            sheet.get_Range(startCell, endCell).Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                        }

                        // draw title
                        string headStart = string.Format("{0}{1}", colStart, rowStart);
                        string headEnd = string.Format("{0}{1}", colEnd, rowStart + 2);
                        sheet.get_Range(headStart, headEnd).Borders.Weight =
                            Excel.XlBorderWeight.xlThin;
                        sheet.get_Range(headStart, headEnd).Borders.LineStyle =
                            Excel.XlLineStyle.xlContinuous;

                        // draw unit
                        headStart = string.Format("{0}{1}", colStart, rowStart + 3);
                        headEnd = string.Format("{0}{1}", colEnd, rowStart + 3);
                        sheet.get_Range(headStart, headEnd).Borders[Excel.XlBordersIndex.xlEdgeTop].Weight =
                            Excel.XlBorderWeight.xlThin;
                        sheet.get_Range(headStart, headEnd).Borders[Excel.XlBordersIndex.xlEdgeTop].LineStyle =
                            Excel.XlLineStyle.xlContinuous;

                        // draw bottom
                        headStart = string.Format("{0}{1}", colStart, rowEnd);
                        headEnd = string.Format("{0}{1}", colEnd, rowEnd);
                        sheet.get_Range(headStart, headEnd).Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight =
                            Excel.XlBorderWeight.xlThin;
                        sheet.get_Range(headStart, headEnd).Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle =
                            Excel.XlLineStyle.xlContinuous;


                        // 1.1 修改列宽
                        sheet.Columns[string.Concat(colStart, ":", colEnd), Type.Missing].ColumnWidth = (float)cellWidth;
                        sheet.Columns["G:G", Type.Missing].ColumnWidth = (float)cellWidth - 2;
                        sheet.Columns["J:J", Type.Missing].ColumnWidth = (float)cellWidth - 2;
                        sheet.Columns["M:M", Type.Missing].ColumnWidth = (float)cellWidth - 2;
                        sheet.Columns["Q:Q", Type.Missing].ColumnWidth = (float)cellWidth - 2;
                        sheet.Columns["K:K", Type.Missing].ColumnWidth = (float)cellWidth + 2;
                        sheet.Columns["N:N", Type.Missing].ColumnWidth = (float)cellWidth + 2;
                        sheet.Columns["R:R", Type.Missing].ColumnWidth = (float)cellWidth + 2;
                        sheet.Columns["Y:Y", Type.Missing].ColumnWidth = (float)cellWidth + 2;


                        // 标题以下，不加粗
                        sheet.Rows[string.Concat(rowStart + 3, ":", rowEnd), Type.Missing].EntireRow.Font.Bold = 0;
                        sheet.Rows[string.Concat(rowStart, ":", rowEnd), Type.Missing].EntireRow.Font.Size = 10;

                        // 图表区域
                        sheet.Rows[string.Concat(rowStart, ":", rowEnd), Type.Missing].EntireRow.Font.Size = 10;
                        sheet.Rows[string.Concat(rowStart, ":", rowEnd), Type.Missing].EntireRow.RowHeight = 16;

                        // As on the earlier attempts, the hidden span is set right before the
                        // copy, so hidden rows within the block are hidden when the range goes to
                        // the clipboard.
                        sheet.Rows[string.Concat(hideStart, ":", hideEnd), Type.Missing].EntireRow.Hidden = true;

                        // 拷贝区域
                        Excel.Range all = sheet.get_Range(sheet.Cells[rowStart, colStart], sheet.Cells[rowEnd, colEnd]);
                        all.Copy(System.Reflection.Missing.Value);

                        // 粘贴
                        range.Select();
                        // If this Paste fails, the Word document may still hold content pasted by
                        // an earlier attempt that failed after its own Paste.
                        range.Paste();
                    }
                    catch (Exception exx)
                    {
                        // The leading dashes mark the entry in the log.
                        LogError(string.Concat("-----", exx.ToString()));
                        // A bare throw rethrows the third attempt's exception with its original
                        // stack trace. The exceptions from the first two attempts are lost.
                        throw;
                    }
                }
            }
        }
    }
}
