/*
 * Fills the CH2_HT20 section of a Word report from an Excel worksheet, one band block at a time
 * (B1, B2A, B2C, then B3). Each block first writes the worst-case mode and data rate into text
 * bookmarks, then pastes worksheet ranges into table bookmarks. Fixed-size tables use hard-coded
 * row spans. Variable tables take their last row from GetRadiatedTable2, which is given a row
 * window and three column letters. The first missing bookmark stops the method with false, and
 * everything already written or pasted stays in the document.
 */
using System;
using System.Reflection;
using Microsoft.Office.Interop.Excel;
using Application = Microsoft.Office.Interop.Excel.Application;
using Range = Microsoft.Office.Interop.Excel.Range;
namespace RadioReportMaker
{
    partial class FCC_WLAN5G_SISO : ReportBase
    {
        //===========模板txt函数-Start============
        bool CH2_HT20(_Worksheet sheet)
        {
            // One Word range variable and one Excel range variable are reused for every bookmark
            // and every source range in turn.
            Microsoft.Office.Interop.Word.Range bookmarkrange = null;
            Range tableRange = null;

            // The starting value of 1 is never used, because each GetRadiatedTable2 call
            // overwrites it before a range is built from it.
            int iRowIndex = 1;

            bookmarkrange = GetBookMarkRange("CH2_HT20_B1_MODE");
            // A null result means the template lacks this bookmark. The method returns at once and
            // does not undo earlier steps.
            if (null == bookmarkrange) return false;
            // Index 1 of WorstCaseMode and WorstCaseDataRate is used for every band block in this
            // method. Both arrays need at least two entries, or an IndexOutOfRangeException is
            // thrown here.
            bookmarkrange.Text = WorstCaseMode[1];

            bookmarkrange = GetBookMarkRange("CH2_HT20_B1_DATARATE");
            if (null == bookmarkrange) return false;
            bookmarkrange.Text = WorstCaseDataRate[1];


            // low1
            LogDebug("Copy Table to Table CH2_HT20_B1_TABLE_LOW1");
            bookmarkrange = GetBookMarkRange("CH2_HT20_B1_TABLE_LOW1");
            if (null == bookmarkrange) return false;

            // The widths are set on the worksheet itself before copying, so the copied range
            // carries them. The change stays in the workbook, and setting it again later has no
            // extra effect.
            sheet.Columns["A:J", Missing.Value].ColumnWidth = 7.3f;

            // LOW1 is a fixed block of rows 168–175 in columns A–J, which is eight rows. No row
            // calculation is done for it.
            tableRange = sheet.Range[sheet.Cells[168 , "A"], sheet.Cells[175 , "J"]];
            // Copy puts the range on the clipboard, and the next Copy replaces it. Each Paste must
            // therefore follow its own Copy before another table is copied.
            tableRange.Copy();
            bookmarkrange.Select();
            bookmarkrange.Paste();

            // low2
            LogDebug("Copy Table to Table CH2_HT20_B1_TABLE_LOW2");
            bookmarkrange = GetBookMarkRange("CH2_HT20_B1_TABLE_LOW2");
            if (null == bookmarkrange) return false;

            sheet.Columns["A:J", Missing.Value].ColumnWidth = 7.3f;
            // 计算行号
            iRowIndex = GetRadiatedTable2(sheet, 179 , 198 , "B", "J", "C");

            // The copy starts at row 177, two rows above the 179–198 window passed in, so rows 177
            // and 178 are always included. For example, if the call returns 190, rows 177–190 of
            // A–J are pasted, which is fourteen rows.
            tableRange = sheet.Range[sheet.Cells[177  , "A"], sheet.Cells[iRowIndex, "J"]];
            tableRange.Copy();
            bookmarkrange.Select();
            bookmarkrange.Paste();

            // mid
            LogDebug("Copy Table to Table CH2_HT20_B1_TABLE_MID");
            bookmarkrange = GetBookMarkRange("CH2_HT20_B1_TABLE_MID");
            if (null == bookmarkrange) return false;

            // MID uses the same row window, with every column letter moved right by eleven (B/J/C
            // becomes M/U/N, and A becomes L).
            sheet.Columns["L:U", Missing.Value].ColumnWidth = 7.3f;
            // 计算行号
            iRowIndex = GetRadiatedTable2(sheet, 179 , 198 , "M", "U", "N");

            tableRange = sheet.Range[sheet.Cells[177  , "L"], sheet.Cells[iRowIndex, "U"]];
            tableRange.Copy();
            bookmarkrange.Select();
            bookmarkrange.Paste();

            // HIGH
            LogDebug("Copy Table to Table CH2_HT20_B1_TABLE_HIGH");
            bookmarkrange = GetBookMarkRange("CH2_HT20_B1_TABLE_HIGH");
            if (null == bookmarkrange) return false;

            // HIGH moves the letters right by another eleven (X/AF/Y, with the copy starting at
            // W).
            sheet.Columns["W:AF", Missing.Value].ColumnWidth = 7.3f;
            // 计算行号
            iRowIndex = GetRadiatedTable2(sheet, 179 , 198 , "X", "AF", "Y");
            tableRange = sheet.Range[sheet.Cells[177, "W"], sheet.Cells[iRowIndex, "AF"]];
            tableRange.Copy();
            bookmarkrange.Select();
            bookmarkrange.Paste();



            // The B2A block repeats the same pattern with a 213–232 window and a start row of 211.
            bookmarkrange = GetBookMarkRange("CH2_HT20_B2A_MODE");
            if (null == bookmarkrange) return false;
            bookmarkrange.Text = WorstCaseMode[1];

            bookmarkrange = GetBookMarkRange("CH2_HT20_B2A_DATARATE");
            if (null == bookmarkrange) return false;
            bookmarkrange.Text = WorstCaseDataRate[1];


            LogDebug("Copy Table to Table CH2_HT20_B2A_TABLE_LOW");
            bookmarkrange = GetBookMarkRange("CH2_HT20_B2A_TABLE_LOW");
            if (null == bookmarkrange) return false;

            sheet.Columns["A:J", Missing.Value].ColumnWidth = 7.3f;
            // 计算行号
            iRowIndex = GetRadiatedTable2(sheet, 213 , 232 , "B", "J", "C");

            tableRange = sheet.Range[sheet.Cells[211, "A"], sheet.Cells[iRowIndex, "J"]];
            tableRange.Copy();
            bookmarkrange.Select();
            bookmarkrange.Paste();

            // mid
            LogDebug("Copy Table to Table CH2_HT20_B2A_TABLE_MID");
            bookmarkrange = GetBookMarkRange("CH2_HT20_B2A_TABLE_MID");
            if (null == bookmarkrange) return false;

            sheet.Columns["L:U", Missing.Value].ColumnWidth = 7.3f;
            // 计算行号
            iRowIndex = GetRadiatedTable2(sheet, 213 , 232 , "M", "U", "N");

            tableRange = sheet.Range[sheet.Cells[211, "L"], sheet.Cells[iRowIndex, "U"]];
            tableRange.Copy();
            bookmarkrange.Select();
            bookmarkrange.Paste();

            // high1
            LogDebug("Copy Table to Table CH2_HT20_B2A_TABLE_HIGH1");
            bookmarkrange = GetBookMarkRange("CH2_HT20_B2A_TABLE_HIGH1");
            if (null == bookmarkrange) return false;

            sheet.Columns["W:AF", Missing.Value].ColumnWidth = 7.3f;
            // HIGH1 is a fixed eight-row block, rows 202–209 of W–AF, which sits above the B2A
            // window. It is pasted before the variable HIGH2 table.
            tableRange = sheet.Range[sheet.Cells[202, "W"], sheet.Cells[209, "AF"]];
            tableRange.Copy();
            bookmarkrange.Select();
            bookmarkrange.Paste();

            // high2
            LogDebug("Copy Table to Table CH2_HT20_B2A_TABLE_HIGH2");
            bookmarkrange = GetBookMarkRange("CH2_HT20_B2A_TABLE_HIGH2");
            if (null == bookmarkrange) return false;

            sheet.Columns["W:AF", Missing.Value].ColumnWidth = 7.3f;
            // 计算行号
            iRowIndex = GetRadiatedTable2(sheet, 213 , 232 , "X", "AF", "Y");

            tableRange = sheet.Range[sheet.Cells[211, "W"], sheet.Cells[iRowIndex, "AF"]];
            tableRange.Copy();
            bookmarkrange.Select();
            bookmarkrange.Paste();



            // The B2C block uses rows 236–243 for its fixed LOW1 table and a 247–266 window with a
            // start row of 245 for its variable tables.
            bookmarkrange = GetBookMarkRange("CH2_HT20_B2C_MODE");
            if (null == bookmarkrange) return false;
            bookmarkrange.Text = WorstCaseMode[1];

            bookmarkrange = GetBookMarkRange("CH2_HT20_B2C_DATARATE");
            if (null == bookmarkrange) return false;
            bookmarkrange.Text = WorstCaseDataRate[1];


            // low1
            LogDebug("Copy Table to Table CH2_HT20_B2C_TABLE_LOW1");
            bookmarkrange = GetBookMarkRange("CH2_HT20_B2C_TABLE_LOW1");
            if (null == bookmarkrange) return false;

            sheet.Columns["A:J", Missing.Value].ColumnWidth = 7.3f;
            tableRange = sheet.Range[sheet.Cells[236 , "A"], sheet.Cells[243 , "J"]];
            tableRange.Copy();
            bookmarkrange.Select();
            bookmarkrange.Paste();

            // low2
            LogDebug("Copy Table to Table CH2_HT20_B2C_TABLE_LOW2");
            bookmarkrange = GetBookMarkRange("CH2_HT20_B2C_TABLE_LOW2");
            if (null == bookmarkrange) return false;

            sheet.Columns["A:J", Missing.Value].ColumnWidth = 7.3f;
            // 计算行号
            iRowIndex = GetRadiatedTable2(sheet, 247 , 266 , "B", "J", "C");

            tableRange = sheet.Range[sheet.Cells[245 , "A"], sheet.Cells[iRowIndex, "J"]];
            tableRange.Copy();
            bookmarkrange.Select();
            bookmarkrange.Paste();

            // mid
            LogDebug("Copy Table to Table CH2_HT20_B2C_TABLE_MID");
            bookmarkrange = GetBookMarkRange("CH2_HT20_B2C_TABLE_MID");
            if (null == bookmarkrange) return false;
            sheet.Columns["L:U", Missing.Value].ColumnWidth = 7.3f;
            // 计算行号
            iRowIndex = GetRadiatedTable2(sheet, 247 , 266 , "M", "U", "N");

            tableRange = sheet.Range[sheet.Cells[245 , "L"], sheet.Cells[iRowIndex, "U"]];
            tableRange.Copy();
            bookmarkrange.Select();
            bookmarkrange.Paste();

            // high1
            LogDebug("Copy Table to Table CH2_HT20_B2C_TABLE_HIGH1");
            bookmarkrange = GetBookMarkRange("CH2_HT20_B2C_TABLE_HIGH1");
            if (null == bookmarkrange) return false;

            // Unlike the other tables, this one is sized over W:AE at width 8.2 and covers only
            // rows 236–239, which is four rows.
            sheet.Columns["W:AE", Missing.Value].ColumnWidth = 8.2f;
            tableRange = sheet.Range[sheet.Cells[236 , "W"], sheet.Cells[239 , "AE"]];
            tableRange.Copy();
            bookmarkrange.Select();
            bookmarkrange.Paste();

           

            // b3

            bookmarkrange = GetBookMarkRange("CH2_HT20_B3_MODE");
            if (null == bookmarkrange) return false;
            bookmarkrange.Text = WorstCaseMode[1];

            bookmarkrange = GetBookMarkRange("CH2_HT20_B3_DATARATE");
            if (null == bookmarkrange) return false;
            bookmarkrange.Text = WorstCaseDataRate[1];


            LogDebug("Copy Table to Table CH2_HT20_B3_TABLE_LOW1");
            bookmarkrange = GetBookMarkRange("CH2_HT20_B3_TABLE_LOW1");
            if (null == bookmarkrange) return false;
            // B3 copies through CopyExcelTable using the worksheet named "WLAN 5G_radiated"
            // instead of copying from sheet directly, and it sets no column widths here. The row
            // limits below are still computed from sheet, so both must be the same worksheet for
            // the ranges to line up.
            CopyExcelTable(bookmarkrange, "WLAN 5G_radiated", 270, 275, "A", "I", false);


            LogDebug("Copy Table to Table CH2_HT20_B3_TABLE_LOW2");
            bookmarkrange = GetBookMarkRange("CH2_HT20_B3_TABLE_LOW2");
            if (null == bookmarkrange) return false;
            // 计算行号
            iRowIndex = GetRadiatedTable2(sheet, 283 , 302 , "B", "J", "C");
            // The B3 variable tables start at row 281, while their window runs from 283 to 302.
            CopyExcelTable(bookmarkrange, "WLAN 5G_radiated", 281, iRowIndex, "A", "J", false);

            // mid
            LogDebug("Copy Table to Table CH2_HT20_B3_TABLE_MID");
            bookmarkrange = GetBookMarkRange("CH2_HT20_B3_TABLE_MID");
            if (null == bookmarkrange) return false;
            // 计算行号
            iRowIndex = GetRadiatedTable2(sheet, 283 , 302 , "M", "U", "N");

            // The same computed-row pattern applies in L–U, with M/U/N passed to
            // GetRadiatedTable2.
            CopyExcelTable(bookmarkrange, "WLAN 5G_radiated", 281, iRowIndex, "L", "U", false);

            // HIGH1
            LogDebug("Copy Table to Table CH2_HT20_B3_TABLE_HIGH1");
            bookmarkrange = GetBookMarkRange("CH2_HT20_B3_TABLE_HIGH1");
            if (null == bookmarkrange) return false;

            // HIGH1 reuses the fixed 270–275 rows of LOW1, but in W–AE, one column narrower than
            // HIGH2's W–AF.
            CopyExcelTable(bookmarkrange, "WLAN 5G_radiated", 270, 275, "W", "AE", false);


            // HIGH2
            LogDebug("Copy Table to Table CH2_HT20_B3_TABLE_HIGH2");
            bookmarkrange = GetBookMarkRange("CH2_HT20_B3_TABLE_HIGH2");
            if (null == bookmarkrange) return false;

            // 计算行号
            iRowIndex = GetRadiatedTable2(sheet, 283 , 302 , "X", "AF", "Y");

            // HIGH2 is the last paste; its bottom row comes from the X/AF/Y call just above.
            CopyExcelTable(bookmarkrange, "WLAN 5G_radiated", 281, iRowIndex, "W", "AF", false);



            // True is returned only after every bookmark in all four band blocks has been found
            // and filled.
            return true;
        }
    }
}
