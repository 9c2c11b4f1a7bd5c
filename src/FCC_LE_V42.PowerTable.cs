/*
 * Copies a block of rows from a named sheet of the shared ExcelWorkbook into the Word document at
 * a given Range. Before copying, it reshapes that block on the worksheet: it removes sheet
 * protection, draws borders, sets column widths, fonts and row heights, and hides a chosen row
 * span. It then puts the block on the clipboard and pastes it into Word. The whole sequence runs
 * up to three times, with one-second pauses between passes. Only a failure on the third pass is
 * logged and rethrown. The changes made to the sheet are not undone here.
 */
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Word;
using RadioReport;
using System;
using System.Linq;
using Microsoft.Office.Core;

namespace RadioReportMaker
{
    /// <summary>
    /// Class for V42 of FCC_LE report
    /// </summary>
    partial class FCC_LE_V42 : ReportBase
    {
        /// <summary>
        /// Copy the power tables using a Range object from Excel and paste them into the Word Document.
        /// This function works with the power tables and under normal runtime, there will no time for the function to wait. However there may be excetions after testing and therfore the exception handlers are used to attmpt to paste again.
        /// </summary>
        /// <param name="range"> Range that points to a paragraph in Word where the table should be pasted. </param>
        /// <param name="sheetName"> Excel sheet containing the table to be copied. </param>
        /// <param name="rowStart"> The starting row of the copy. </param>
        /// <param name="rowEnd"> The ending row of the copy. </param>
        /// <param name="colStart"> The starting column of the copy. </param>
        /// <param name="colEnd"> The ending column of the copy. </param>
        /// <param name="hideStart"> First row to hide. </param>
        /// <param name="hideEnd"> Last row to hide. </param>
        /// <param name="cellWidth"> Formats the width of each cell in the table. </param>
        /// <param name="drawTable"> If true, draws the border of the table. </param>
        private void CopyPowerTable(Microsoft.Office.Interop.Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, int hideStart, int hideEnd, double cellWidth, bool drawTable)
        {

            // The sheet lookup sits outside every try block, so an unknown sheetName fails at
            // once, with no retry and no LogError call.
            Worksheet worksheet = ExcelWorkbook.Sheets[sheetName];

            try
            {
                // Unprotecting with the fixed password comes first, since the border, width, font
                // and row changes that follow can be refused on a protected sheet.
                worksheet.Unprotect("300328");
                // With drawTable set, every cell edge in the whole block gets a continuous line
                // after a one-second pause. The header and closing borders below are drawn whether
                // or not this runs.
                if (drawTable)
                {
                    System.Threading.Thread.Sleep(1000);
                    string fromRange = String.Format("{0}{1}", colStart, rowStart);
                    string toRange = String.Format("{0}{1}", colEnd, rowEnd);
                    worksheet.Range[fromRange, toRange].Borders.LineStyle = XlLineStyle.xlContinuous;
                }
                // The header is the three rows starting at rowStart. For example, rowStart 10,
                // colStart "B" and colEnd "Z" give B10:Z12, which gets thin continuous lines on
                // all its outer and inner borders.
                string fromCell = String.Format("{0}{1}", colStart, rowStart);
                string toCell = String.Format("{0}{1}", colEnd, rowStart + 2);
                worksheet.Range[fromCell, toCell].Borders.Weight = XlBorderWeight.xlThin;
                worksheet.Range[fromCell, toCell].Borders.LineStyle = XlLineStyle.xlContinuous;
                // The first row after the header gets only a top edge, which separates the header
                // from the data. Row rowEnd then gets a bottom edge, so the table is closed even
                // when drawTable is false.
                fromCell = String.Format("{0}{1}", colStart, rowStart + 3);
                toCell = String.Format("{0}{1}", colEnd, rowStart + 3);
                worksheet.Range[fromCell, toCell].Borders[XlBordersIndex.xlEdgeTop].Weight = XlBorderWeight.xlThin;
                worksheet.Range[fromCell, toCell].Borders[XlBordersIndex.xlEdgeTop].LineStyle = XlLineStyle.xlContinuous;
                fromCell = String.Format("{0}{1}", colStart, rowEnd);
                toCell = String.Format("{0}{1}", colEnd, rowEnd);
                worksheet.Range[fromCell, toCell].Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlThin;
                worksheet.Range[fromCell, toCell].Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlContinuous;

                // The whole column span is sized first and the fixed columns are adjusted after
                // it; reversing the order would reset them to cellWidth. For example, cellWidth 8
                // gives 6 for G, J, M and Q and 10 for K, N, R and Y. These columns are resized
                // even if they fall outside colStart..colEnd.
                worksheet.Columns[colStart + ":" + colEnd].ColumnWidth = (float)cellWidth;
                worksheet.Columns["G:G"].ColumnWidth = (float)cellWidth - 2;
                worksheet.Columns["J:J"].ColumnWidth = (float)cellWidth - 2;
                worksheet.Columns["M:M"].ColumnWidth = (float)cellWidth - 2;
                worksheet.Columns["Q:Q"].ColumnWidth = (float)cellWidth - 2;
                worksheet.Columns["K:K"].ColumnWidth = (float)cellWidth + 2;
                worksheet.Columns["N:N"].ColumnWidth = (float)cellWidth + 2;
                worksheet.Columns["R:R"].ColumnWidth = (float)cellWidth + 2;
                worksheet.Columns["Y:Y"].ColumnWidth = (float)cellWidth + 2;


                // Data rows from rowStart + 3 lose bold while the three header rows keep theirs.
                // Every row in the block gets size 10 text and a height of 16 points.
                worksheet.Rows[(rowStart + 3) + ":" + (rowEnd)].EntireRow.Font.Bold = 0;
                worksheet.Rows[(rowStart) + ":" + (rowEnd)].EntireRow.Font.Size = 10;
                worksheet.Rows[(rowStart) + ":" + (rowEnd)].EntireRow.RowHeight = 16;
                // Rows hideStart..hideEnd are hidden, not deleted, so their cell values stay on
                // the sheet.
                worksheet.Rows[(hideStart) + ":" + (hideEnd)].EntireRow.Hidden = true;

                // Cells takes a column letter as its second index, so the same colStart and colEnd
                // strings used in the address strings above work here too.
                Microsoft.Office.Interop.Excel.Range excelRange = worksheet.Range[worksheet.Cells[rowStart, colStart], worksheet.Cells[rowEnd, colEnd]];
                // Copy places the block on the system clipboard and Paste reads it back from
                // there. Anything else that writes to the clipboard between the two calls changes
                // what lands in the document.
                excelRange.Copy();
                range.Select();
                // Word's Range.Paste puts the clipboard content at the given range and replaces
                // whatever that range held.
                range.Paste(); // Paste in Word.
            }
            catch (Exception)
            {
                // Any exception from the first pass starts a second, identical pass from the
                // unprotect step. Setters that already ran are simply applied again with the same
                // values.
                try 
                { 
                // The one-second wait comes before the retry begins. With drawTable set, this pass
                // sleeps two seconds in total.
                System.Threading.Thread.Sleep(1000);
                worksheet.Unprotect("300328");
                if (drawTable)
                {
                    System.Threading.Thread.Sleep(1000);
                    string fromRange = String.Format("{0}{1}", colStart, rowStart);
                    string toRange = String.Format("{0}{1}", colEnd, rowEnd);
                    worksheet.Range[fromRange, toRange].Borders.LineStyle = XlLineStyle.xlContinuous;
                }
                string fromCell = String.Format("{0}{1}", colStart, rowStart);
                string toCell = String.Format("{0}{1}", colEnd, rowStart + 2);
                worksheet.Range[fromCell, toCell].Borders.Weight = XlBorderWeight.xlThin;
                worksheet.Range[fromCell, toCell].Borders.LineStyle = XlLineStyle.xlContinuous;
                fromCell = String.Format("{0}{1}", colStart, rowStart + 3);
                toCell = String.Format("{0}{1}", colEnd, rowStart + 3);
                worksheet.Range[fromCell, toCell].Borders[XlBordersIndex.xlEdgeTop].Weight = XlBorderWeight.xlThin;
                worksheet.Range[fromCell, toCell].Borders[XlBordersIndex.xlEdgeTop].LineStyle = XlLineStyle.xlContinuous;
                fromCell = String.Format("{0}{1}", colStart, rowEnd);
                toCell = String.Format("{0}{1}", colEnd, rowEnd);
                worksheet.Range[fromCell, toCell].Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlThin;
                worksheet.Range[fromCell, toCell].Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlContinuous;
                

                worksheet.Columns[colStart + ":" + colEnd].ColumnWidth = (float)cellWidth;
                worksheet.Columns["G:G"].ColumnWidth = (float)cellWidth - 2;
                worksheet.Columns["J:J"].ColumnWidth = (float)cellWidth - 2;
                worksheet.Columns["M:M"].ColumnWidth = (float)cellWidth - 2;
                worksheet.Columns["Q:Q"].ColumnWidth = (float)cellWidth - 2;
                worksheet.Columns["K:K"].ColumnWidth = (float)cellWidth + 2;
                worksheet.Columns["N:N"].ColumnWidth = (float)cellWidth + 2;
                worksheet.Columns["R:R"].ColumnWidth = (float)cellWidth + 2;
                worksheet.Columns["Y:Y"].ColumnWidth = (float)cellWidth + 2;

                worksheet.Rows[(rowStart + 3) + ":" + (rowEnd)].EntireRow.Font.Bold = 0;
                worksheet.Rows[(rowStart) + ":" + (rowEnd)].EntireRow.Font.Size = 10;
                worksheet.Rows[(rowStart) + ":" + (rowEnd)].EntireRow.Font.Size = 10;
                worksheet.Rows[(rowStart) + ":" + (rowEnd)].EntireRow.RowHeight = 16;
                worksheet.Rows[(hideStart) + ":" + (hideEnd)].EntireRow.Hidden = true;

                Microsoft.Office.Interop.Excel.Range excelRange = worksheet.Range[worksheet.Cells[rowStart, colStart], worksheet.Cells[rowEnd, colEnd]];
                excelRange.Copy();
                range.Select();
                range.Paste(); // Paste in Word.
                  }
                catch (Exception)
                {
                    // This is the third and last attempt. If it fails, the error is logged and
                    // thrown to the caller.
                    try
                    {
                        // The third pass repeats the same steps after another wait. Counting every
                        // pause, a call with drawTable set can sleep about five seconds before
                        // giving up, or two seconds without it.
                        System.Threading.Thread.Sleep(1000);
                        worksheet.Unprotect("300328");
                        if (drawTable)
                        {
                            System.Threading.Thread.Sleep(1000);
                            string fromRange = String.Format("{0}{1}", colStart, rowStart);
                            string toRange = String.Format("{0}{1}", colEnd, rowEnd);
                            worksheet.Range[fromRange, toRange].Borders.LineStyle = XlLineStyle.xlContinuous;
                        }
                        string fromCell = String.Format("{0}{1}", colStart, rowStart);
                        string toCell = String.Format("{0}{1}", colEnd, rowStart + 2);
                        worksheet.Range[fromCell, toCell].Borders.Weight = XlBorderWeight.xlThin;
                        worksheet.Range[fromCell, toCell].Borders.LineStyle = XlLineStyle.xlContinuous;
                        fromCell = String.Format("{0}{1}", colStart, rowStart + 3);
                        toCell = String.Format("{0}{1}", colEnd, rowStart + 3);
                        worksheet.Range[fromCell, toCell].Borders[XlBordersIndex.xlEdgeTop].Weight = XlBorderWeight.xlThin;
                        worksheet.Range[fromCell, toCell].Borders[XlBordersIndex.xlEdgeTop].LineStyle = XlLineStyle.xlContinuous;
                        fromCell = String.Format("{0}{1}", colStart, rowEnd);
                        toCell = String.Format("{0}{1}", colEnd, rowEnd);
                        worksheet.Range[fromCell, toCell].Borders[XlBordersIndex.xlEdgeBottom].Weight = XlBorderWeight.xlThin;
                        worksheet.Range[fromCell, toCell].Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlContinuous;

                        worksheet.Columns[colStart + ":" + colEnd].ColumnWidth = (float)cellWidth;
                        worksheet.Columns["G:G"].ColumnWidth = (float)cellWidth - 2;
                        worksheet.Columns["J:J"].ColumnWidth = (float)cellWidth - 2;
                        worksheet.Columns["M:M"].ColumnWidth = (float)cellWidth - 2;
                        worksheet.Columns["Q:Q"].ColumnWidth = (float)cellWidth - 2;
                        worksheet.Columns["K:K"].ColumnWidth = (float)cellWidth + 2;
                        worksheet.Columns["N:N"].ColumnWidth = (float)cellWidth + 2;
                        worksheet.Columns["R:R"].ColumnWidth = (float)cellWidth + 2;
                        worksheet.Columns["Y:Y"].ColumnWidth = (float)cellWidth + 2;

                        worksheet.Rows[(rowStart + 3) + ":" + (rowEnd)].EntireRow.Font.Bold = 0;
                        worksheet.Rows[(rowStart) + ":" + (rowEnd)].EntireRow.Font.Size = 10;
                        worksheet.Rows[(rowStart) + ":" + (rowEnd)].EntireRow.Font.Size = 10;
                        worksheet.Rows[(rowStart) + ":" + (rowEnd)].EntireRow.RowHeight = 16;
                        worksheet.Rows[(hideStart) + ":" + (hideEnd)].EntireRow.Hidden = true;

                        Microsoft.Office.Interop.Excel.Range excelRange = worksheet.Range[worksheet.Cells[rowStart, colStart], worksheet.Cells[rowEnd, colEnd]];
                        excelRange.Copy();
                        range.Select();
                        range.Paste(); // Paste in Word.
                    }
                    catch (Exception e)
                    {
                        // Only the exception from the third pass is logged; those from the first
                        // two passes are discarded.
                        LogError("-----" + e.ToString());
                        // The bare throw rethrows the third-pass exception with its original stack
                        // trace.
                        throw;
                    }
                }
            }

        }

    }
}
