/*
 * Copies ranges of cells from a named sheet of the shared Excel workbook and pastes them into a
 * Word range through the clipboard. Each method unprotects the sheet, changes it in place
 * (borders, cell values, column widths), copies the block and pastes it. The first turns zero
 * values in the last column into text before copying; the second writes one given value into the
 * table's last row and copies extra note rows below it. Both retry the whole sequence up to five
 * times and throw after the last failure.
 */
using System;
using Microsoft.Office.Interop.Excel;
using System.Linq;
using System.Threading;
using Word = Microsoft.Office.Interop.Word;

namespace RadioReportMaker
{
    partial class FCC_LE_V42 : ReportBase
    {
        private void CopyExcelTableZeroInteger(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart,
            string colEnd, double cellWidth, bool drawTable)
        {
            // The sheet edits below stay in the workbook, so a retry runs on a sheet that earlier
            // attempts may already have changed.
            _Worksheet ws = (_Worksheet)ExcelWorkbook.Sheets[sheetName];

            int maxAttempt = 5;
            for (int attempt = 0; attempt < maxAttempt; attempt++)
            {
                try
                {
                    // The sheet is unprotected first so that the border, value and width edits
                    // below can be made.
                    ws.Unprotect("300328");

                    if (drawTable)
                    {
                        Thread.Sleep(1000);
                        String startCell = String.Format("{0}{1}", colStart, rowStart);
                        var endCell = String.Format("{0}{1}", colEnd, rowEnd);

                        // Borders are drawn from colStart/rowStart to colEnd/rowEnd, for example
                        // "B3" to "F12".
                        ws.Range[startCell, endCell].Borders.LineStyle = XlLineStyle.xlContinuous;
                    }

                    for (int row = rowStart; row <= rowEnd; row++)
                    {
                        // Only the colEnd column is checked for zeros; other columns are copied as
                        // they are.
                        Microsoft.Office.Interop.Excel.Range cell = ws.Cells[row, colEnd];

                        if (cell.Value2 == null)
                        {
                        }
                        else if (cell.Value2.GetType() == typeof(Double))
                        {
                            double value = cell.Value2;
                            if (value == 0d)
                            {
                                // The leading apostrophe makes Excel store the cell as the text 0
                                // instead of a number, so a retry skips it because Value2 is no
                                // longer a Double.
                                cell.Value = "'0";
                            }
                        }
                    }

                    ws.Columns[colStart + ":" + colEnd].ColumnWidth = (float)cellWidth;

                    Microsoft.Office.Interop.Excel.Range chartRange = ws.Range[ws.Cells[rowStart, colStart], ws.Cells[rowEnd, colEnd]];
                    // Copy puts the block on the system clipboard, which Paste then reads.
                    chartRange.Copy();

                    //Move to the target location before Paste
                    range.Select();

                    range.Paste();
                    break;
                }
                catch (Exception exception)
                {
                    // On the fifth attempt (attempt 4) the error is logged and turned into an
                    // exception instead of another retry.
                    if (attempt == maxAttempt - 1)
                    {
                        LogError($"-----{exception}");
                        throw new InvalidOperationException("CopyExcelTable Operation Error.\n" +
                            "CopyExcelTable(Word.Range range, string sheetName" +
                            ", int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth, bool drawTable)");
                    }

                    LogWarnig(exception.ToString());
                    // The wait grows with each failure: 0 ms after the first, then 500, 1000 and
                    // 1500 ms.
                    Thread.Sleep(attempt * 500);
                }
            }
        }

        private void CopyExcelTestSummaryTable(Word.Range range, string sheetName, 
            int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth, string AcValue, int additionalNoteRowCount, string valCol, bool drawTable)
        {
            _Worksheet ws = (_Worksheet)ExcelWorkbook.Sheets[sheetName];

            int maxAttempt = 5;
            for (int attempt = 0; attempt < maxAttempt; attempt++)
            {
                try
                {
                    ws.Unprotect("300328");
                    
                    if (drawTable)
                    {
                        Thread.Sleep(1000);
                        String startCell = String.Format("{0}{1}", colStart, rowStart);
                        var endCell = String.Format("{0}{1}", colEnd, rowEnd);

                        ws.Range[startCell, endCell].Borders.LineStyle = XlLineStyle.xlContinuous;
                    }
                    // AcValue goes into the valCol column of the last table row, overwriting what
                    // that cell held.
                    Microsoft.Office.Interop.Excel.Range rng = ws.Cells[rowEnd, valCol];
                    rng.Value2 = AcValue;

                    ws.Columns[colStart + ":" + colEnd].ColumnWidth = (float)cellWidth;

                    // The copied block extends past rowEnd by additionalNoteRowCount rows, for
                    // example rowEnd 20 with 3 notes copies through row 23. Borders were only
                    // drawn through rowEnd.
                    Microsoft.Office.Interop.Excel.Range chartRange = ws.Range[ws.Cells[rowStart, colStart], ws.Cells[(rowEnd + additionalNoteRowCount), colEnd]];

                    chartRange.Copy();

                    //Move to the target location before Paste
                    range.Select();

                    range.Paste();
                    break;
                }
                catch (Exception exception)
                {
                    if (attempt == maxAttempt - 1)
                    {
                        LogError($"-----{exception}");
                        throw new InvalidOperationException("CopyExcelTable Operation Error.\n" +
                            "CopyExcelTable(Word.Range range, string sheetName" +
                            ", int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth, bool drawTable)");
                    }

                    LogWarnig(exception.ToString());
                    // The same backoff applies: 0, 500, 1000 and 1500 ms before attempts two to
                    // five.
                    Thread.Sleep(attempt * 500);
                }
            }
        }
    }
}
