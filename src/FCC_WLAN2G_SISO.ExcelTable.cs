using System;
using System.Threading;
using Excel = Microsoft.Office.Interop.Excel;
using Word = Microsoft.Office.Interop.Word;

namespace RadioReportMaker
{
    partial class FCC_WLAN2G_SISO : ReportBase
    {
        #region CopyExcelTable
        /// <summary>
        /// Excel Sheet에 있는 범위의 내용을 클립보드로 복사 후 Word에 붙여넣기
        /// AcessDenied 방지를 위해 5번 수행, 지연을 건다
        /// </summary>
        /// <param name="range">타겟 Word Range</param>
        /// <param name="sheetName">추출 대상 Sheet name</param>
        /// <param name="rowStart">추출 대상 Excel Sheet에서의 시작 Row index</param>
        /// <param name="rowEnd">추출 대상 Excel sheet에서의 마지막 row index</param>
        /// <param name="colStart">추출 대상 Excel Sheet에서의 시작 Column index</param>
        /// <param name="colEnd">추출 대상 Excel sheet에서의 마지막 Column index</param>
        /// <param name="cellWidth">Cell Width</param>
        private void CopyExcelTable(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth)
        {
            for (int i = 0; i < 5; i++)
            {
                try
                {
                    // The sheet lookup sits inside the try, so an unknown sheetName is retried
                    // five times like any other failure before the exception is thrown.
                    Excel._Worksheet activeWorkSheet = ExcelWorkbook.Sheets[sheetName];
                    // Unprotect must come before the width and border changes, because a protected
                    // sheet rejects formatting changes.
                    activeWorkSheet.Unprotect("300328"); //워크 시트 보호 해제
                    Thread.Sleep(500);
                    // Widths are applied before the copy so the pasted Word table carries them.
                    // Columns takes a letter span, for example colStart "B" and colEnd "F" give
                    // "B:F".
                    activeWorkSheet.Columns[$"{colStart}:{colEnd}"].ColumnWidth = cellWidth;
                    // The address is column letters followed by the row number, for example "B"
                    // and 3 give "B3".
                    string rangeStart = $"{colStart}{rowStart}";
                    string rangeEnd = $"{colEnd}{rowEnd}";
                    activeWorkSheet.Range[rangeStart, rangeEnd].Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                    // Cells accepts a column letter as its second index, so the same letter
                    // arguments address the copied block.
                    Excel.Range tableRange = activeWorkSheet.Range[activeWorkSheet.Cells[rowStart, colStart], activeWorkSheet.Cells[rowEnd, colEnd]];
                    // Copy goes through the clipboard, and Paste below inserts whatever the
                    // clipboard holds at that moment.
                    tableRange.Copy(Type.Missing);
                    range.Select();
                    range.Paste();
                }
                catch (Exception ex)
                {
                    // Only the fifth failure is logged as an error and rethrown as
                    // InvalidOperationException. Earlier failures are logged as warnings and the
                    // whole sequence runs again from the unprotect step.
                    if (i == 4)
                    {
                        this.LogError($"-----{ex.ToString()}");
                        throw new InvalidOperationException("CopyExcelTable Operation Error.\nCopyExcelTable(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth)");
                    }
                    
                    this.LogWarnig(ex.ToString());
                    // Backoff grows with the attempt index: 0 ms after the first failure, then
                    // 500, 1000 and 1500 ms, so the four waits add up to 3 seconds across the five
                    // attempts.
                    Thread.Sleep(i * 500);
                    continue;
                }
                // Reached only when every step succeeded, so a successful attempt is never
                // repeated.
                break;
            }
        }

        /// <summary>
        /// Excel Sheet에 있는 범위의 내용을 클립보드로 복사 후 Word에 붙여넣기
        /// AcessDenied 방지를 위해 5번 수행, 지연을 건다
        /// </summary>
        /// <param name="range">타겟 Word Range</param>
        /// <param name="sheetName">추출 대상 Sheet name</param>
        /// <param name="rowStart">추출 대상 Excel Sheet에서의 시작 Row index</param>
        /// <param name="rowEnd">추출 대상 Excel sheet에서의 마지막 row index</param>
        /// <param name="colStart">추출 대상 Excel Sheet에서의 시작 Column index</param>
        /// <param name="colEnd">추출 대상 Excel sheet에서의 마지막 Column index</param>
        /// <param name="cellWidth">Cell Width</param>
        /// <param name="cellHeight">Cell Height</param>
        /// <param name="drawTable">테이블 삽입 유무</param>
        private void CopyExcelTable(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth, double cellHeight, bool drawTable)
        {
            // Unlike the first overload, the sheet is looked up outside the retry loop, so a
            // missing sheet fails at once without retries.
            Excel._Worksheet activeWorkSheet = ExcelWorkbook.Sheets[sheetName];
            for (int i = 0; i < 5; i++)
            {
                try
                {
                    activeWorkSheet.Unprotect("300328"); //워크 시트 보호 해제
                    string rangeStart;
                    string rangeEnd;
                    // Borders and the extra one-second wait apply only when drawTable is true.
                    // Otherwise the cells keep whatever borders they already have.
                    if (drawTable)
                    {
                        Thread.Sleep(1000);
                        rangeStart = $"{colStart}{rowStart}";
                        rangeEnd = $"{colEnd}{rowEnd}";
                        activeWorkSheet.Range[rangeStart, rangeEnd].Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                    }
                    activeWorkSheet.Columns[$"{colStart}:{colEnd}"].ColumnWidth = cellWidth;
                    // Every row from rowStart to rowEnd gets the same height, and this is set
                    // before the copy so the paste reflects it.
                    activeWorkSheet.Rows[$"{rowStart}:{rowEnd}"].EntireRow.RowHeight = cellHeight;
                    Excel.Range tableRange = activeWorkSheet.Range[activeWorkSheet.Cells[rowStart, colStart], activeWorkSheet.Cells[rowEnd, colEnd]];
                    tableRange.Copy(Type.Missing);
                    range.Select();
                    range.Paste();
                }
                catch (Exception ex)
                {
                    if (i == 4)
                    {
                        this.LogError($"-----{ex.ToString()}");
                        throw new InvalidOperationException("CopyExcelTable Operation Error.\nCopyExcelTable(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth, bool drawTable)");
                    }
                    
                    this.LogWarnig(ex.ToString());
                    Thread.Sleep(i * 500);
                    continue;
                }
                break;
            }
        }

        /// <summary>
        /// Excel Sheet에 있는 범위의 내용을 클립보드로 복사 후 Word에 붙여넣기
        /// AcessDenied 방지를 위해 5번 수행, 지연을 건다
        /// </summary>
        /// <param name="range">타겟 Word Range</param>
        /// <param name="sheetName">추출 대상 Sheet name</param>
        /// <param name="rowStart">추출 대상 Excel Sheet에서의 시작 Row index</param>
        /// <param name="rowEnd">추출 대상 Excel sheet에서의 마지막 row index</param>
        /// <param name="colStart">추출 대상 Excel Sheet에서의 시작 Column index</param>
        /// <param name="colEnd">추출 대상 Excel sheet에서의 마지막 Column index</param>
        /// <param name="cellWidth">Cell Width</param>
        /// <param name="drawTable">테이블 삽입 유무</param>
        private void CopyExcelTable(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth, bool drawTable)
        {
            // The sheet is resolved once outside the loop, so a lookup failure is not retried.
            Excel._Worksheet activeWorkSheet = ExcelWorkbook.Sheets[sheetName];
            for (int i = 0; i < 5; i++)
            {
                try
                {
                    activeWorkSheet.Unprotect("300328"); //워크 시트 보호 해제
                    string rangeStart;
                    string rangeEnd;
                    // When drawTable is false, only the column widths change before the copy, and
                    // row heights are left as they are.
                    if (drawTable)
                    {
                        Thread.Sleep(1000);
                        rangeStart = $"{colStart}{rowStart}";
                        rangeEnd = $"{colEnd}{rowEnd}";
                        activeWorkSheet.Range[rangeStart, rangeEnd].Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                    }
                    activeWorkSheet.Columns[$"{colStart}:{colEnd}"].ColumnWidth = cellWidth;
                    Excel.Range tableRange = activeWorkSheet.Range[activeWorkSheet.Cells[rowStart, colStart], activeWorkSheet.Cells[rowEnd, colEnd]];
                    tableRange.Copy(Type.Missing);
                    range.Select();
                    range.Paste();
                }
                catch (Exception ex)
                {
                    if (i == 4)
                    {
                        this.LogError($"-----{ex.ToString()}");
                        throw new InvalidOperationException("CopyExcelTable Operation Error.\nCopyExcelTable(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth, bool drawTable)");
                    }

                    this.LogWarnig(ex.ToString());
                    Thread.Sleep(i * 500);
                    continue;
                }
                break;
            }
        }
        #endregion
    }
}
