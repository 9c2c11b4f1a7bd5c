/*
 * Copies a summary block from the "General Information 3" Excel sheet into a Word range, retrying
 * the whole sequence up to five times. Each attempt unprotects the sheet, optionally borders
 * A3:J10, writes the AC value into row 10, sets column widths, then copies and pastes the block.
 */
using System;
using System.Linq;

using Word = Microsoft.Office.Interop.Word;
using Excel = Microsoft.Office.Interop.Excel;

namespace RadioReportMaker
{
	partial class FCC_LE_V40 : ReportBase
	{
		#region [+] private methods2
		/// <summary>
		/// Excel 표의 특정 범위를 복사하여 Word 문서에 붙여넣기 한다.
		/// Main Table -> A3:J10 범위를 복사.
		/// </summary>
		private void CopySummaryTableFccIc(Word.Range range, string AcValue, int additionalNoteRowCount, string valCol, bool drawTable)
		{
			Excel._Worksheet sheet = ExcelWorkbook.Sheets["General Information 3"];
			// A successful attempt reaches the break below and exits; a caught failure continues
			// to the next attempt.
			for (int i = 0; i < 5; i++)
			{
				try
				{
					sheet.Unprotect("300328");
					if (drawTable)
					{
						System.Threading.Thread.Sleep(1000);
						//Main Result Table.
						string range_start = string.Format("{0}{1}", "A", 3);
						string range_end = string.Format("{0}{1}", "J", 10);
						sheet.Range[range_start, range_end].Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
					}

					Excel.Range acCell = sheet.Cells[10, valCol];
					acCell.Value2 = AcValue;

					//ModificationInTable;
					sheet.Columns["A:B"].ColumnWidth = 12f;
					sheet.Columns["C:H"].ColumnWidth = 7f;
					sheet.Columns["I:J"].ColumnWidth = 4f;

					// The copy area grows with the note rows: a count of 2 copies A3:J12.
					Excel.Range copyArea = sheet.Range[sheet.Cells[3, "A"], sheet.Cells[10 + additionalNoteRowCount, "J"]];
					copyArea.Copy(System.Reflection.Missing.Value);
					range.Select();
					range.Paste();
				}
				catch (Exception e)
				{
					// On the fifth failed attempt the error is logged and an exception is thrown,
					// ending the retries.
					if (i == 4)
					{
						LogError("-----" + e.ToString());
						throw new InvalidOperationException("CopyExcelTable Operation Error.\nCopyExcelTable(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth, bool drawTable)");
					}

					LogWarnig(e.ToString());
					// Waits 0, 500, 1000, then 1500 ms, so the first retry starts at once.
					System.Threading.Thread.Sleep(i * 500);
					continue;
				}
				break;
			}
		}
		#endregion
	}
}
