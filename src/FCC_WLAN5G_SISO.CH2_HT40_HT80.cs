/*
 * Fills the channel-2 HT40 and HT80 sections of a Word report from the "WLAN 5G_radiated" workbook
 * sheet, and inserts the pictures from a folder into numbered bookmarks. Each CH2 method works
 * through its bookmarks in a fixed order. It writes the worst-case mode and data rate into each
 * band's MODE and DATARATE bookmarks, then copies Excel ranges into the table bookmarks. Some
 * ranges have fixed end rows; others end at a row that GetRadiatedTable2 returns after reading the
 * sheet that was passed in. The first bookmark that cannot be found stops the method with false,
 * and whatever was written before it stays in the document.
 */
using System;
using Microsoft.Office.Interop.Excel;
using Word = Microsoft.Office.Interop.Word;
using RadioReport;


namespace RadioReportMaker
{
    partial class FCC_WLAN5G_SISO : ReportBase
    {
        /// <summary>
        /// Returns true only after every band's bookmarks (B1, B2A, B2C, B3) are filled. Every text
        /// and table in this method uses entry 2 of WorstCaseMode and WorstCaseDataRate.
        /// </summary>
        private bool CH2_HT40(_Worksheet sheet)
        {
            Word.Range wordRange = null;
            // The starting value 1 is never used, because each copy that relies on maxRow sets it
            // first.
            int maxRow = 1;

            wordRange = GetBookMarkRange("CH2_HT40_B1_MODE");
            if (wordRange == null) return false;

            // The same worst-case entry is written into the MODE bookmark of every band in this
            // method.
            wordRange.Text = WorstCaseMode[2];

            wordRange = GetBookMarkRange("CH2_HT40_B1_DATARATE");
            if (wordRange == null) return false;

            wordRange.Text = WorstCaseDataRate[2];

            LogDebug("Copy Table to Table CH2_HT40_B1_TABLE_LOW1");
            wordRange = GetBookMarkRange("CH2_HT40_B1_TABLE_LOW1");
            if (wordRange == null) return false;

            // Fixed block from rows 308 to 315, columns A to J, so this table does not depend on
            // the sheet contents.
            CopyExcelTable(wordRange, "WLAN 5G_radiated", 308, 315, "A", "J", false);

            LogDebug("Copy Table to Table CH2_HT40_B1_TABLE_LOW2");
            wordRange = GetBookMarkRange("CH2_HT40_B1_TABLE_LOW2");
            if (wordRange == null) return false;
            // The end row comes from rows 319 to 338 of the sheet, read over columns B to J with C
            // as the extra column argument. The copy starts at 317, two rows earlier, so rows 317
            // and 318 are always included.
            maxRow = GetRadiatedTable2(sheet, 319, 338, "B", "J", "C");
            CopyExcelTable(wordRange, "WLAN 5G_radiated", 317, maxRow, "A", "J", false);

            LogDebug("Copy Table to Table CH2_HT40_B1_TABLE_HIGH");
            wordRange = GetBookMarkRange("CH2_HT40_B1_TABLE_HIGH");
            if (wordRange == null) return false;
            // Reads the same rows in the right-hand block, columns M to U with N. The pattern
            // matches the left block, where the extra column is one past the start column.
            maxRow = GetRadiatedTable2(sheet, 319, 338, "M", "U", "N");
            CopyExcelTable(wordRange, "WLAN 5G_radiated", 317, maxRow, "L", "U", false);

            wordRange = GetBookMarkRange("CH2_HT40_B2A_MODE");
            if (wordRange == null) return false;

            wordRange.Text = WorstCaseMode[2];

            wordRange = GetBookMarkRange("CH2_HT40_B2A_DATARATE");
            if (wordRange == null) return false;

            wordRange.Text = WorstCaseDataRate[2];
            
            LogDebug("Copy Table to Table CH2_HT40_B2A_TABLE_LOW");
            wordRange = GetBookMarkRange("CH2_HT40_B2A_TABLE_LOW");
            if (wordRange == null) return false;
            // In B2A the computed lower table comes before the two upper tables. The rows move
            // down to 351 for the start and 353 to 372 for the read.
            maxRow = GetRadiatedTable2(sheet, 353, 372, "B", "J", "C");
            CopyExcelTable(wordRange, "WLAN 5G_radiated", 351, maxRow, "A", "J", false);

            LogDebug("Copy Table to Table CH2_HT40_B2A_TABLE_HIGH1");
            wordRange = GetBookMarkRange("CH2_HT40_B2A_TABLE_HIGH1");
            if (wordRange == null) return false;
            // Fixed rows 342 to 349 in columns L to U. This block sits above the computed B2A
            // tables.
            CopyExcelTable(wordRange, "WLAN 5G_radiated", 342, 349, "L", "U", false);

            LogDebug("Copy Table to Table CH2_HT40_B2A_TABLE_HIGH2");
            wordRange = GetBookMarkRange("CH2_HT40_B2A_TABLE_HIGH2");
            if (wordRange == null) return false;
            maxRow = GetRadiatedTable2(sheet, 353, 372, "M", "U", "N");
            CopyExcelTable(wordRange, "WLAN 5G_radiated", 351, maxRow, "L", "U", false);

            wordRange = GetBookMarkRange("CH2_HT40_B2C_MODE");
            if (wordRange == null) return false;

            wordRange.Text = WorstCaseMode[2];

            wordRange = GetBookMarkRange("CH2_HT40_B2C_DATARATE");
            if (wordRange == null) return false;

            wordRange.Text = WorstCaseDataRate[2];

            LogDebug("Copy Table to Table CH2_HT40_B2C_TABLE_LOW1");
            wordRange = GetBookMarkRange("CH2_HT40_B2C_TABLE_LOW1");
            if (wordRange == null) return false;
            CopyExcelTable(wordRange, "WLAN 5G_radiated", 376, 383, "A", "J", false);

            LogDebug("Copy Table to Table CH2_HT40_B2C_TABLE_LOW2");
            wordRange = GetBookMarkRange("CH2_HT40_B2C_TABLE_LOW2");
            if (wordRange == null) return false;
            maxRow = GetRadiatedTable2(sheet, 387, 406, "B", "J", "C");
            CopyExcelTable(wordRange, "WLAN 5G_radiated", 385, maxRow, "A", "J", false);

            LogDebug("Copy Table to Table CH2_HT40_B2C_TABLE_MID");
            wordRange = GetBookMarkRange("CH2_HT40_B2C_TABLE_MID");
            if (wordRange == null) return false;
            maxRow = GetRadiatedTable2(sheet, 387, 406, "M", "U", "N");
            CopyExcelTable(wordRange, "WLAN 5G_radiated", 385, maxRow, "L", "U", false);

            LogDebug("Copy Table to Table CH2_HT40_B2C_TABLE_HIGH1");
            wordRange = GetBookMarkRange("CH2_HT40_B2C_TABLE_HIGH1");
            if (wordRange == null) return false;
            // Only rows 376 to 379 are copied here, fewer than the other fixed blocks in B2C. The
            // columns W to AE end one column before the computed table that follows.
            CopyExcelTable(wordRange, "WLAN 5G_radiated", 376, 379, "W", "AE", false);

            LogDebug("Copy Table to Table CH2_HT40_B2C_TABLE_HIGH2");
            wordRange = GetBookMarkRange("CH2_HT40_B2C_TABLE_HIGH2");
            if (wordRange == null) return false;
            // B2C is the only band with a third column block: columns X to AF read with Y, copied
            // from W.
            maxRow = GetRadiatedTable2(sheet, 387, 406, "X", "AF", "Y");
            CopyExcelTable(wordRange, "WLAN 5G_radiated", 385, maxRow, "W", "AF", false);

            wordRange = GetBookMarkRange("CH2_HT40_B3_MODE");
            if (wordRange == null) return false;

            wordRange.Text = WorstCaseMode[2];

            wordRange = GetBookMarkRange("CH2_HT40_B3_DATARATE");
            if (wordRange == null) return false;

            wordRange.Text = WorstCaseDataRate[2];

            LogDebug("Copy Table to Table CH2_HT40_B3_TABLE_LOW1");
            wordRange = GetBookMarkRange("CH2_HT40_B3_TABLE_LOW1");
            if (wordRange == null) return false;
            CopyExcelTable(wordRange, "WLAN 5G_radiated", 410, 415, "A", "I", false);

            LogDebug("Copy Table to Table CH2_HT40_B3_TABLE_LOW2");
            wordRange = GetBookMarkRange("CH2_HT40_B3_TABLE_LOW2");
            if (wordRange == null) return false;
            // The read starts at 423 and the copy at 421, so rows 416 to 420 fall between this
            // table and the fixed one above.
            maxRow = GetRadiatedTable2(sheet, 423, 442, "B", "J", "C");
            CopyExcelTable(wordRange, "WLAN 5G_radiated", 421, maxRow, "A", "J", false);

            LogDebug("Copy Table to Table CH2_HT40_B3_TABLE_HIGH1");
            wordRange = GetBookMarkRange("CH2_HT40_B3_TABLE_HIGH1");
            if (wordRange == null) return false;
            CopyExcelTable(wordRange, "WLAN 5G_radiated", 410, 415, "L", "T", false);

            LogDebug("Copy Table to Table CH2_HT40_B3_TABLE_HIGH2");
            wordRange = GetBookMarkRange("CH2_HT40_B3_TABLE_HIGH2");
            if (wordRange == null) return false;
            maxRow = GetRadiatedTable2(sheet, 423, 442, "M", "U", "N");
            CopyExcelTable(wordRange, "WLAN 5G_radiated", 421, maxRow, "L", "U", false);
            // Reached only when every bookmark lookup in the method has succeeded.
            return true;
        }
        /// <summary>
        /// Same pattern as CH2_HT40, but with entry 3 of the worst-case arrays and fewer tables per
        /// band. B1 and B2A share rows 448 to 455 and 457 to 478, in columns A to J and L to U
        /// respectively.
        /// </summary>
        private bool CH2_HT80(_Worksheet sheet)
        {
            Word.Range wordRange = null;
            int maxRow = 1;

            wordRange = GetBookMarkRange("CH2_HT80_B1_MODE");
            if (wordRange == null) return false;

            // Entry 3 is used for every band in this method, where CH2_HT40 uses entry 2.
            wordRange.Text = WorstCaseMode[3];

            wordRange = GetBookMarkRange("CH2_HT80_B1_DATARATE");
            if (wordRange == null) return false;

            wordRange.Text = WorstCaseDataRate[3];

            LogDebug("Copy Table to Table CH2_HT80_B1_TABLE_MID1");
            wordRange = GetBookMarkRange("CH2_HT80_B1_TABLE_MID1");
            if (wordRange == null) return false;
            CopyExcelTable(wordRange, "WLAN 5G_radiated", 448, 455, "A", "I", false);

            LogDebug("Copy Table to Table CH2_HT80_B1_TABLE_MID2");
            wordRange = GetBookMarkRange("CH2_HT80_B1_TABLE_MID2");
            if (wordRange == null) return false;
            maxRow = GetRadiatedTable2(sheet, 459, 478, "B", "J", "C");
            CopyExcelTable(wordRange, "WLAN 5G_radiated", 457, maxRow, "A", "J", false);

            wordRange = GetBookMarkRange("CH2_HT80_B2A_MODE");
            if (wordRange == null) return false;

            wordRange.Text = WorstCaseMode[3];

            wordRange = GetBookMarkRange("CH2_HT80_B2A_DATARATE");
            if (wordRange == null) return false;

            wordRange.Text = WorstCaseDataRate[3];


            LogDebug("Copy Table to Table CH2_HT80_B2A_TABLE_MID1");
            wordRange = GetBookMarkRange("CH2_HT80_B2A_TABLE_MID1");
            if (wordRange == null) return false;
            // Same rows as the B1 fixed table, taken from the right-hand columns.
            CopyExcelTable(wordRange, "WLAN 5G_radiated", 448, 455, "L", "U", false);

            
            LogDebug("Copy Table to Table CH2_HT80_B2A_TABLE_MID2");
            wordRange = GetBookMarkRange("CH2_HT80_B2A_TABLE_MID2");
            if (wordRange == null) return false;
            maxRow = GetRadiatedTable2(sheet, 459, 478, "M", "U", "N");
            CopyExcelTable(wordRange, "WLAN 5G_radiated", 457, maxRow, "L", "U", false);

            wordRange = GetBookMarkRange("CH2_HT80_B2C_MODE");
            if (wordRange == null) return false;

            wordRange.Text = WorstCaseMode[3];

            wordRange = GetBookMarkRange("CH2_HT80_B2C_DATARATE");
            if (wordRange == null) return false;

            wordRange.Text = WorstCaseDataRate[3];

            LogDebug("Copy Table to Table CH2_HT80_B2C_TABLE_LOW1");
            wordRange = GetBookMarkRange("CH2_HT80_B2C_TABLE_LOW1");
            if (wordRange == null) return false;
            // B2C has only low-channel tables here, taken from rows 482 onward.
            CopyExcelTable(wordRange, "WLAN 5G_radiated", 482, 489, "A", "J", false);

            LogDebug("Copy Table to Table CH2_HT80_B2C_TABLE_LOW2");
            wordRange = GetBookMarkRange("CH2_HT80_B2C_TABLE_LOW2");
            if (wordRange == null) return false;
            maxRow = GetRadiatedTable2(sheet, 493, 512, "B", "J", "C");
            CopyExcelTable(wordRange, "WLAN 5G_radiated", 491, maxRow, "A", "J", false);

            wordRange = GetBookMarkRange("CH2_HT80_B3_MODE");
            if (wordRange == null) return false;

            wordRange.Text = WorstCaseMode[3];

            wordRange = GetBookMarkRange("CH2_HT80_B3_DATARATE");
            if (wordRange == null) return false;

            wordRange.Text = WorstCaseDataRate[3];

            LogDebug("Copy Table to Table CH2_HT80_B3_TABLE_MID1");
            wordRange = GetBookMarkRange("CH2_HT80_B3_TABLE_MID1");
            if (wordRange == null) return false;
            CopyExcelTable(wordRange, "WLAN 5G_radiated", 516, 525, "A", "I", false);

            LogDebug("Copy Table to Table CH2_HT80_B3_TABLE_MID2");
            wordRange = GetBookMarkRange("CH2_HT80_B3_TABLE_MID2");
            if (wordRange == null) return false;
            // The read covers rows 537 to 556 and the copy starts at 535, so rows 526 to 534 are
            // not part of either B3 table.
            maxRow = GetRadiatedTable2(sheet, 537, 556, "B", "J", "C");
            CopyExcelTable(wordRange, "WLAN 5G_radiated", 535, maxRow, "A", "J", false);
            return true;
        }
        /// <summary>
        /// Inserts each file in dirPath into the bookmark named BookMark followed by the current
        /// index, then advances the index. It returns the next unused index, so calls can be
        /// chained. For example, BookMark "IMG", imgIdx 3 and three files fill IMG3, IMG4 and IMG5
        /// and return 6.
        /// </summary>
        private int PastePictureInDirectory(string dirPath, int imgIdx, string BookMark)
        {
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(dirPath);
            // Files are handled in the order GetFiles returns them, and that order sets which
            // bookmark each picture lands in.
            foreach (System.IO.FileInfo f in di.GetFiles())
            {
                // Thumbs.db is skipped without using up an index. The comparison is exact, so
                // other spellings of the name are not skipped.
                if (f.Name != "Thumbs.db")
                {
                    // Only files directly in dirPath are handled; subfolders are not searched.
                    var picturePath = dirPath + "\\" + f.Name;
                    LogDebug("Picture path : " + picturePath);
                    Word.Range textRange = GetBookMarkRange(BookMark + imgIdx.ToString());
                    // A missing bookmark returns -1, so the caller loses the running index.
                    // Pictures already inserted on earlier iterations stay in the document.
                    if (textRange == null) { return -1; }
                    Word.InlineShape shape;
                    // Each picture is placed inline at the bookmark's range.
                    shape = textRange.InlineShapes.AddPicture(picturePath);
                    imgIdx++;
                }
            }//End of for
            // If the folder has no eligible files, the index passed in is returned unchanged.
            return imgIdx;
        }
    } //end of class FCC_WLAN5G_SISO
}
