/*
 * Copies a rectangular block of cells from a named sheet of the open Excel workbook into a Word
 * range through the clipboard, after formatting that block. Each of the three overloads unprotects
 * the sheet, formats the block with borders, column width and, in one overload, row height, then
 * copies the Excel range, selects the Word target and pastes. All three wrap that sequence in the
 * same retry loop of up to five attempts with growing pauses. Intermediate failures are logged as
 * warnings, and an InvalidOperationException is raised after the last one. They share the
 * ExcelWorkbook held by the class.
 */
#region Namespace
using System;
using System.Linq;
using System.Windows;
using System.Reflection;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Excel;
using Word = Microsoft.Office.Interop.Word;
using Microsoft.Office.Interop.Word;
using RadioReport;
using System.Threading;
#endregion

namespace RadioReportMaker
{
    partial class FCC_LE_V50 : ReportBase
    {
        /// <summary>
        /// 엑셀 테이블을 복사해서 워드 테이블에 붙여넣기 한다.
        /// </summary>
        /// <param name="range">워드 범위</param>
        /// <param name="sheetName">시트 이름</param>
        /// <param name="rowStart">엑셀 반복 행 시작</param>
        /// <param name="rowEnd">엑셀 반복 행 마지막</param>
        /// <param name="colStart">엑셀 반복 열 시작</param>
        /// <param name="colEnd">엑셀 반복 열 마지막</param>
        /// <param name="cellWidth">셀 넓이</param>
        private void CopyExcelTable(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth)
        {
            #region 워드에 붙이기 with exception handling

            // Up to five attempts: count runs down from 5, and the attempt made with count at 1 is
            // the last.
            int retryCount = 5;
            int count = retryCount;

            while (0 < count)
            {
                try
                {
                    // The sheet lookup sits inside the try, so a missing or unready sheet is
                    // retried like any other failure.
                    _Worksheet workSheet = ExcelWorkbook.Sheets[sheetName];

                    // 셀 서식
                    workSheet.Unprotect("300328");

                    // Fixed half-second pause before formatting on every attempt.
                    System.Threading.Thread.Sleep(500);

                    // Columns takes a letter span such as "B:F", so colStart and colEnd must be
                    // column letters, not numbers.
                    workSheet.Columns[colStart + ":" + colEnd, Missing.Value].ColumnWidth = cellWidth;

                    // Builds A1-style addresses: colStart "B" and rowStart 3 give "B3", and with
                    // colEnd "F" and rowEnd 10 the bordered block is B3:F10.
                    string startCell = string.Format("{0}{1}", colStart, rowStart);
                    string endCell = string.Format("{0}{1}", colEnd, rowEnd);
                    workSheet.Range[startCell, endCell].Borders.LineStyle =
                        Excel.XlLineStyle.xlContinuous;

                    // 복사
                    Excel.Range oRng = workSheet.get_Range(workSheet.Cells[rowStart, colStart], workSheet.Cells[rowEnd, colEnd]);
                    // The copy goes to the system clipboard, which the Word paste below reads, so
                    // anything else writing to the clipboard between these calls changes what is
                    // pasted.
                    oRng.Copy(Missing.Value);

                    range.Select();
                    // Paste replaces the content of the Word range with the copied block.
                    range.Paste();

                    // Leaves the loop on success; the finally block still decrements count.
                    break;

                }
                catch (Exception ex)
                {
                    // On the final attempt the full exception text is logged as an error, then the
                    // method throws.
                    if (count == 1)
                    {
                        LogError("-----" + ex.ToString());
                        throw new InvalidOperationException("CopyExcelTable Operation Error.\nCopyExcelTable(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth)");
                    }
                    else
                    {
                        LogWarnig(ex.ToString());
                        // The back-off grows with each failure: with retryCount 5, the waits after
                        // attempts 1 to 4 are 0, 500, 1000 and 1500 ms.
                        Thread.Sleep((retryCount - count) * 500);
                    }
                }
                finally
                {
                    // Runs on success, failure and throw alike, so every pass uses up one attempt.
                    count--;
                }
            }

            #endregion
        }

        /// <summary>
        /// 엑셀 테이블을 복사해서 워드 테이블에 붙여넣기 한다.
        /// </summary>
        /// <param name="range">워드 범위</param>
        /// <param name="sheetName">시트 이름</param>
        /// <param name="rowStart">엑셀 반복 행 시작</param>
        /// <param name="rowEnd">엑셀 반복 행 마지막</param>
        /// <param name="colStart">엑셀 반복 열 시작</param>
        /// <param name="colEnd">엑셀 반복 열 마지막</param>
        /// <param name="cellWidth">셀 넓이</param>
        private void CopyExcelTable(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth, double cellHeight, bool drawTable)
        {

            // Here the sheet lookup sits outside the retry loop, so a bad sheetName fails at once,
            // without retries or logging.
            _Worksheet workSheet = ExcelWorkbook.Sheets[sheetName];

            #region 워드에 붙이기 with exception handling

            int retryCount = 5;
            int count = retryCount;

            while (0 < count)
            {
                try
                {
                    // 셀 서식
                    workSheet.Unprotect("300328");
                    // Borders are drawn only when drawTable is true, and the one-second pause
                    // comes only before that step.
                    if (drawTable)
                    {
                        System.Threading.Thread.Sleep(1000);
                        string startCell = string.Format("{0}{1}", colStart, rowStart);
                        string endCell = string.Format("{0}{1}", colEnd, rowEnd);
                        workSheet.Range[startCell, endCell].Borders.LineStyle =
                            Excel.XlLineStyle.xlContinuous;
                    }

                    workSheet.Columns[colStart + ":" + colEnd, Missing.Value].ColumnWidth = cellWidth;
                    // Sets one height for rows rowStart through rowEnd, such as "3:10", in
                    // addition to the column width.
                    workSheet.Rows[rowStart + ":" + rowEnd, Missing.Value].EntireRow.RowHeight = cellHeight;

                    // 복사
                    Excel.Range oRng = workSheet.get_Range(workSheet.Cells[rowStart, colStart], workSheet.Cells[rowEnd, colEnd]);
                    oRng.Copy(Missing.Value);

                    range.Select();
                    range.Paste();

                    break;

                }
                catch (Exception ex)
                {
                    // Same retry rules as the first overload: five attempts, waits of 0 to 1500
                    // ms, and an error log and exception on the last failure.
                    if (count == 1)
                    {
                        LogError("-----" + ex.ToString());
                        throw new InvalidOperationException("CopyExcelTable Operation Error.\nCopyExcelTable(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth, bool drawTable)");
                    }
                    else
                    {
                        LogWarnig(ex.ToString());
                        Thread.Sleep((retryCount - count) * 500);
                    }
                }
                finally
                {
                    count--;
                }
            }

            #endregion
        }

        /// <summary>
        /// Same as the previous overload without the row height step: borders on request, column
        /// width, then copy and paste.
        /// </summary>
        private void CopyExcelTable(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth, bool drawTable)
        {

            // The lookup is outside the loop, so an unknown sheet name is not retried.
            _Worksheet workSheet = ExcelWorkbook.Sheets[sheetName];

            #region 워드에 붙이기 with exception handling

            int retryCount = 5;
            int count = retryCount;

            while (0 < count)
            {
                try
                {
                    // 셀 서식
                    workSheet.Unprotect("300328");
                    if (drawTable)
                    {
                        System.Threading.Thread.Sleep(1000);
                        string startCell = string.Format("{0}{1}", colStart, rowStart);
                        string endCell = string.Format("{0}{1}", colEnd, rowEnd);
                        workSheet.Range[startCell, endCell].Borders.LineStyle =
                            Excel.XlLineStyle.xlContinuous;
                    }

                    workSheet.Columns[colStart + ":" + colEnd, Missing.Value].ColumnWidth = cellWidth;

                    // 복사
                    Excel.Range oRng = workSheet.get_Range(workSheet.Cells[rowStart, colStart], workSheet.Cells[rowEnd, colEnd]);
                    oRng.Copy(Missing.Value);

                    range.Select();
                    range.Paste();

                    break;

                }
                catch (Exception ex)
                {
                    // The last attempt throws after logging; earlier failures are logged as
                    // warnings and retried after the growing pause.
                    if (count == 1)
                    {
                        LogError("-----" + ex.ToString());
                        throw new InvalidOperationException("CopyExcelTable Operation Error.\nCopyExcelTable(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth, bool drawTable)");
                    }
                    else
                    {
                        LogWarnig(ex.ToString());
                        Thread.Sleep((retryCount - count) * 500);
                    }
                }
                finally
                {
                    count--;
                }
            }

            #endregion
        }
    }
}
