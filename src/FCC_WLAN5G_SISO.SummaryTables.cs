/*
 * Copies blocks of cells from a worksheet in ExcelWorkbook into WordDoc through the clipboard.
 * Each method unprotects the sheet, optionally draws borders, sets column widths, copies a cell
 * range, selects the Word target and pastes it there. Each runs that sequence up to five times and
 * logs a warning between attempts; if the fifth attempt fails, it logs an error and throws
 * InvalidOperationException. The second method also builds empty paragraphs after the target,
 * resizes rows of the pasted table and pastes two further rows into a later paragraph.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;
using Word = Microsoft.Office.Interop.Word;

namespace RadioReportMaker
{
    partial class FCC_WLAN5G_SISO : ReportBase
    { 
        private void CopyExcelTestSummaryTable(Word.Range range,
                                               string sheetName,
                                               int rowStart,
                                               int rowEnd,
                                               string colStart,
                                               string colEnd,
                                               double cellWidth,
                                               string AcValue,
                                               int additionalNoteRowCount,                                              
                                               string valCol,
                                               bool drawTable)
        {
            Excel._Worksheet workSheet = ExcelWorkbook.Sheets[sheetName];

            const int retryCount = 5;

            for (int i = 0; i < retryCount; i++)
            {
                try
                {
                    workSheet.Unprotect("300328");

                    if (drawTable)
                    {
                        System.Threading.Thread.Sleep(1000);

                        workSheet.Range[string.Format("{0}{1}", colStart, rowStart),
                            string.Format("{0}{1}", colEnd, rowEnd)].Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                    }

                    // Writes AcValue into the last table row (rowEnd) in column valCol, then sets
                    // that cell's font, before anything is copied.
                    Excel.Range valRange = workSheet.Cells[rowEnd, valCol];

                    valRange.Value2 = AcValue;

                    valRange.Font.Name = "Arial";
                    valRange.Font.Size = 10;

                    // Sets the width of every column from colStart to colEnd, not only the cells
                    // being copied.
                    workSheet.Columns[string.Concat(colStart, ":", colEnd), System.Reflection.Missing.Value].ColumnWidth = (float)cellWidth;

                    // The copy extends additionalNoteRowCount rows past rowEnd, so note rows
                    // travel with the table. For example, rows 5 to 12, 2 note rows and columns A
                    // to J give A5:J14.
                    Excel.Range copyRange = workSheet.Range[workSheet.Cells[rowStart, colStart], workSheet.Cells[rowEnd + additionalNoteRowCount, colEnd]];

                    // Copy puts the cells on the clipboard, and Paste reads them back. The Word
                    // range must be selected and pasted before anything else uses the clipboard.
                    copyRange.Copy(Type.Missing);
                    range.Select();
                    range.Paste();
                }
                catch (System.Exception ex)
                {
                    if (i == (retryCount - 1))
                    {
                        LogError("-----" + ex.ToString());

                        throw new InvalidOperationException("CopyExcelTable Operation Error.\n" +
                            "CopyExcelTable(Word.Range range, string sheetName, int rowStart, int rowEnd, " +
                            "string colStart, string colEnd, double cellWidth, bool drawTable)");
                    }
                    else
                    {
                        LogWarnig(ex.ToString());
                        // The pause grows with each attempt: 0 ms after the first failure, then
                        // 500, 1000 and 1500 ms. The fifth failure throws instead.
                        System.Threading.Thread.Sleep(i * 500);
                    }

                    continue;
                }

                // Reached only when every step succeeded. A caught exception skips this line
                // through continue and starts the next attempt.
                break;
            }
        }

        private void CopySummaryTableAcUnselFccIc(Word.Range range,
                                                 string sheetName,
                                                 int rowStart,
                                                 int rowEnd,
                                                 string colStart,
                                                 string colEnd,
                                                 float cellWidth,
                                                 bool drawTable)
        {
            Excel._Worksheet workSheet = ExcelWorkbook.Sheets[sheetName];

            // These paragraph steps run once, outside the retry loop, so a retried attempt does
            // not add more paragraphs. range2 becomes the paste target for the note rows.
            WordDoc.Content.Paragraphs.Add(range);

            Word.Range range1 = range.Next();
            range1.Paragraphs.SpaceAfter = 0;

            Word.Range range2 = range1.Next();
            range2.Paragraphs.SpaceAfter = 0;

            range2.InsertParagraphAfter();

            Word.Range range3 = range2.Next();
            range3.Paragraphs.SpaceAfter = 0;
            range3.InsertParagraphAfter();

            const int retryCount = 5;

            for (int i = 0; i < retryCount; i++)
            {
                try
                {
                    workSheet.Unprotect("300328");

                    if (drawTable)
                    {
                        System.Threading.Thread.Sleep(1000);

                        // Borders always cover columns A to J here, whatever colStart and colEnd
                        // are.
                        workSheet.Range[string.Format("{0}{1}", "A", rowStart),
                            string.Format("{0}{1}", "J", rowEnd)].Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                    }

                    workSheet.Columns[string.Concat(colStart, ":", colEnd), System.Reflection.Missing.Value].ColumnWidth = cellWidth;

                    Excel.Range copyRange = workSheet.Range[workSheet.Cells[rowStart, colStart], workSheet.Cells[rowEnd, colEnd]];

                    copyRange.Copy(Type.Missing);
                    range.Select();
                    range.Paste();

                    // The pasted cells arrive as a Word table. This takes the first table inside
                    // range.
                    Word.Table wordTable = range.Tables[1];

                    wordTable.AutoFitBehavior(Word.WdAutoFitBehavior.wdAutoFitWindow);

                    System.Threading.Thread.Sleep(50);

                    // Sets Word rows 2 to 7 (six rows, 1-based) to 30 points and leaves the header
                    // row alone. A table with fewer than seven rows raises an exception here,
                    // which leads to a retry.
                    for (int rowCount = 2; rowCount < 8; rowCount++)
                    {
                        wordTable.Rows[rowCount].Height = 30.0f;
                    }

                    // Copies the two rows at rowEnd+2 and rowEnd+3, skipping rowEnd+1. For
                    // example, rowEnd 20 copies rows 22 and 23, which are pasted into range2 below
                    // the table.
                    Excel.Range copyRange1 = workSheet.Range[workSheet.Cells[rowEnd + 2, colStart], workSheet.Cells[rowEnd + 3, colEnd]];
                    copyRange1.Copy(Type.Missing);

                    range2.Select();
                    range2.Paste();
                }
                catch (System.Exception ex)
                {
                    if (i == (retryCount - 1))
                    {
                        LogError("-----" + ex.ToString());

                        throw new InvalidOperationException("CopyExcelTable Operation Error.\n" +
                            "CopyExcelTable(Word.Range range, string sheetName, int rowStart, int rowEnd, " +
                            "string colStart, string colEnd, double cellWidth, bool drawTable)");
                    }
                    else
                    {
                        LogWarnig(ex.ToString());
                        System.Threading.Thread.Sleep(i * 500);
                    }

                    continue;
                }

                break;
            }
        }
    }
}
