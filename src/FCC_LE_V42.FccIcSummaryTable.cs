/*
 * Fills in and copies a summary block from the "General Information 3" worksheet of the shared
 * Excel workbook into a Word range. The sheet is unprotected, optionally given borders over
 * A3:J10, and the value is written into row 10 of the given column. Column widths are then set,
 * and the block is copied through the clipboard and pasted at the Word range. The whole sequence
 * is retried up to five times.
 */
using System;
using System.Linq;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Word;
using Microsoft.Win32;
using RadioReport;
using Excel = Microsoft.Office.Interop.Excel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Threading;

namespace RadioReportMaker
{
    partial class FCC_LE_V42 : ReportBase
    {
        #region Copy TABLE Area
        private void CopySummaryTableFccIc(Microsoft.Office.Interop.Word.Range range, string AcValue, int additionalNoteRowCount, string valCol, bool drawTable)
        {
            Excel._Worksheet curSheet = ExcelWorkbook.Sheets["General Information 3"];

            // A pass that succeeds reaches the break; a pass that fails waits and loops.
            for (int i = 0; i < 5; i++)
            {
                try
                {
                    curSheet.Unprotect("300328");
                    if (drawTable)
                    {
                        Thread.Sleep(1000);

                        var startCell = string.Format("{0}{1}", "A", 3);
                        var endCell = string.Format("{0}{1}", "J", 10);
                        // DRAW INTERIOR
                        curSheet.Range[startCell, endCell].Borders.LineStyle = XlLineStyle.xlContinuous;
                    }

                    Excel.Range Result = curSheet.Cells[10, valCol];
                    Result.Value2 = AcValue;

                    curSheet.Columns["A:B", Missing.Value].ColumnWidth = (float)12;
                    curSheet.Columns["C:H", Missing.Value].ColumnWidth = (float)7;
                    curSheet.Columns["I:J", Missing.Value].ColumnWidth = (float)4;
                    // The copied block runs from row 3 down past row 10 by the note count, so with
                    // additionalNoteRowCount 2 it is A3:J12.
                    var curRange = curSheet.get_Range("A" + 3, "J" + (10 + additionalNoteRowCount));

                    curRange.Copy(Missing.Value);
                    // Selecting the target first places the pasted block at that Word range.
                    range.Select();

                    range.Paste();
                }
                catch (Exception e)
                {
                    // Only the fifth failure is logged as an error and rethrown as
                    // InvalidOperationException; earlier failures log a warning and retry.
                    if (i == 4)
                    {
                        LogError("-----" + e.ToString());
                        throw new InvalidOperationException("CopyExcelTable Operation Error.\nCopyExcelTable(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth, bool drawTable)");
                    }
                    else
                    {
                        LogWarnig(e.ToString());
                        // The wait grows by 500 ms per attempt: 0, 500, 1000 and 1500 ms after
                        // attempts one to four.
                        Thread.Sleep(i * 500);
                    }
                    continue;
                }
                break;
            }
        }
        #endregion

    }
}
