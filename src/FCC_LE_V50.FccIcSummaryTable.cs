/*
 * Copies a summary table from the workbook's "General Information 3" sheet into a Word range. Each
 * attempt unprotects the sheet and, if asked, draws borders on A3:J10. It then writes AcValue into
 * row 10, sets the column widths, and copies rows 3 onward to paste at the given Word range.
 */
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Interop.Excel;
using System;
using System.Linq;
using System.Reflection;
using System.Windows;
using RadioReport;
using System.Threading;

namespace RadioReportMaker
{
    partial class FCC_LE_V50 : ReportBase
    {
        private void CopySummaryTableFccIc(Microsoft.Office.Interop.Word.Range range, string AcValue, int additionalNoteRowCount, string valCol, bool drawTable)
        {
            Microsoft.Office.Interop.Excel.Worksheet sheet = ExcelWorkbook.Sheets["General Information 3"];
            // There are up to five attempts. After a failure the wait is trycount*500 ms, which
            // gives 0, 500, 1000 and 1500 ms.
            for (int trycount = 0; trycount < 5; trycount++)
            {
                try
                {
                    sheet.Unprotect("300328");
                    if (drawTable)
                    {
                        System.Threading.Thread.Sleep(1000);
                        string startCell = string.Format("{0}{1}", "A", 3);
                        string endCell = string.Format("{0}{1}", "J", 10);
                        sheet.Range[startCell, endCell].Borders.LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
                    }
                    // valCol picks which column of row 10 receives AcValue.
                    Microsoft.Office.Interop.Excel.Range valueCell = sheet.Cells[10, valCol];
                    valueCell.Value2 = AcValue;

                    sheet.Columns["A:B", Missing.Value].ColumnWidth = 12f;
                    sheet.Columns["C:H", Missing.Value].ColumnWidth = 7f;
                    sheet.Columns["I:J", Missing.Value].ColumnWidth = 4f;
                    // The copied block spans A3 to J(10 + additionalNoteRowCount), so two note
                    // rows give A3:J12.
                    var rng = sheet.Range[sheet.Cells[3, "A"], sheet.Cells[10 + additionalNoteRowCount, "J"]];
                    rng.Copy(Missing.Value);

                    range.Select();
                    // Paste inserts what the preceding Copy put on the clipboard.
                    range.Paste();
                    return;
                }
                catch (Exception e)
                {
                    // Only the fifth failure logs an error and throws; earlier ones are logged as
                    // warnings and retried.
                    if (trycount == 4)
                    {
                        LogError("-----" + e.ToString());
                        throw new System.InvalidOperationException("CopyExcelTable Operation Error.\nCopyExcelTable(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth, bool drawTable)");
                    }
                    LogWarnig(e.ToString());
                    System.Threading.Thread.Sleep(trycount * 500);
                }
            }
        } 
    }
}
