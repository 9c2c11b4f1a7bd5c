/*
 * Copies a block of worksheet cells from the open workbook into a given Word range through the
 * clipboard, in two variants. One rewrites numeric zeros in the block's last column as text first.
 * The other writes a caller value into the last row and extends the copy over extra note rows.
 * Both unprotect the sheet, may draw borders and set column widths, then copy and paste. Each
 * makes up to five attempts, logging a warning after each failure and throwing after the last.
 */
using System;
using System.Reflection;
using System.Threading;
using System.IO;

using Word = Microsoft.Office.Interop.Word;
using Excel = Microsoft.Office.Interop.Excel;


namespace RadioReportMaker
{
    partial class FCC_LE_V50 : ReportBase
    {
        /// <summary>
        /// 엑셀 테이블을 특정 범위에 붙여넣고 데이터를 복사 
        /// CopyExcelTableToWord 함수에서 포멧이 조금 다른 버전
        /// </summary>
        private void CopyExcelTableZeroInteger(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth, bool drawTable)
        {
            // Looked up once; every retry below reuses this same worksheet object.
            Excel._Worksheet tableWorksheet = ExcelWorkbook.Sheets[sheetName];

            //오류를 대비하여 5회시도
            //시도시 이미 작업중이라는 overflow 예외 발생함
            int iMaxOverflowRetry = 5;
            // Runs at most five times. The break at the bottom ends it after the first attempt
            // that gets through the paste.
            for (int i = 0; i < iMaxOverflowRetry; ++i)
            {
                try
                {
                    tableWorksheet.Unprotect("<SHEET_PASSWORD>");

                    if (drawTable == true)
                    {
                        Thread.Sleep(1000);
                        string rngS = $"{colStart}{rowStart}";
                        string rngE = $"{colEnd}{rowEnd}";
                        // Draws continuous borders over the whole block, for example A3:F10 for
                        // colStart "A", rowStart 3, colEnd "F", rowEnd 10.
                        tableWorksheet.Range[rngS, rngE].Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                    }

                    for (int rowCnt = rowStart; rowCnt <= rowEnd; ++rowCnt)
                    {
                        Excel.Range cell;
                        // Only the last column is checked, one cell per row. With rowStart 3,
                        // rowEnd 5 and colEnd "F", that is F3, F4 and F5.
                        cell = tableWorksheet.Cells[rowCnt, colEnd];

                        if (cell.Value2 != null)
                        {
                            if (cell.Value2.GetType() == typeof(System.Double))
                            {
                                double cellNumber = cell.Value2;
                                if (cellNumber == 0)
                                {
                                    // The leading apostrophe makes Excel store the zero as text.
                                    // The cell then shows a literal 0 instead of going through its
                                    // number format. Empty and non-numeric cells are left as they
                                    // are.
                                    cell.set_Value(Missing.Value, "'0");
                                }
                            }
                        }
                    }
                    // Widens or narrows every column from colStart to colEnd to the same width
                    // before copying.
                    tableWorksheet.Columns[colStart + ":" + colEnd].ColumnWidth = cellWidth;

                    Excel.Range tablerange = tableWorksheet.get_Range(tableWorksheet.Cells[rowStart, colStart], tableWorksheet.Cells[rowEnd, colEnd]);
                    tablerange.Copy();

                    range.Select();
                    // Pastes at the Word range. Because the copy and the paste share the
                    // clipboard, they must stay in this order.
                    range.Paste();
                }
                catch (Exception exM)
                {
                    // On the fifth failure the exception is logged as an error and replaced by an
                    // InvalidOperationException, so the caller sees no partial result.
                    if (i == iMaxOverflowRetry - 1)
                    {
                        LogError("-----"+exM.ToString());
                        throw new InvalidOperationException("CopyExcelTable Operation Error." +
                        "\nCopyExcelTable(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth, bool drawTable)");
                    }
                    else
                    {
                        LogWarnig(exM.ToString());
                        // Waits longer after each failure: 0, 500, 1000 and 1500 ms after attempts
                        // one to four. Each retry redoes every step, including the unprotect and
                        // the borders.
                        Thread.Sleep(i * 500);
                        continue;
                    }
                }
                break;
            }
        }

        /// <summary>
        /// 엑셀 테이블을 특정 범위에 붙여넣고 데이터를 복사 
        /// No. of Verified Items, No. of filled additional columns in notes 추가
        /// </summary>
        private void CopyExcelTestSummaryTable(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth, string AcValue, int additionalNoteRowCount, string valCol,bool drawTable)
        {
            Excel._Worksheet tableWorksheet = ExcelWorkbook.Sheets[sheetName];

            //오류를 대비하여 5회시도
            //시도시 이미 작업중이라는 overflow 예외 발생함
            int iMaxOverflowRetry = 5;
            for (int i = 0; i < iMaxOverflowRetry; ++i)
            {
                try
                {
                    tableWorksheet.Unprotect("<SHEET_PASSWORD>");

                    if (drawTable == true)
                    {
                        Thread.Sleep(1000);
                        string rngS = $"{colStart}{rowStart}";
                        string rngE = $"{colEnd}{rowEnd}";
                        tableWorksheet.Range[rngS, rngE].Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                    }

                    Excel.Range valueRng = tableWorksheet.Cells[rowEnd, valCol];
                    // Writes the caller's value into the last table row at column valCol, before
                    // the copy, so the pasted table carries it.
                    valueRng.Value2 = AcValue;
                    tableWorksheet.Columns[colStart + ":" + colEnd].ColumnWidth = cellWidth;
                    // The copied block reaches past rowEnd by additionalNoteRowCount rows. For
                    // example, rowEnd 10 with two note rows copies through row 12, while borders
                    // stay on rows up to 10.
                    Excel.Range tablerange = tableWorksheet.get_Range(tableWorksheet.Cells[rowStart, colStart],tableWorksheet.Cells[rowEnd + additionalNoteRowCount, colEnd]);
                    tablerange.Copy();
                    
                    range.Select();
                    range.Paste();
                }
                catch (Exception exM)
                {
                    if (i == iMaxOverflowRetry - 1)
                    {
                        LogError("-----" + exM.ToString());
                        throw new InvalidOperationException("CopyExcelTable Operation Error." +
                        "\nCopyExcelTable(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth, bool drawTable)");
                    }
                    else
                    {
                        LogWarnig(exM.ToString());
                        Thread.Sleep(i * 500);
                        continue;
                    }
                }
                break;
            }
        }
    }
}
