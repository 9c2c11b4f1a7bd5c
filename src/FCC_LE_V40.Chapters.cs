using System;
using System.Collections.Generic;
using System.IO;
using Excel = Microsoft.Office.Interop.Excel;
using Word = Microsoft.Office.Interop.Word;

namespace RadioReportMaker
{
    /// <summary>
    /// The chapters that carry worksheet data. The layout follows the lab's FCC report:
    /// 1 Introduction, 2 Test configuration, 3 Applied standards and uncertainty, 4 Environmental
    /// conditions, 5 Measurement results, 6 AC power line conducted emissions, 7 Equipment used
    /// for test. Chapters 4 and 7 have no data and keep ReportBase's template-only AddCHn.
    /// </summary>
    partial class FCC_LE_V40 : ReportBase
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
        /// Test configuration: the duty cycle of the LE transmitter.
        /// </summary>
        public override bool AddCH2(string name)
        {
            if (!base.AddCH2(name))
                return false;
            LogTitle("CH2 Test configuration: duty cycle.");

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
        /// Measurement results: bandwidth, output power, power spectral density, conducted
        /// spurious emissions, adaptivity and radiated spurious emissions. Sets MaxChannel.
        /// </summary>
        public override bool AddCH5(string name)
        {
            if (!base.AddCH5(name))
                return false;
            LogTitle("CH5 Measurement results.");

            Word.Range range = null;

            // The LE worksheets share one layout: 1 Mbps rows first, then the 2 Mbps rows, which
            // LE 4.0 does not have and are hidden (bandwidth rows 10 to 12, power rows 12 to 14).
            // The bandwidth table: rows 5 and 6 title, 7 to 9 the low, mid and high channels.
            LogDebug("Copy Table to Table CH5_OCB_TABLE");
            range = GetBookMarkRange("CH5_OCB_TABLE");
            if (range == null)
                return false;
            CopyOCBTable(range, "Occupied Bandwidth", 5, 12, "B", "F", 10, 12, 12, true);

            LogDebug("Copy Table to Table CH5_POWER_TABLE");
            range = GetBookMarkRange("CH5_POWER_TABLE");
            if (range == null)
                return false;
            // Rows 5 to 7 are the title, 8 the unit row, 9 to 11 the 1 Mbps low, mid and high
            // channels. Width 8 gives 6 and 10 for the narrowed and widened columns.
            CopyPowerTable(range, "Output Power", 5, 14, "B", "Y", 12, 14, 8, true);

            // The worst-case channel is the one with the highest peak output power (column K);
            // on a tie the lower channel is kept. Chapter 6 reports the AC test on it.
            Excel._Worksheet powerSheet = ExcelWorkbook.Sheets["Output Power"];
            int maxRow = GetMaxRow(powerSheet, "K", 9, 11);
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

            List<string> adaptivityRes = new List<string>();
            if (!GetAdaptivityRes(ref adaptivityRes, "Adaptivity"))
            {
                LogError("Adaptivity: empty result in P83 to P86.");
                return false;
            }

            List<string> threshold1 = new List<string>();
            List<string> threshold2 = new List<string>();
            List<string> threshold3 = new List<string>();
            if (!GetThresholdData(ref threshold1, ref threshold2, ref threshold3, "Adaptivity"))
            {
                LogError("Adaptivity: empty threshold in AA, AC or AE of rows 83 and 85.");
                return false;
            }

            List<string> transData = new List<string>();
            if (!GetData(ref transData, "Adaptivity"))
            {
                LogError("Adaptivity: empty transmission data in V83 or V85.");
                return false;
            }

            // Each list goes in its helper's reading order to numbered bookmarks, e.g. the nine
            // PSD values to CH5_PSD1 to CH5_PSD9 and the AA column to CH5_THRESHOLD1_1 and _2.
            if (!SetBookMarkTexts("CH5_PSD", psdData)
                || !SetBookMarkTexts("CH5_ADAPTIVITY_RES", adaptivityRes)
                || !SetBookMarkTexts("CH5_THRESHOLD1_", threshold1)
                || !SetBookMarkTexts("CH5_THRESHOLD2_", threshold2)
                || !SetBookMarkTexts("CH5_THRESHOLD3_", threshold3)
                || !SetBookMarkTexts("CH5_TRANS_DATA", transData))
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
            LogTitle("CH6 AC power line conducted emissions.");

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
            // Fixed row height, so the table keeps one size whatever the sheet's rows hold.
            CopyExcelTable(range, "AC Conducted", 5, 16, "A", "J", 8, 16, true);

            return PasteSheetCharts("AC Conducted", "CH6_PLOT");
        }

        /// <summary>
        /// Exports the sheet's charts and places them, in shape order, at bookmarks prefix1,
        /// prefix2, ... The radiated (chapter 5) and AC (chapter 6) plots both come this way.
        /// </summary>
        private bool PasteSheetCharts(string sheetName, string prefix)
        {
            Excel._Worksheet sheet = ExcelWorkbook.Sheets[sheetName];
            // Each sheet exports into a new folder of its own, so baseNum stays 0 and no file of
            // another sheet or an earlier run can be picked up.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                sheet.Activate();
                ExtractPicFromExcel(0, folder, sheet);
                int plot = 1;
                // Files are named after the shape index, which skips the shapes that are not
                // charts, so a missing number is passed over.
                for (int i = 1; i <= sheet.Shapes.Count; i++)
                {
                    string file = folder + "\\Chart" + i + ".png";
                    if (!File.Exists(file))
                        continue;
                    LogDebug("Picture path : " + file);
                    Word.Range range = GetBookMarkRange(prefix + plot);
                    if (range == null)
                        return false;
                    range.InlineShapes.AddPicture(file);
                    plot++;
                }
            }
            finally
            {
                // AddPicture embeds the picture, so the exported files are no longer needed.
                Directory.Delete(folder, true);
            }
            return true;
        }
    }
}
