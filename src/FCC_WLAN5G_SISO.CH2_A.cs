/*
 * Fills bookmarks in a Word report with a data-rate string and with tables copied from an Excel
 * worksheet, for four bands in turn: B1, B2A, B2C and B3. Each band first writes
 * WorstCaseDataRate[0] into its DATARATE bookmark, then pastes its LOW, MID and HIGH table blocks.
 * Fixed blocks use hard-coded rows, while variable blocks take their bottom row from
 * GetRadiatedTable2 over a row window. B1 and B2A copy from the passed sheet through the
 * clipboard; B2C and B3 go through CopyExcelTable with the "WLAN 5G_radiated" sheet name. A
 * missing bookmark ends the run with false, and whatever was pasted before it stays in the
 * document.
 */
using System;
using System.Linq;
using System.Reflection;

using Microsoft.Office.Interop;

using Excel = Microsoft.Office.Interop.Excel;
using Word = Microsoft.Office.Interop.Word;

namespace RadioReportMaker
{
    partial class FCC_WLAN5G_SISO : ReportBase
    {
        /// <summary>
        /// Expects the sheet to hold each band's blocks at the fixed rows below, in the column
        /// groups A:J, L:U and W:AF, with LOW on the left, MID in the middle and HIGH on the right.
        /// </summary>
        private bool CH2_A(Excel._Worksheet sheet)
        {
            Word.Range bookmarkRange = null;
            Excel.Range tableExcelRange = null;
            // The starting value is never read, because every use of lastRow comes after a
            // GetRadiatedTable2 assignment.
            int lastRow = 1;

            // CH2_A_B1_DATARATE
            bookmarkRange = GetBookMarkRange("CH2_A_B1_DATARATE");
            // A null range means the bookmark is absent from the document, so nothing after this
            // point is written.
            if (bookmarkRange == null)
            {
                return false;
            }
            // Only the first element is read, and all four bands use it, so the array needs at
            // least one entry or indexing throws IndexOutOfRangeException.
            bookmarkRange.Text = this.WorstCaseDataRate[0];

            // CH2_A_B1_TABLE_LOW1
            LogDebug("Copy Table to Table " + "CH2_A_B1_TABLE_LOW1");
            bookmarkRange = GetBookMarkRange("CH2_A_B1_TABLE_LOW1");
            if (bookmarkRange == null)
            {
                return false;
            }

            // The width is set on the sheet just before each copy, so the copied block carries
            // width 7.3 for every column in the group.
            sheet.Columns["A:J"].ColumnWidth = 7.3;
            // LOW1 is a fixed eight-row block, A28:J35, whose size does not depend on the data.
            tableExcelRange = sheet.Range[sheet.Cells[28, "A"], sheet.Cells[35, "J"]];
            tableExcelRange.Copy();
            
            // Paste takes whatever the clipboard holds from the most recent Copy, so Copy must
            // stay directly before this pair with nothing copied in between.
            bookmarkRange.Select();
            bookmarkRange.Paste();

            // CH2_A_B1_TABLE_LOW2
            LogDebug("Copy Table to Table " + "CH2_A_B1_TABLE_LOW2");
            bookmarkRange = GetBookMarkRange("CH2_A_B1_TABLE_LOW2");
            if (bookmarkRange == null)
            {
                return false;
            }

            sheet.Columns["A:J"].ColumnWidth = 7.3;
            // The window of rows 39–58 is scanned with columns B to J and C passed in. The
            // returned row becomes the bottom of the copied range, which starts at row 37, two
            // rows above the window.
            lastRow = GetRadiatedTable2(sheet, 39, 58, "B", "J", "C");
            // For example, if GetRadiatedTable2 returns 45, the range A37:J45 is copied.
            tableExcelRange = sheet.Range[sheet.Cells[37, "A"], sheet.Cells[lastRow, "J"]];
            tableExcelRange.Copy();
            
            bookmarkRange.Select();
            bookmarkRange.Paste();

            // CH2_A_B1_TABLE_MID
            LogDebug("Copy Table to Table " + "CH2_A_B1_TABLE_MID");
            bookmarkRange = GetBookMarkRange("CH2_A_B1_TABLE_MID");
            if (bookmarkRange == null)
            {
                return false;
            }

            sheet.Columns["L:U"].ColumnWidth = 7.3;
            // The MID window ends at row 59, one row lower than the LOW2 and HIGH windows of this
            // band.
            lastRow = GetRadiatedTable2(sheet, 39, 59, "M", "U", "N");
            // The row string takes the form "n:n", so a lastRow of 47 gives "47:47" and selects
            // only that row, which is made visible before the copy.
            sheet.Rows[(lastRow.ToString()) + ":" + (lastRow.ToString()), Type.Missing].EntireRow.Hidden = false;
            tableExcelRange = sheet.Range[sheet.Cells[37, "L"], sheet.Cells[lastRow, "U"]];
            tableExcelRange.Copy();
            
            bookmarkRange.Select();
            bookmarkRange.Paste();

            // CH2_A_B1_TABLE_HIGH
            LogDebug("Copy Table to Table " + "CH2_A_B1_TABLE_HIGH");
            bookmarkRange = GetBookMarkRange("CH2_A_B1_TABLE_HIGH");
            if (bookmarkRange == null)
            {
                return false;
            }

            sheet.Columns["W:AF"].ColumnWidth = 7.3;
            lastRow = GetRadiatedTable2(sheet, 39, 58, "X", "AF", "Y");
            sheet.Rows[(lastRow.ToString()) + ":" + (lastRow.ToString()), Type.Missing].EntireRow.Hidden = false;
            tableExcelRange = sheet.Range[sheet.Cells[37, "W"], sheet.Cells[lastRow, "AF"]];
            tableExcelRange.Copy();
            
            bookmarkRange.Select();
            bookmarkRange.Paste();

            // CH2_A_B2A_DATARATE
            bookmarkRange = GetBookMarkRange("CH2_A_B2A_DATARATE");
            if (bookmarkRange == null)
            {
                return false;
            }
            // B2A writes the same first data-rate entry as B1.
            bookmarkRange.Text = this.WorstCaseDataRate[0];

            // CH2_A_B2A_TABLE_LOW
            LogDebug("Copy Table to Table " + "CH2_A_B2A_TABLE_LOW");
            bookmarkRange = GetBookMarkRange("CH2_A_B2A_TABLE_LOW");
            if (bookmarkRange == null)
            {
                return false;
            }

            sheet.Columns["A:J"].ColumnWidth = 7.3;
            // The B2A window covers rows 73–92, and its copied range starts at header row 71.
            lastRow = GetRadiatedTable2(sheet, 73, 92, "B", "J", "C");
            sheet.Rows[(lastRow.ToString()) + ":" + (lastRow.ToString()), Type.Missing].EntireRow.Hidden = false;
            tableExcelRange = sheet.Range[sheet.Cells[71, "A"], sheet.Cells[lastRow, "J"]];
            tableExcelRange.Copy();
            
            bookmarkRange.Select();
            bookmarkRange.Paste();

            // CH2_A_B2A_TABLE_MID
            LogDebug("Copy Table to Table " + "CH2_A_B2A_TABLE_MID");
            bookmarkRange = GetBookMarkRange("CH2_A_B2A_TABLE_MID");
            if (bookmarkRange == null)
            {
                return false;
            }

            sheet.Columns["L:U"].ColumnWidth = 7.3;
            lastRow = GetRadiatedTable2(sheet, 73, 92, "M", "U", "N");
            sheet.Rows[(lastRow.ToString()) + ":" + (lastRow.ToString()), Type.Missing].EntireRow.Hidden = false;
            tableExcelRange = sheet.Range[sheet.Cells[71, "L"], sheet.Cells[lastRow, "U"]];
            tableExcelRange.Copy();
            
            bookmarkRange.Select();
            bookmarkRange.Paste();

            // CH2_A_B2A_TABLE_HIGH1
            LogDebug("Copy Table to Table " + "CH2_A_B2A_TABLE_HIGH1");
            bookmarkRange = GetBookMarkRange("CH2_A_B2A_TABLE_HIGH1");
            if (bookmarkRange == null)
            {
                return false;
            }

            sheet.Columns["W:AF"].ColumnWidth = 7.3;
            // HIGH1 is a fixed block, W62:AF69, lying between the B1 tables and the B2A window.
            tableExcelRange = sheet.Range[sheet.Cells[62, "W"], sheet.Cells[69, "AF"]];
            tableExcelRange.Copy();
            
            bookmarkRange.Select();
            bookmarkRange.Paste();

            // CH2_A_B2A_TABLE_HIGH2
            LogDebug("Copy Table to Table " + "CH2_A_B2A_TABLE_HIGH2");
            bookmarkRange = GetBookMarkRange("CH2_A_B2A_TABLE_HIGH2");
            if (bookmarkRange == null)
            {
                return false;
            }

            // The HIGH2 column width is set again even though HIGH1 just set the same columns.
            sheet.Columns["W:AF"].ColumnWidth = 7.3;
            lastRow = GetRadiatedTable2(sheet, 73, 92, "X", "AF", "Y");
            sheet.Rows[(lastRow.ToString()) + ":" + (lastRow.ToString()), Type.Missing].EntireRow.Hidden = false;
            tableExcelRange = sheet.Range[sheet.Cells[71, "W"], sheet.Cells[lastRow, "AF"]];
            tableExcelRange.Copy();
            
            bookmarkRange.Select();
            bookmarkRange.Paste();

            // CH2_A_B2C_DATARATE
            bookmarkRange = GetBookMarkRange("CH2_A_B2C_DATARATE");
            if (bookmarkRange == null)
            {
                return false;
            }
            bookmarkRange.Text = this.WorstCaseDataRate[0];

            // CH2_A_B2C_TABLE_LOW1
            LogDebug("Copy Table to Table " + "CH2_A_B2C_TABLE_LOW1");
            bookmarkRange = GetBookMarkRange("CH2_A_B2C_TABLE_LOW1");
            if (bookmarkRange == null)
            {
                return false;
            }
            // From here on, copying goes through CopyExcelTable by sheet name, with false as the
            // last argument. The row bounds are still computed on the passed sheet, so they only
            // match the named sheet if it has the same layout.
            CopyExcelTable(bookmarkRange, "WLAN 5G_radiated", 96, 103, "A", "J", false);

            // CH2_A_B2C_TABLE_LOW2
            LogDebug("Copy Table to Table " + "CH2_A_B2C_TABLE_LOW2");
            bookmarkRange = GetBookMarkRange("CH2_A_B2C_TABLE_LOW2");
            if (bookmarkRange == null)
            {
                return false;
            }
            // The B2C window covers rows 107–126, and its copied block starts at row 105. If the
            // returned row were 112, the block would be A105:J112.
            lastRow = GetRadiatedTable2(sheet, 107, 126, "B", "J", "C");
            CopyExcelTable(bookmarkRange, "WLAN 5G_radiated", 105, lastRow, "A", "J", false);

            // CH2_A_B2C_TABLE_MID
            LogDebug("Copy Table to Table " + "CH2_A_B2C_TABLE_MID");
            bookmarkRange = GetBookMarkRange("CH2_A_B2C_TABLE_MID");
            if (bookmarkRange == null)
            {
                return false;
            }
            lastRow = GetRadiatedTable2(sheet, 107, 126, "M", "U", "N");
            CopyExcelTable(bookmarkRange, "WLAN 5G_radiated", 105, lastRow, "L", "U", false);

            // CH2_A_B2C_TABLE_HIGH1
            LogDebug("Copy Table to Table " + "CH2_A_B2C_TABLE_HIGH1");
            bookmarkRange = GetBookMarkRange("CH2_A_B2C_TABLE_HIGH1");
            if (bookmarkRange == null)
            {
                return false;
            }
            // B2C HIGH1 spans W:AE over rows 96–99, one column narrower and four rows shorter than
            // LOW1, which spans A:J over rows 96–103.
            CopyExcelTable(bookmarkRange, "WLAN 5G_radiated", 96, 99, "W", "AE", false);

            // CH2_A_B2C_TABLE_HIGH2
            LogDebug("Copy Table to Table " + "CH2_A_B2C_TABLE_HIGH2");
            bookmarkRange = GetBookMarkRange("CH2_A_B2C_TABLE_HIGH2");
            if (bookmarkRange == null)
            {
                return false;
            }
            // HIGH2 scans the window with X to AF and passes Y as the third column, matching the
            // X–AF span that earlier bands used for HIGH.
            lastRow = GetRadiatedTable2(sheet, 107, 126, "X", "AF", "Y");
            CopyExcelTable(bookmarkRange, "WLAN 5G_radiated", 105, lastRow, "W", "AF", false);

            // CH2_A_B3_DATARATE
            bookmarkRange = GetBookMarkRange("CH2_A_B3_DATARATE");
            if (bookmarkRange == null)
            {
                return false;
            }
            bookmarkRange.Text = this.WorstCaseDataRate[0];

            // CH2_A_B3_TABLE_LOW1
            LogDebug("Copy Table to Table " + "CH2_A_B3_TABLE_LOW1");
            bookmarkRange = GetBookMarkRange("CH2_A_B3_TABLE_LOW1");
            if (bookmarkRange == null)
            {
                return false;
            }
            // B3 LOW1 is a fixed six-row block, A130:I135, with nine columns where the other LOW
            // blocks have ten.
            CopyExcelTable(bookmarkRange, "WLAN 5G_radiated", 130, 135, "A", "I", false);

            // CH2_A_B3_TABLE_LOW2
            LogDebug("Copy Table to Table " + "CH2_A_B3_TABLE_LOW2");
            bookmarkRange = GetBookMarkRange("CH2_A_B3_TABLE_LOW2");
            if (bookmarkRange == null)
            {
                return false;
            }
            // The B3 window covers rows 143–162 with a header starting at row 141, the same
            // two-row offset as in the other bands.
            lastRow = GetRadiatedTable2(sheet, 143, 162, "B", "J", "C");
            CopyExcelTable(bookmarkRange, "WLAN 5G_radiated", 141, lastRow, "A", "J", false);

            // CH2_A_B3_TABLE_MID
            LogDebug("Copy Table to Table " + "CH2_A_B3_TABLE_MID");
            bookmarkRange = GetBookMarkRange("CH2_A_B3_TABLE_MID");
            if (bookmarkRange == null)
            {
                return false;
            }
            lastRow = GetRadiatedTable2(sheet, 143, 162, "M", "U", "N");
            CopyExcelTable(bookmarkRange, "WLAN 5G_radiated", 141, lastRow, "L", "U", false);

            // CH2_A_B3_TABLE_HIGH1
            LogDebug("Copy Table to Table " + "CH2_A_B3_TABLE_HIGH1");
            bookmarkRange = GetBookMarkRange("CH2_A_B3_TABLE_HIGH1");
            if (bookmarkRange == null)
            {
                return false;
            }
            // HIGH1 reuses LOW1's rows 130–135 but takes columns W:AE.
            CopyExcelTable(bookmarkRange, "WLAN 5G_radiated", 130, 135, "W", "AE", false);

            // CH2_A_B3_TABLE_HIGH2
            LogDebug("Copy Table to Table " + "CH2_A_B3_TABLE_HIGH2");
            bookmarkRange = GetBookMarkRange("CH2_A_B3_TABLE_HIGH2");
            if (bookmarkRange == null)
            {
                return false;
            }
            lastRow = GetRadiatedTable2(sheet, 143, 162, "X", "AF", "Y");
            CopyExcelTable(bookmarkRange, "WLAN 5G_radiated", 141, lastRow, "W", "AF", false);

            // Reached only when every bookmark in all four bands was found and filled.
            return true;
        }
    }
}
