/*
 * Copies a block of the "General Information 3" worksheet into a Word range after writing a value
 * into row 10 and fixing column widths. Borders are optionally drawn first. The whole sequence is
 * retried up to five times with a growing delay, and the error is logged and rethrown as
 * InvalidOperationException only when the last attempt fails.
 */
#region using

using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Excel;
using Microsoft.Win32;
using RadioReport;
using System;
using System.Linq;
using System.Threading;
using System.Windows;
using Word = Microsoft.Office.Interop.Word;

#endregion


namespace RadioReportMaker
{
    partial class FCC_WLAN2G_SISO : ReportBase
    {


        /// <summary>
        /// Mode: FCC/IC
        /// Set WLAN Information(Circuit Designation)
        /// </summary>
        /// <param name="drawTable">if false, don't draw table border</param>
        private void CopySummaryTableFccIc(Word.Range range, string AcValue, int additionalNoteRowCount, string valCol, bool drawTable)
        {
            Excel._Worksheet sheet = ExcelWorkbook.Sheets["General Information 3"];

            // Each attempt redoes every step from the top; the break at the end of the loop exits
            // after the first success.
            for (int retryMaxCount = 5, retry = 0; retry < retryMaxCount; retry++)
            {
                try
                {
                    #region 以Excel範圍剪下貼上表格至Word書籤

                    // The sheet is unprotected so the border, value and width changes below can be
                    // applied.
                    sheet.Unprotect("SHEET_PASSWORD");

                    if (drawTable)
                    {
                        Thread.Sleep(1000);
                        string rangeSt = string.Format("{0}{1}", "A", 3);
                        string rangeEd = string.Format("{0}{1}", "J", 10);
                        // Borders cover only the fixed block A3:J10, never the extra note rows.
                        sheet.Range[rangeSt, rangeEd].Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                    }

                    // Set Circuit Designation
                    Excel.Range acCell = sheet.Cells[10, valCol];
                    acCell.Value2 = AcValue;

                    sheet.Columns["A:B"].ColumnWidth = 12f;
                    sheet.Columns["C:H"].ColumnWidth = 7f;
                    sheet.Columns["I:J"].ColumnWidth = 4f;

                    // The extra note rows extend the block below row 10, e.g.
                    // additionalNoteRowCount 2 copies A3:J12.
                    Excel.Range copyRange = sheet.Range[sheet.Cells[3, "A"], sheet.Cells[10 + additionalNoteRowCount, "J"]];
                    // The copy goes through the clipboard, so the Paste into the Word range must
                    // follow it directly.
                    copyRange.Copy();
                    range.Select();
                    range.Paste();

                    #endregion
                }
                catch (Exception err)
                {
                    if (retry == retryMaxCount - 1)
                    {
                        LogError("-----" + err);
                        throw new System.InvalidOperationException("CopyExcelTable Operation Error.\n" +
                                                            "CopyExcelTable(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth, bool drawTable)");
                    }
                    else
                    {
                        LogWarnig(err.ToString());
                        // The delays after failed attempts 0 to 3 are 0, 500, 1000 and 1500 ms.
                        Thread.Sleep(retry * 500);
                        continue;
                    }
                }

                break;
            }
        }
    }
}
