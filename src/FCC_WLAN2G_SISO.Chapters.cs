using System.Collections.Generic;
using System.IO;
using Excel = Microsoft.Office.Interop.Excel;
using Word = Microsoft.Office.Interop.Word;

namespace RadioReportMaker
{
    /// <summary>
    /// The chapters that carry worksheet data: 1 introduction, 2 test configuration, 3 applied
    /// standards (summary of test results), 5 measurement results and 6 AC power line conducted
    /// emissions. Chapters 4 (environmental conditions) and 7 (equipment used for test) have no
    /// data and keep ReportBase's template-only AddCHn. A missing bookmark or an empty value ends
    /// the chapter with false, leaving what was filled before it in the document.
    /// </summary>
    partial class FCC_WLAN2G_SISO : ReportBase
    {
        /// <summary>
        /// Introduction: the wording of the yes/no options of "Basic Information".
        /// </summary>
        public override bool AddCH1(string name)
        {
            if (!base.AddCH1(name))
                return false;
            LogTitle("Filling chapter 1, introduction.");

            return KeepOptionWording("CH1_APPLICANT", checkApplicantTrue)
                && KeepOptionWording("CH1_MODEL", checkModelTrue);
        }

        /// <summary>
        /// Test configuration: the worst-case data rate of each mode and the duty cycle. Sets
        /// DataRateList.
        /// </summary>
        public override bool AddCH2(string name)
        {
            if (!base.AddCH2(name))
                return false;
            LogTitle("Filling chapter 2, test configuration.");

            // The output power table gives each mode three rows (low, mid and high channel), from
            // row 9: 802.11b, 802.11g, 802.11n HT20 and HT40. Column C of a mode's first row holds
            // the data rate its results were measured at, e.g. "1 Mbps" for 802.11b.
            Excel._Worksheet powerSheet = ExcelWorkbook.Sheets["Output Power"];
            for (int i = 0; i < DataRateList.Length; i++)
            {
                int row = 9 + 3 * i;
                // Without the HT40 option the EUT has no 40 MHz mode, and its rows are left out
                // of the chapter 5 tables too.
                DataRateList[i] = i == 3 && !check11nHT40 ? "N/A" : GetCellString(powerSheet, row, "C");
                if (DataRateList[i] == "")
                {
                    LogError("Output Power: no data rate in C" + row + ".");
                    return false;
                }
            }
            if (!SetBookMarkTexts("CH2_DATARATE", DataRateList))
                return false;

            string txOnTime = "";
            if (!GetObserveTime(ref txOnTime, "Duty Cycle"))
            {
                LogError("Duty Cycle: no transmission time in AA74.");
                return false;
            }
            if (!SetBookMarkText("CH2_TX_ON_TIME", txOnTime))
                return false;

            LogDebug("Copy Table to Table CH2_DUTY_TABLE");
            Word.Range range = GetBookMarkRange("CH2_DUTY_TABLE");
            if (range == null)
                return false;
            // The last column is the duty cycle correction factor, 0 dB for a duty cycle of 98 %
            // or more; the zero-integer copy keeps that 0 visible in the report.
            CopyExcelTableZeroInteger(range, "Duty Cycle", 70, 74, "B", "H", 9, true);
            return true;
        }

        /// <summary>
        /// Applied standards: the summary of test results from "General Information 3". It sits
        /// in this per-standard chapter because its rule columns differ by standard.
        /// </summary>
        public override bool AddCH3(string name)
        {
            if (!base.AddCH3(name))
                return false;
            LogTitle("Filling chapter 3, applied standards.");

            LogDebug("Copy Table to Table CH3_SUMMARY_TABLE");
            Word.Range range = GetBookMarkRange("CH3_SUMMARY_TABLE");
            if (range == null)
                return false;

            // Row 10, the last table row, is AC power line conducted emissions, and both copies
            // write into its result cell I10. Without the AC option there is no chapter 6, so it
            // reads N/A; with it the sheet's own result is written back.
            Excel._Worksheet sheet = ExcelWorkbook.Sheets["General Information 3"];
            string acValue = checkAcSel ? GetCellString(sheet, 10, "I") : "N/A";

            // The option buttons of a standard are exclusive, so one flag picks the layout. FCC or
            // IC alone takes the same block A3:J10 and two note rows at one width, 7.4, which
            // keeps the table as wide as the FCC&IC column widths (2 x 12, 6 x 7, 2 x 4).
            if (checkStandardFccIc)
                CopySummaryTableFccIc(range, acValue, 2, "I", true);
            else
                CopyExcelTestSummaryTable(range, "General Information 3", 3, 10, "A", "J", 7.4, acValue, 2, "I", true);
            return true;
        }

        /// <summary>
        /// Measurement results: bandwidth, output power, conducted spurious emissions, power
        /// spectral density, adaptivity and radiated spurious emissions. Sets MaxChannel.
        /// </summary>
        public override bool AddCH5(string name)
        {
            if (!base.AddCH5(name))
                return false;
            LogTitle("Filling chapter 5, measurement results.");

            // The bandwidth and power tables list 802.11b, g, n HT20 and HT40 at the low, mid and
            // high channel. Without the HT40 option its three rows are hidden; with it the helpers,
            // which always hide a block, hide the row just below the copied table instead.
            LogDebug("Copy Table to Table CH5_OCB_TABLE");
            Word.Range range = GetBookMarkRange("CH5_OCB_TABLE");
            if (range == null)
                return false;
            // Rows 5 and 6 are the title, the modes follow from row 7 (HT40 rows 16 to 18).
            CopyOCBTable(range, "Occupied Bandwidth", 5, 18, "B", "F", check11nHT40 ? 19 : 16, check11nHT40 ? 19 : 18, 12, true);

            LogDebug("Copy Table to Table CH5_POWER_TABLE");
            range = GetBookMarkRange("CH5_POWER_TABLE");
            if (range == null)
                return false;
            // Rows 5 to 7 are the title, 8 the unit row, the modes follow from row 9 (HT40 rows 18
            // to 20). Width 10 gives 8 and 12 for the narrowed and widened columns.
            CopyPowerTable(range, "Output Power", 5, 20, "B", "Y", check11nHT40 ? 21 : 18, check11nHT40 ? 21 : 20, 10, true);

            // The worst-case channel (column B) is the one with the highest peak output power
            // (column K) over the reported modes; on a tie the first row is kept. Chapter 6
            // reports the AC test on it.
            Excel._Worksheet powerSheet = ExcelWorkbook.Sheets["Output Power"];
            int lastRow = check11nHT40 ? 20 : 17;
            int maxRow = GetMaxRow(powerSheet, "K", 9, lastRow);
            if (maxRow == -1)
                return false;
            MaxChannel = GetCellString(powerSheet, maxRow, "B");
            if (!SetBookMarkText("CH5_MAX_CHANNEL", MaxChannel))
                return false;

            LogDebug("Copy Table to Table CH5_CSE_TABLE");
            range = GetBookMarkRange("CH5_CSE_TABLE");
            if (range == null)
                return false;
            CopyExcelTable(range, "Conducted Spurious", 5, 12, "A", "J", 8);

            List<string> psdData = new List<string>();
            if (!GetPSD(ref psdData, "PSD"))
            {
                LogError("PSD: empty cell in rows 45, 47, 49, columns L, P, T.");
                return false;
            }
            if (!SetBookMarkTexts("CH5_PSD", psdData))
                return false;

            List<string> adaptivityRes = new List<string>();
            if (!GetAdaptivityRes(ref adaptivityRes, "Adaptivity"))
            {
                LogError("Adaptivity: empty result in P83 to P86.");
                return false;
            }
            if (!SetBookMarkTexts("CH5_ADAPTIVITY_RES", adaptivityRes))
                return false;

            List<string> threshold1 = new List<string>();
            List<string> threshold2 = new List<string>();
            List<string> threshold3 = new List<string>();
            if (!GetThresholdData(ref threshold1, ref threshold2, ref threshold3, "Adaptivity"))
            {
                LogError("Adaptivity: empty threshold in AA, AC or AE of rows 83 and 85.");
                return false;
            }
            // One bookmark pair per column: AA83 and AA85 go to CH5_THRESHOLD1_1 and _2.
            if (!SetBookMarkTexts("CH5_THRESHOLD1_", threshold1)
                || !SetBookMarkTexts("CH5_THRESHOLD2_", threshold2)
                || !SetBookMarkTexts("CH5_THRESHOLD3_", threshold3))
                return false;

            List<string> transData = new List<string>();
            if (!GetData(ref transData, "Adaptivity"))
            {
                LogError("Adaptivity: empty transmission data in V83 or V85.");
                return false;
            }
            if (!SetBookMarkTexts("CH5_TRANS_DATA", transData))
                return false;

            LogDebug("Copy Table to Table CH5_RSE_TABLE");
            range = GetBookMarkRange("CH5_RSE_TABLE");
            if (range == null)
                return false;
            // The radiated sheet draws its own borders, as the WLAN 5G radiated tables do.
            CopyExcelTable(range, "Radiated Spurious", 5, 20, "A", "J", 7.3, false);

            return PasteSheetCharts("Radiated Spurious", "CH5_RSE_PLOT");
        }

        /// <summary>
        /// AC power line conducted emissions, added only with the AC option.
        /// </summary>
        public override bool AddCH6(string name)
        {
            if (!base.AddCH6(name))
                return false;
            LogTitle("Filling chapter 6, AC power line conducted emissions.");

            // The EUT transmits on the worst-case channel that chapter 5 found.
            if (string.IsNullOrEmpty(MaxChannel))
            {
                LogError("AC Conducted: no worst-case channel, chapter 5 did not read Output Power.");
                return false;
            }
            if (!SetBookMarkText("CH6_MAX_CHANNEL", MaxChannel))
                return false;

            LogDebug("Copy Table to Table CH6_AC_TABLE");
            Word.Range range = GetBookMarkRange("CH6_AC_TABLE");
            if (range == null)
                return false;
            // A fixed row height keeps the table one size whatever the sheet's rows hold.
            CopyExcelTable(range, "AC Conducted", 5, 16, "A", "J", 8, 16, true);

            return PasteSheetCharts("AC Conducted", "CH6_PLOT");
        }

        /// <summary>
        /// Exports the sheet's charts and places them in shape order at bookMark1, bookMark2, ...
        /// The radiated (chapter 5) and AC (chapter 6) plots both come this way.
        /// </summary>
        private bool PasteSheetCharts(string sheetName, string bookMark)
        {
            Excel._Worksheet sheet = ExcelWorkbook.Sheets[sheetName];
            // A new folder for each sheet, because PastePictureInDirectory places every file it
            // finds there.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                // Base 10 names the charts Chart11, Chart12 ... with names of one length, so the
                // name order in which NTFS lists the folder is the shape order (up to 89 shapes).
                sheet.Activate();
                ExtractPicFromExcel(10, folder, sheet);
                return PastePictureInDirectory(folder, 1, bookMark) != -1;
            }
            finally
            {
                // AddPicture embeds the pictures, so the exported files are no longer needed.
                Directory.Delete(folder, true);
            }
        }
    }
}
