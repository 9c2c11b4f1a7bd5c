/*
 * Moves a block of cells from a named worksheet of the shared ExcelWorkbook into a Word range
 * through the clipboard, after changing the sheet's layout. The sheet is unprotected, optionally
 * given continuous borders over the block, its columns set to one width and a span of rows hidden,
 * and then the block is copied and pasted over the Word range. None of these changes is undone
 * afterwards, so the sheet stays unprotected with those rows hidden.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Word = Microsoft.Office.Interop.Word;
using System.Drawing.Imaging;

using RadioReport;
using Microsoft.Office.Interop.Excel;
using System.Runtime.CompilerServices;

namespace RadioReportMaker
{
    partial class FCC_LE_V40 : ReportBase
    {
        /// <summary>
        /// Copies an Excel cell block into a Word range. It makes up to three attempts, each
        /// repeating every step from the start. Exceptions from the first two attempts are
        /// discarded. A third failure is logged and rethrown.
        /// </summary>
        private void CopyOCBTable(Word.Range range,
       string sheetName,
       int rowStart,
       int rowEnd,
       string colStart,
       string colEnd,
       int hideStart,
       int hideEnd,
       double cellWidth,
        bool drawTable = false)
        {
            // The sheet lookup is outside every try, so a sheet name that doesn't resolve fails at
            // once, with no retry and no log entry.
            Microsoft.Office.Interop.Excel._Worksheet workSheet = ExcelWorkbook.Sheets[sheetName];
            try
            {
                workSheet.Unprotect("300328");
                if (drawTable)
                {
                    System.Threading.Thread.Sleep(1000);
                    // With colStart "B", rowStart 3, colEnd "F" and rowEnd 12, the bordered block
                    // is B3:F12.
                    String startCell = string.Format("{0}{1}", colStart, rowStart);
                    String endCell = string.Format("{0}{1}", colEnd, rowEnd);
                    workSheet.Range[startCell, endCell].Borders.LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
                }
                workSheet.Columns[$"{colStart}:{colEnd}"].ColumnWidth = (float)cellWidth;
                // Rows hideStart through hideEnd are hidden as whole rows, and they may lie inside
                // or outside the copied block.
                workSheet.Rows[$"{hideStart}:{hideEnd}"].EntireRow.Hidden = true;
                // Cells accepts the column letter as its second index, so the copied block has the
                // same corners as the bordered one.
                var sourceRange = workSheet.Range[workSheet.Cells[rowStart, colStart], workSheet.Cells[rowEnd, colEnd]];
                // Copy puts the block on the clipboard and Paste puts that clipboard content into
                // the Word range, so anything else that writes to the clipboard in between changes
                // what lands in the document.
                sourceRange.Copy();
                range.Select();
                range.Paste();

            }
            catch (Exception)
            {

                try
                {
                    // Each retry waits one second and then reruns every step; setting the width
                    // and hiding the rows again gives the same result as a single pass.
                    System.Threading.Thread.Sleep(1000);
                    workSheet.Unprotect("300328");
                    if (drawTable)
                    {
                        System.Threading.Thread.Sleep(1000);
                        String startCell = string.Format("{0}{1}", colStart, rowStart);
                        String endCell = string.Format("{0}{1}", colEnd, rowEnd);

                        workSheet.Range[startCell, endCell].Borders.LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
                    }

                    workSheet.Columns[$"{colStart}:{colEnd}"].ColumnWidth = (float)cellWidth;

                    workSheet.Rows[$"{hideStart}:{hideEnd}"].EntireRow.Hidden = true;
                    var sourceRange = workSheet.Range[workSheet.Cells[rowStart, colStart], workSheet.Cells[rowEnd, colEnd]];
                    sourceRange.Copy();
                    range.Select();
                    range.Paste();

                }
                catch (Exception)
                {
                    try
                    {
                        System.Threading.Thread.Sleep(1000);
                        workSheet.Unprotect("300328");
                        if (drawTable)
                        {
                            System.Threading.Thread.Sleep(1000);
                            String startCell = string.Format("{0}{1}", colStart, rowStart);
                            String endCell = string.Format("{0}{1}", colEnd, rowEnd);


                            workSheet.Range[startCell, endCell].Borders.LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
                        }

                        workSheet.Columns[$"{colStart}:{colEnd}"].ColumnWidth = (float)cellWidth;

                        workSheet.Rows[$"{hideStart}:{hideEnd}"].EntireRow.Hidden = true;
                        var sourceRange = workSheet.Range[workSheet.Cells[rowStart, colStart], workSheet.Cells[rowEnd, colEnd]];
                        sourceRange.Copy();
                        range.Select();
                        range.Paste();
                    }
                    catch (Exception e1)
                    {
                        LogError("-----" + e1.ToString());
                        // A bare throw passes the third attempt's exception to the caller with its
                        // original stack trace.
                        throw;
                    }
                }

            }



        }
    }
}
