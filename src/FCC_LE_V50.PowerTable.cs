/*
 * Formats a block of rows on a named Excel worksheet as a table and pastes it into a Word range
 * through the clipboard. CopyPowerTable removes the sheet's protection, draws borders, sets column
 * widths, row heights and fonts, hides a row span, copies the block and pastes it at the given
 * Word range. The whole sequence is tried up to three times, with a one-second pause before each
 * retry. If the third attempt fails, the error is logged and rethrown.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Word;
using RadioReport;
using RadioReportMaker.Properties;
using System;
using System.Threading;
using System.Windows;

namespace RadioReportMaker
{
    partial class FCC_LE_V50 : ReportBase
    {
        /// <summary>
        /// The table block runs from colStart+rowStart to colEnd+rowEnd, and its first three rows
        /// are treated as the header. The parameters hideStart and hideEnd name a separate span of
        /// rows to hide. The cellWidth parameter is the base column width. The drawTable flag
        /// decides whether every cell in the block gets a continuous border or only the header and
        /// the block's edges do.
        /// </summary>
        private void CopyPowerTable(Microsoft.Office.Interop.Word.Range	range,	//range where object will be pasted to
									string			sheetName,
									int				rowStart,
									int				rowEnd,
									string			colStart,
									string			colEnd,
									int				hideStart,
									int				hideEnd,
									double			cellWidth,
									bool			drawTable)
        {
            // The sheet is looked up before the try block, so an unknown sheetName throws at once
            // with no retry.
            _Worksheet worksheet = (_Worksheet)ExcelWorkbook.Sheets[sheetName];
            try
            {
                // Protection is removed on each attempt because the formatting calls below change
                // the sheet.
                worksheet.Unprotect("300328");
                if (drawTable)
                {
                    // This one-second wait comes before the full-grid border on every attempt, not
                    // only on retries.
                    Thread.Sleep(1000);
                    // For example, colStart "B", rowStart 5, colEnd "Y" and rowEnd 20 give "B5" to
                    // "Y20", the whole block.
                    worksheet.get_Range(string.Format("{0}{1}", colStart, rowStart), string.Format("{0}{1}", colEnd, rowEnd)).Borders.LineStyle = XlLineStyle.xlContinuous;
                }
                // Rows rowStart to rowStart+2 (rows 5 to 7 in the example) get thin continuous
                // lines on every cell edge, which frames the three header rows.
                worksheet.get_Range(string.Format("{0}{1}", colStart, rowStart), string.Format("{0}{1}", colEnd, rowStart + 2)).Borders.Weight = XlBorderWeight.xlThin;
                worksheet.get_Range(string.Format("{0}{1}", colStart, rowStart), string.Format("{0}{1}", colEnd, rowStart + 2)).Borders.LineStyle = XlLineStyle.xlContinuous;
                // Only the top edge of the first body row (row 8 in the example) is set here, so
                // when drawTable is false the body has no inner lines.
                worksheet.get_Range(string.Format("{0}{1}", colStart, rowStart + 3), string.Format("{0}{1}", colEnd, rowStart + 3)).Borders[XlBordersIndex.xlEdgeTop].Weight = XlBorderWeight.xlThin;
                worksheet.get_Range(string.Format("{0}{1}", colStart, rowStart + 3), string.Format("{0}{1}", colEnd, rowStart + 3)).Borders[XlBordersIndex.xlEdgeTop].LineStyle = XlLineStyle.xlContinuous;
                // The bottom edge of the last row closes the table when the inner grid is not
                // drawn.
                worksheet.get_Range(string.Format("{0}{1}", colStart, rowEnd), string.Format("{0}{1}", colEnd, rowEnd)).Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlThin;
                worksheet.get_Range(string.Format("{0}{1}", colStart, rowEnd), string.Format("{0}{1}", colEnd, rowEnd)).Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlContinuous;
                // Every column in the block first gets the base width. The fixed columns below are
                // set afterwards so that their adjusted widths are not overwritten by this
                // range-wide setting.
                worksheet.Columns[string.Concat(colStart, ":", colEnd)].ColumnWidth = (float)cellWidth;
                // G, J, M and Q are always narrowed by 2 and K, N, R and Y are always widened by
                // 2, whatever colStart and colEnd are. With cellWidth 8, they become 6 and 10.
                worksheet.Columns["G:G"].ColumnWidth = (float)cellWidth - 2;
                worksheet.Columns["J:J"].ColumnWidth = (float)cellWidth - 2;
                worksheet.Columns["M:M"].ColumnWidth = (float)cellWidth - 2;
                worksheet.Columns["Q:Q"].ColumnWidth = (float)cellWidth - 2;
                worksheet.Columns["K:K"].ColumnWidth = (float)cellWidth + 2;
                worksheet.Columns["N:N"].ColumnWidth = (float)cellWidth + 2;
                worksheet.Columns["R:R"].ColumnWidth = (float)cellWidth + 2;
                worksheet.Columns["Y:Y"].ColumnWidth = (float)cellWidth + 2;
                // The body rows start at rowStart+3 and lose bold, while the three header rows
                // keep whatever bold they already had.
                worksheet.Rows[(rowStart + 3) + ":" + rowEnd].Font.Bold = 0;
                worksheet.Rows[rowStart + ":" + rowEnd].Font.Size = 10;
                worksheet.Rows[rowStart + ":" + rowEnd].RowHeight = 16;
                // Rows hideStart to hideEnd are hidden on the sheet, and they stay hidden after
                // the paste.
                worksheet.Rows[hideStart + ":" + hideEnd].Hidden = true;

                // Cells is indexed with a row number and a column letter, so colStart and colEnd
                // must be column letters such as "B", not numbers.
                Microsoft.Office.Interop.Excel.Range rangeObject = worksheet.Range[worksheet.Cells[rowStart, colStart], worksheet.Cells[rowEnd, colEnd]];
                // Copy places the formatted block on the clipboard. The paste below depends on
                // nothing else writing to the clipboard between the two calls.
                rangeObject.Copy();

                // The Word range is selected before Paste, and the clipboard content replaces that
                // range.
                range.Select();
                range.Paste();
            }
            catch (Exception)
            {
                // The second attempt repeats the whole sequence from unprotect to paste, so
                // formatting that the failed attempt already applied is simply set again.
                try
                {
                    // The wait before the retry gives the Excel and Word automation a second
                    // before the same calls are made again.
                    Thread.Sleep(1000);
                    worksheet.Unprotect("300328");
                    if (drawTable)
                    {
                        Thread.Sleep(1000);
                        worksheet.get_Range(string.Format("{0}{1}", colStart, rowStart), string.Format("{0}{1}", colEnd, rowEnd)).Borders.LineStyle = XlLineStyle.xlContinuous;
                    }
                    worksheet.get_Range(string.Format("{0}{1}", colStart, rowStart), string.Format("{0}{1}", colEnd, rowStart + 2)).Borders.Weight = XlBorderWeight.xlThin;
                    worksheet.get_Range(string.Format("{0}{1}", colStart, rowStart), string.Format("{0}{1}", colEnd, rowStart + 2)).Borders.LineStyle = XlLineStyle.xlContinuous;
                    worksheet.get_Range(string.Format("{0}{1}", colStart, rowStart + 3), string.Format("{0}{1}", colEnd, rowStart + 3)).Borders[XlBordersIndex.xlEdgeTop].Weight = XlBorderWeight.xlThin;
                    worksheet.get_Range(string.Format("{0}{1}", colStart, rowStart + 3), string.Format("{0}{1}", colEnd, rowStart + 3)).Borders[XlBordersIndex.xlEdgeTop].LineStyle = XlLineStyle.xlContinuous;
                    worksheet.get_Range(string.Format("{0}{1}", colStart, rowEnd), string.Format("{0}{1}", colEnd, rowEnd)).Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlThin;
                    worksheet.get_Range(string.Format("{0}{1}", colStart, rowEnd), string.Format("{0}{1}", colEnd, rowEnd)).Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlContinuous;
                    worksheet.Columns[string.Concat(colStart, ":", colEnd)].ColumnWidth = (float)cellWidth;
                    worksheet.Columns["G:G"].ColumnWidth = (float)cellWidth - 2;
                    worksheet.Columns["J:J"].ColumnWidth = (float)cellWidth - 2;
                    worksheet.Columns["M:M"].ColumnWidth = (float)cellWidth - 2;
                    worksheet.Columns["Q:Q"].ColumnWidth = (float)cellWidth - 2;
                    worksheet.Columns["K:K"].ColumnWidth = (float)cellWidth + 2;
                    worksheet.Columns["N:N"].ColumnWidth = (float)cellWidth + 2;
                    worksheet.Columns["R:R"].ColumnWidth = (float)cellWidth + 2;
                    worksheet.Columns["Y:Y"].ColumnWidth = (float)cellWidth + 2;
                    worksheet.Rows[(rowStart + 3) + ":" + rowEnd].Font.Bold = 0;
                    worksheet.Rows[rowStart + ":" + rowEnd].Font.Size = 10;
                    worksheet.Rows[rowStart + ":" + rowEnd].Font.Size = 10;
                    worksheet.Rows[rowStart + ":" + rowEnd].RowHeight = 16;
                    worksheet.Rows[hideStart + ":" + hideEnd].Hidden = true;

                    Microsoft.Office.Interop.Excel.Range rangeObject = worksheet.Range[worksheet.Cells[rowStart, colStart], worksheet.Cells[rowEnd, colEnd]];
                    rangeObject.Copy();

                    range.Select();
                    range.Paste();
                }
                catch (Exception)
                {
                    // This third attempt is the last one, and its failure is not swallowed.
                    try
                    {
                        Thread.Sleep(1000);
                        worksheet.Unprotect("300328");
                        if (drawTable)
                        {
                            Thread.Sleep(1000);
                            worksheet.get_Range(string.Format("{0}{1}", colStart, rowStart), string.Format("{0}{1}", colEnd, rowEnd)).Borders.LineStyle = XlLineStyle.xlContinuous;
                        }
                        worksheet.get_Range(string.Format("{0}{1}", colStart, rowStart), string.Format("{0}{1}", colEnd, rowStart + 2)).Borders.Weight = XlBorderWeight.xlThin;
                        worksheet.get_Range(string.Format("{0}{1}", colStart, rowStart), string.Format("{0}{1}", colEnd, rowStart + 2)).Borders.LineStyle = XlLineStyle.xlContinuous;
                        worksheet.get_Range(string.Format("{0}{1}", colStart, rowStart + 3), string.Format("{0}{1}", colEnd, rowStart + 3)).Borders[XlBordersIndex.xlEdgeTop].Weight = XlBorderWeight.xlThin;
                        worksheet.get_Range(string.Format("{0}{1}", colStart, rowStart + 3), string.Format("{0}{1}", colEnd, rowStart + 3)).Borders[XlBordersIndex.xlEdgeTop].LineStyle = XlLineStyle.xlContinuous;
                        worksheet.get_Range(string.Format("{0}{1}", colStart, rowEnd), string.Format("{0}{1}", colEnd, rowEnd)).Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlThin;
                        worksheet.get_Range(string.Format("{0}{1}", colStart, rowEnd), string.Format("{0}{1}", colEnd, rowEnd)).Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlContinuous;
                        worksheet.Columns[string.Concat(colStart, ":", colEnd)].ColumnWidth = (float)cellWidth;
                        worksheet.Columns["G:G"].ColumnWidth = (float)cellWidth - 2;
                        worksheet.Columns["J:J"].ColumnWidth = (float)cellWidth - 2;
                        worksheet.Columns["M:M"].ColumnWidth = (float)cellWidth - 2;
                        worksheet.Columns["Q:Q"].ColumnWidth = (float)cellWidth - 2;
                        worksheet.Columns["K:K"].ColumnWidth = (float)cellWidth + 2;
                        worksheet.Columns["N:N"].ColumnWidth = (float)cellWidth + 2;
                        worksheet.Columns["R:R"].ColumnWidth = (float)cellWidth + 2;
                        worksheet.Columns["Y:Y"].ColumnWidth = (float)cellWidth + 2;
                        worksheet.Rows[(rowStart + 3) + ":" + rowEnd].Font.Bold = 0;
                        worksheet.Rows[rowStart + ":" + rowEnd].Font.Size = 10;
                        worksheet.Rows[rowStart + ":" + rowEnd].Font.Size = 10;
                        worksheet.Rows[rowStart + ":" + rowEnd].RowHeight = 16;
                        worksheet.Rows[hideStart + ":" + hideEnd].Hidden = true;

                        Microsoft.Office.Interop.Excel.Range rangeObject = worksheet.Range[worksheet.Cells[rowStart, colStart], worksheet.Cells[rowEnd, colEnd]];
                        rangeObject.Copy();

                        range.Select();
                        range.Paste();
                    }
                    catch (Exception e3)
                    {
                        // The exception is logged and rethrown, so the caller does not go on
                        // without the table.
                        LogError("-----" + e3.ToString());
                        throw;
                    }
                }
            }
        }
    }
}
