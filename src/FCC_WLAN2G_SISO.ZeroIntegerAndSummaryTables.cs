/*
 * Copies a block of cells from a named sheet of the open Excel workbook into a Word range through
 * the clipboard. Both methods unprotect the sheet, can draw continuous borders after a one-second
 * pause, set the column width, then copy the cells, select the Word range and paste. The first
 * method turns numeric zeros in the last column into text first. The second writes a given string
 * into the last row and can copy extra note rows below the table. Each method makes up to five
 * attempts and rethrows after the last one fails.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Threading;
using Word = Microsoft.Office.Interop.Word;
using Excel = Microsoft.Office.Interop.Excel;
using MessageBox = System.Windows.MessageBox;

namespace RadioReportMaker
{
    partial class FCC_WLAN2G_SISO : ReportBase
    {
        private void CopyExcelTableZeroInteger(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth, bool drawTable)
        {
            Excel._Worksheet excelWorksheet = ExcelWorkbook.Sheets[sheetName];
            int try_count = 5;
            // Every attempt runs the whole sequence again, from unprotecting the sheet through
            // pasting into Word.
            for (int i = 0; i < try_count; ++i)
            {
                try
                {
                    excelWorksheet.Unprotect("<sheet-password>");

                    if (drawTable)
                    {
                        Thread.Sleep(1000);
                        // With colStart "B" and rowStart 3 this gives "B3", so the borders cover
                        // the same block that is copied below.
                        string cellRangeStart = string.Format("{0}{1}", colStart, rowStart);
                        string cellRangeEnd = string.Format("{0}{1}", colEnd, rowEnd);
                        excelWorksheet.Range[cellRangeStart, cellRangeEnd].Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                    }

                    // Exception 처리
                    for (int rowIdx = rowStart; rowIdx <= rowEnd; ++rowIdx)
                    {
                        // Only the last column (colEnd) is checked on each row, and the column is
                        // given by its letter.
                        Excel.Range cell1 = excelWorksheet.Cells[rowIdx, colEnd];
                        if (cell1.Value2 != null)
                        {
                            // Value2 returns a double for numeric cells, so text, booleans and
                            // empty cells skip the zero check.
                            if (cell1.Value2.GetType() == typeof(double))
                            {
                                double cell1_doubleValue = (double)cell1.Value2;
                                if (cell1_doubleValue == 0)
                                {
                                    // The leading apostrophe makes Excel store the cell as text,
                                    // so it is no longer a numeric 0.
                                    cell1.Value = "'0";
                                }
                            }
                        }
                    }

                    // With colStart "B" and colEnd "E" this sets the width of columns B:E.
                    excelWorksheet.Columns[colStart + ":" + colEnd].ColumnWidth = (float)cellWidth;

                    Excel.Range copyRange = excelWorksheet.Range[excelWorksheet.Cells[rowStart, colStart], excelWorksheet.Cells[rowEnd, colEnd]];
                    copyRange.Copy();

                    // 붙여넣기
                    range.Select();
                    // The Word range is selected and the cells on the clipboard are pasted there.
                    range.Paste();
                }
                catch (Exception e)
                {
                    if (i == try_count - 1)
                    {
                        LogError("-----" + e.ToString());
                        throw new InvalidOperationException("CopyExcelTable Operation Error.\nCopyExcelTable(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth, bool drawTable)");
                    }
                    LogWarnig(e.ToString());
                    // Failed attempts wait 0, 500, 1000 and 1500 ms; the fifth failure throws
                    // instead of waiting.
                    Thread.Sleep(i * 500);
                    continue;
                }
                // This is reached only after a successful paste, and it ends the retry loop.
                break;
            }
        }

        private void CopyExcelTestSummaryTable(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth, string AcValue, int additionalNoteRowCount, string valCol, bool drawTable)
        {
            Excel._Worksheet excelWorksheet = ExcelWorkbook.Sheets[sheetName];
            int try_count = 5;
            for (int i = 0; i < try_count; ++i)
            {
                try
                {
                    excelWorksheet.Unprotect("<sheet-password>");

                    if (drawTable)
                    {
                        Thread.Sleep(1000);
                        string cellRangeStart = string.Format("{0}{1}", colStart, rowStart);
                        string cellRangeEnd = string.Format("{0}{1}", colEnd, rowEnd);
                        excelWorksheet.Range[cellRangeStart, cellRangeEnd].Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                    }

                    // AcValue is written into column valCol of the last table row before copying,
                    // so the pasted table shows it.
                    Excel.Range acCell = excelWorksheet.Cells[rowEnd, valCol];
                    acCell.Value2 = AcValue;

                    excelWorksheet.Columns[colStart + ":" + colEnd].ColumnWidth = (float)cellWidth;

                    // 복사할 범위
                    Excel.Range copyRange = excelWorksheet.Range[excelWorksheet.Cells[rowStart, colStart], excelWorksheet.Cells[rowEnd + additionalNoteRowCount, colEnd]];
                    // The copy extends additionalNoteRowCount rows below rowEnd. For example,
                    // rowEnd 10 and a count of 2 copy through row 12, while the borders stop at
                    // row 10.
                    copyRange.Copy();

                    // 붙여넣기
                    range.Select();
                    range.Paste();
                }
                catch (Exception e)
                {
                    if (i == try_count - 1)
                    {
                        // Only the final failure is logged as an error. Earlier failures go to
                        // LogWarnig.
                        LogError("-----" + e.ToString());
                        throw new InvalidOperationException("CopyExcelTable Operation Error.\nCopyExcelTable(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth, bool drawTable)");
                    }
                    LogWarnig(e.ToString());
                    Thread.Sleep(i * 500);
                    continue;
                }
                break;
            }
        }
    }
}
