/*
 * Copies a rectangular block of cells from a named sheet of the shared ExcelWorkbook into a Word
 * range through the clipboard, after preparing that block in the workbook itself. Each method
 * unprotects the sheet, can draw continuous borders, gives every column in the block the same
 * width, copies, and pastes at the Word range. One turns numeric zeros in the last column into the
 * text '0 before copying. The other writes a supplied value into the last table row and also
 * copies extra note rows below it. Both retry up to five times, and their edits remain in the
 * workbook.
 */
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Word;
using RadioReportMaker.Properties;
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using Excel = Microsoft.Office.Interop.Excel;

namespace RadioReportMaker
{
    /// <summary>
    /// FCC Class
    /// </summary>
    internal partial class FCC_LE_V40 : ReportBase
    {
        /// <summary>
        /// Copy Excel SheetName  [rowStart,colStart] ~ [rowEnd,colEnd] range to Word [range] 
        /// WithDrawTable and FixedCellWidth and remaining 0 
        /// </summary>
        /// <param name="range"></param>
        /// <param name="sheetName"></param> 
        /// <param name="rowStart"></param>
        /// <param name="rowEnd"></param>
        /// <param name="colStart"></param>
        /// <param name="colEnd"></param>
        private void CopyExcelTableZeroInteger(Microsoft.Office.Interop.Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, Double cellWidth, bool drawTable)
        {
            // The sheet is looked up once, outside the retry loop, so a failed lookup throws at
            // once and every attempt reuses the same worksheet object.
            Excel._Worksheet workSheet = ExcelWorkbook.Sheets[sheetName];
            int retryCount = 5;
            for (int i = 0; i < retryCount; i++)
            {
                try
                {
                    workSheet.Unprotect("SHEET_PASSWORD_PLACEHOLDER");

                    if (drawTable)
                    {
                        // When borders are requested, each attempt waits one second before drawing
                        // them.
                        Thread.Sleep(1000);
                        string topLeft = string.Format("{0}{1}", colStart, rowStart);
                        string bottomRight = string.Format("{0}{1}", colEnd, rowEnd);
                        workSheet.Range[topLeft, bottomRight].Borders.LineStyle = XlLineStyle.xlContinuous;
                    }

                    for (int row = rowStart; row <= rowEnd; row++)
                    {
                        // Only the last column (colEnd) of each row is checked for zeros; the
                        // column is given by its letter.
                        Excel.Range cell = workSheet.Cells[row, colEnd];
                        if (cell.Value2 != null)
                        {
                            // Only values that come back as Double are rewritten, so 0.0 becomes
                            // '0 while 0.5, text and empty cells stay as they are.
                            if (cell.Value2.GetType() == typeof(Double))
                            {
                                double value = cell.Value2;
                                if (value == 0)
                                {
                                    cell.Value[System.Reflection.Missing.Value] = "'0";
                                }
                            }
                        }
                    }

                    // With colStart "B" and colEnd "D" this sets columns B through D, across the
                    // whole sheet, to cellWidth.
                    workSheet.Columns[colStart + ":" + colEnd, System.Reflection.Missing.Value].ColumnWidth = (float)(cellWidth);

                    Excel.Range excelRange = workSheet.Range[workSheet.Cells[rowStart, colStart], workSheet.Cells[rowEnd, colEnd]];
                    excelRange.Copy(System.Reflection.Missing.Value);

                    // The paste goes to the selected Word range, so the clipboard content lands
                    // where range is.
                    range.Select();
                    range.Paste();
                }
                catch (Exception ex)
                {
                    // Ready to try again only if we fail less then 5 times in a row
                    if (i == retryCount - 1)
                    {
                        LogError("-----" + ex.ToString());
                        throw new InvalidOperationException("CopyExcelTable Operation Error.\nCopyExcelTable(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth, bool drawTable)");
                    }

                    LogWarnig(ex.ToString());
                    // Waits grow with the attempt index: 0 ms after the first failure, then 500,
                    // 1000 and 1500 ms, and the fifth failure throws instead.
                    Thread.Sleep(i * 500);
                    continue;
                }

                // Leaves the loop after a successful paste; without it the block would be pasted
                // on every remaining attempt.
                break;
            }
        }

        /// <summary>
        /// Like CopyExcelTableZeroInteger, but it writes AcValue into the last table row and copies
        /// extra note rows beneath the table.
        /// </summary>
        private void CopyExcelTestSummaryTable(Microsoft.Office.Interop.Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd,
            Double cellWidth, string AcValue, int additionalNoteRowCount, string valCol, bool drawTable)
        {
            Excel._Worksheet workSheet = ExcelWorkbook.Sheets[sheetName];
            int retryCount = 5;
            for (int i = 0; i < retryCount; i++)
            {
                try
                {
                    workSheet.Unprotect("SHEET_PASSWORD_PLACEHOLDER");
                    if (drawTable)
                    {
                        Thread.Sleep(1000);
                        string topLeft = string.Format("{0}{1}", colStart, rowStart);
                        string bottomRight = string.Format("{0}{1}", colEnd, rowEnd);
                        workSheet.Range[topLeft, bottomRight].Borders.LineStyle = XlLineStyle.xlContinuous;
                    }

                    // AcValue overwrites the cell at row rowEnd in column valCol before the copy,
                    // so the pasted table carries it.
                    Excel.Range acRange = workSheet.Cells[rowEnd, valCol];
                    acRange.Value2 = AcValue;

                    workSheet.Columns[colStart + ":" + colEnd, System.Reflection.Missing.Value].ColumnWidth = (float)(cellWidth);

                    // With rowStart 5, rowEnd 10 and additionalNoteRowCount 2, rows 5 to 12 are
                    // copied, while borders were drawn only down to row 10.
                    Excel.Range excelRange = workSheet.Range[workSheet.Cells[rowStart, colStart], workSheet.Cells[rowEnd + additionalNoteRowCount, colEnd]];
                    excelRange.Copy(System.Reflection.Missing.Value);

                    range.Select();
                    range.Paste();
                }
                catch (Exception ex)
                {
                    // Ready to try again only if we fail less then 5 times in a row
                    if (i == retryCount - 1)
                    {
                        LogError("-----" + ex.ToString());
                        throw new InvalidOperationException("CopyExcelTable Operation Error.\nCopyExcelTable(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth, bool drawTable)");
                    }

                    LogWarnig(ex.ToString());
                    Thread.Sleep(i * 500);
                    continue;
                }

                break;
            }
        }
    }
}
