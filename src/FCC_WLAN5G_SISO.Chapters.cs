using System.IO;
using Excel = Microsoft.Office.Interop.Excel;
using Word = Microsoft.Office.Interop.Word;

namespace RadioReportMaker
{
    partial class FCC_WLAN5G_SISO : ReportBase
    {
        /// <summary>
        /// Introduction: the wording of the yes/no options of "Basic Information".
        /// </summary>
        public override bool AddCH1(string name)
        {
            if (!base.AddCH1(name))
            {
                return false;
            }
            LogTitle("Filling chapter 1, introduction.");

            return KeepOptionWording("CH1_APPLICANT", checkApplicantTrue)
                && KeepOptionWording("CH1_MODEL", checkModelTrue)
                && KeepOptionWording("CH1_CAR_AUDIO", checkCarAudio);
        }

        /// <summary>
        /// Chapter 2 finds the worst-case mode and data rate of each bandwidth, then fills the
        /// radiated emission bookmarks of 802.11a, HT20, HT40 and HT80, which show them.
        /// </summary>
        public override bool AddCH2(string name)
        {
            if (!base.AddCH2(name))
            {
                return false;
            }
            LogTitle("Adding chapter 2 : worst case and radiated emissions.");

            // The data rate scan of "WLAN 5G_output power" has one block per index of the
            // worst-case arrays: 0 802.11a, 1 20 MHz (HT20 and VHT20), 2 40 MHz, 3 80 MHz, the
            // indexes CH2_A, CH2_HT20, CH2_HT40 and CH2_HT80 read. Each block holds the mode in
            // A, the data rate in B and the measured power in C, under a title and a heading row,
            // with a blank row between blocks; endRows are exclusive, as FindMaxRow scans them.
            Excel._Worksheet powerSheet = ExcelWorkbook.Sheets["WLAN 5G_output power"];
            int[] firstRows = { 5, 16, 36, 57 };
            int[] endRows = { 13, 33, 54, 67 };
            for (int i = 0; i < firstRows.Length; i++)
            {
                // -9999 is the floor FindMaxRow needs: every measured power exceeds it, so the
                // row found is always one of the block's rows.
                double maxPower = -9999;
                int maxRow = firstRows[i];
                FindMaxRow(powerSheet, "C", firstRows[i], endRows[i], ref maxPower, ref maxRow);
                WorstCaseMode[i] = GetCellString(powerSheet, maxRow, "A");
                WorstCaseDataRate[i] = GetCellString(powerSheet, maxRow, "B");
                LogDebug("Worst case " + i + " : " + WorstCaseMode[i] + " " + WorstCaseDataRate[i]);
            }

            // The whole scan, rows 3 to 66, goes into the chapter as the record of the choice.
            LogDebug("Copy Table to Table CH2_DATARATE_TABLE");
            Word.Range range = GetBookMarkRange("CH2_DATARATE_TABLE");
            if (range == null)
            {
                return false;
            }
            CopyExcelTable(range, "WLAN 5G_output power", 3, 66, "A", "C", 12, true);

            // The helpers stop at their first missing bookmark, so the next ones are not run.
            Excel._Worksheet radiatedSheet = ExcelWorkbook.Sheets["WLAN 5G_radiated"];
            // CH2_A sets widths and hides rows of this sheet before CopyExcelTable first
            // unprotects it, so it is unprotected here with the same password.
            radiatedSheet.Unprotect("300328");
            return CH2_A(radiatedSheet)
                && CH2_HT20(radiatedSheet)
                && CH2_HT40(radiatedSheet)
                && CH2_HT80(radiatedSheet);
        }

        /// <summary>
        /// Applied standards: the summary of test results from "General Information 3". It sits
        /// in this per-standard chapter because its rule columns differ by standard.
        /// </summary>
        public override bool AddCH3(string name)
        {
            if (!base.AddCH3(name))
            {
                return false;
            }
            LogTitle("Filling chapter 3, applied standards.");

            LogDebug("Copy Table to Table CH3_SUMMARY_TABLE");
            Word.Range range = GetBookMarkRange("CH3_SUMMARY_TABLE");
            if (range == null)
            {
                return false;
            }

            if (checkStandardFccIc && !checkAcSel)
            {
                // Without the AC test its row 10 is left out: rows 3 to 9 are the seven rows whose
                // heights the helper sets, and the note rows it pastes (rowEnd+2 and rowEnd+3) are
                // rows 11 and 12.
                CopySummaryTableAcUnselFccIc(range, "General Information 3", 3, 9, "A", "J", 7.3f, true);
            }
            else
            {
                // The summary is A3:J10 with the two note rows 11 and 12 below it. Row 10 is AC
                // power line conducted emissions: with the AC option (chapter 7) the sheet's own
                // result in I10 is written back, without it the row reads N/A.
                Excel._Worksheet sheet = ExcelWorkbook.Sheets["General Information 3"];
                string acValue = checkAcSel ? GetCellString(sheet, 10, "I") : "N/A";
                CopyExcelTestSummaryTable(range, "General Information 3", 3, 10, "A", "J", 7.3, acValue, 2, "I", true);
            }
            return true;
        }

        /// <summary>
        /// Chapter 7, added only with the AC option, gets the AC power line conducted emission
        /// readings and the receiver's plots.
        /// </summary>
        public override bool AddCH7(string name)
        {
            if (!base.AddCH7(name))
            {
                return false;
            }
            LogTitle("Adding chapter 7 : AC power line conducted emissions.");

            LogDebug("Copy Table to Table CH7_TABLE");
            Word.Range range = GetBookMarkRange("CH7_TABLE");
            if (range == null)
            {
                return false;
            }
            // The readings of both lines, A3:J16, with the radiated tables' column width and one
            // row height so the numbers line up.
            CopyExcelTable(range, "WLAN 5G_AC conducted", 3, 16, "A", "J", 7.3, 15, true);

            // The plots are files in a folder of the test item's name beside the worksheet; they
            // fill CH7_PLOT1, CH7_PLOT2 ... in file order.
            string plotFolder = Path.Combine(Path.GetDirectoryName(ExcelSource), "WLAN 5G_AC conducted");
            if (!Directory.Exists(plotFolder))
            {
                LogError("AC plot folder not found : " + plotFolder);
                return false;
            }
            return PastePictureInDirectory(plotFolder, 1, "CH7_PLOT") != -1;
        }
    }
}
