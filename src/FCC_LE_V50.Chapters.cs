using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Excel = Microsoft.Office.Interop.Excel;
using Word = Microsoft.Office.Interop.Word;

namespace RadioReportMaker
{
    partial class FCC_LE_V50 : ReportBase
    {
        // Chapters 2 (Test configuration) and 4 (Environmental conditions) have no helper and no
        // field of this class, so they keep ReportBase's template-only AddCHn.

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
                && KeepOptionWording("CH1_MODEL", checkModelTrue);
        }

        /// <summary>
        /// Applied standards: the summary of test results from "General Information 3" A3:J10
        /// plus the note rows under it. Row 10 is the AC power line conducted emission row.
        /// </summary>
        public override bool AddCH3(string name)
        {
            if (!base.AddCH3(name))
            {
                return false;
            }
            LogTitle("Adding CH3 : Summary of test results.");

            LogDebug("Copy Table to Table CH3_SUMMARY_TABLE");
            Word.Range range = GetBookMarkRange("CH3_SUMMARY_TABLE");
            if (range == null)
            {
                return false;
            }

            Excel._Worksheet sheet = ExcelWorkbook.Sheets["General Information 3"];
            // Without the AC option chapter 6 is left out, so its result reads N/A; with it the
            // sheet's own result in I10 is kept.
            string acValue = checkAcSel ? GetCellString(sheet, 10, "I") : "N/A";
            int noteRows = CountFilledRows(sheet, 11, "A");

            // The FCC and IC templates take the one-width copy; the FCC&IC template has both rule
            // columns and takes its own widths. The width 7.4 gives A:J the same total width as
            // the FCC&IC layout (2 x 12, 6 x 7, 2 x 4). The order follows GetChapterTemplateName.
            if (checkStandardFcc || checkStandardIc)
            {
                CopyExcelTestSummaryTable(range, "General Information 3", 3, 10, "A", "J", 7.4, acValue, noteRows, "I", true);
            }
            else
            {
                CopySummaryTableFccIc(range, acValue, noteRows, "I", true);
            }

            return true;
        }

        /// <summary>
        /// Measurement results: output power, 6 dB bandwidth, PSD with the worst channels, duty
        /// cycle, adaptivity, spurious emissions and the plots. Returns false at the first missing
        /// bookmark or value; what was filled before it stays in the document.
        /// </summary>
        public override bool AddCH5(string name)
        {
            if (!base.AddCH5(name))
            {
                return false;
            }
            LogTitle("Adding CH5 : Measurement results.");

            Word.Range range = null;

            // Output power
            LogDebug("Copy Table to Table CH5_POWER_TABLE");
            range = GetBookMarkRange("CH5_POWER_TABLE");
            if (range == null)
            {
                return false;
            }
            // The table spans A:Y so the helper's fixed G..Y widths fall inside it; width 8 gives
            // them 6 and 10. The helper always hides a span, so it gets the blank row 21 under
            // the table, which leaves the copied block whole.
            CopyPowerTable(range, "Output Power", 10, 20, "A", "Y", 21, 21, 8, false);

            // 6 dB bandwidth
            LogDebug("Copy Table to Table CH5_OCB_TABLE");
            range = GetBookMarkRange("CH5_OCB_TABLE");
            if (range == null)
            {
                return false;
            }
            // As for the power table, the hidden row is the blank one under the table.
            CopyOCBTable(range, "6dB Bandwidth", 3, 12, "B", "F", 13, 13, 12, true);

            // Power spectral density: rows 45, 47 and 49 are the 1M, 2M and Coded PHY, columns L,
            // P and T the low, middle and high channel, in GetPSD's order.
            List<string> psdData = new List<string>();
            if (!GetPSD(ref psdData, "PSD"))
            {
                LogError("PSD : empty cell in L45:T49 of sheet PSD.");
                return false;
            }
            string[] phys = { "1M", "2M", "CODED" };
            string[] channels = { "LOW", "MID", "HIGH" };
            double[] psdValues = new double[psdData.Count];
            for (int i = 0; i < psdData.Count; i++)
            {
                if (!SetBookMarkText(string.Format("CH5_PSD_{0}_{1}", phys[i / 3], channels[i % 3]), psdData[i]))
                {
                    return false;
                }
                // Only the 1M and 2M rows pick a worst channel, so only they must be numbers.
                // The cells are read as the sheet shows them and parsed back in the culture Excel
                // formats them in.
                if (i < 6 && !double.TryParse(psdData[i], NumberStyles.Float, CultureInfo.CurrentCulture, out psdValues[i]))
                {
                    LogError("PSD : not a number in sheet PSD : " + psdData[i]);
                    return false;
                }
            }

            // The worst channel of a PHY is the one with the highest PSD, the closest to the
            // limit; the spurious emission tests are made on it.
            string[] channelNames = { "Low", "Middle", "High" };
            MaxChannel_1M = channelNames[GetMaxIndex(psdValues.Take(3).ToArray())];
            MaxChannel_2M = channelNames[GetMaxIndex(psdValues.Skip(3).Take(3).ToArray())];

            // Duty cycle
            string usTime = "";
            if (!GetObserveTime(ref usTime, "Duty Cycle"))
            {
                LogError("Duty Cycle : no observation time in AA74 of sheet Duty Cycle.");
                return false;
            }
            if (!SetBookMarkText("CH5_DUTY_OBSERVE_TIME", usTime))
            {
                return false;
            }

            LogDebug("Copy Table to Table CH5_DUTY_TABLE");
            range = GetBookMarkRange("CH5_DUTY_TABLE");
            if (range == null)
            {
                return false;
            }
            // The last column is the duty cycle correction factor, 0 for a continuous signal; the
            // zero-keeping copy shows it as 0 instead of a blank cell.
            CopyExcelTableZeroInteger(range, "Duty Cycle", 3, 8, "A", "F", 12, true);

            // Adaptivity: rows 83 and 85 are the two measured cases.
            List<string> results = new List<string>();
            if (!GetAdaptivityRes(ref results, "Adaptivity"))
            {
                LogError("Adaptivity : empty cell in P83:P86 of sheet Adaptivity.");
                return false;
            }
            if (!SetBookMarkTexts("CH5_ADAPTIVITY_RESULT", results))
            {
                return false;
            }

            List<string> rates = new List<string>();
            if (!GetData(ref rates, "Adaptivity"))
            {
                LogError("Adaptivity : empty cell in V83 or V85 of sheet Adaptivity.");
                return false;
            }
            if (!SetBookMarkTexts("CH5_ADAPTIVITY_RATE", rates))
            {
                return false;
            }

            List<string> threshold1 = new List<string>();
            List<string> threshold2 = new List<string>();
            List<string> threshold3 = new List<string>();
            if (!GetThresholdData(ref threshold1, ref threshold2, ref threshold3, "Adaptivity"))
            {
                LogError("Adaptivity : empty cell in AA, AC or AE of rows 83 and 85 of sheet Adaptivity.");
                return false;
            }
            // CH5_ADAPTIVITY_THRESHOLD<column>_<case>: columns AA, AC and AE are 1 to 3.
            if (!SetBookMarkTexts("CH5_ADAPTIVITY_THRESHOLD1_", threshold1)
                || !SetBookMarkTexts("CH5_ADAPTIVITY_THRESHOLD2_", threshold2)
                || !SetBookMarkTexts("CH5_ADAPTIVITY_THRESHOLD3_", threshold3))
            {
                return false;
            }

            // Spurious emissions, measured on the worst channels found from the PSD above
            if (!SetBookMarkText("CH5_MAXCH_1M", MaxChannel_1M) || !SetBookMarkText("CH5_MAXCH_2M", MaxChannel_2M))
            {
                return false;
            }

            LogDebug("Copy Table to Table CH5_SPURIOUS_TABLE");
            range = GetBookMarkRange("CH5_SPURIOUS_TABLE");
            if (range == null)
            {
                return false;
            }
            // The sheet's own borders separate the peak and average rows, so none are drawn.
            CopyExcelTable(range, "Spurious Emission", 3, 22, "A", "J", 7.3, false);

            // Plots: the charts of the PSD and Duty Cycle sheets go through one folder, numbered
            // from 0 and from 100 so the two sheets' files keep apart, then into CH5_PLOT1,
            // CH5_PLOT2 ... in that order. The folder is emptied here rather than after the paste,
            // so no chart of an earlier run comes along.
            string chartFolder = Path.Combine(Path.GetTempPath(), "FCC_LE_V50_Charts");
            if (Directory.Exists(chartFolder))
            {
                Directory.Delete(chartFolder, true);
            }
            Directory.CreateDirectory(chartFolder);
            Excel._Worksheet psdSheet = ExcelWorkbook.Sheets["PSD"];
            Excel._Worksheet dutySheet = ExcelWorkbook.Sheets["Duty Cycle"];
            psdSheet.Activate();
            ExtractPicFromExcel(0, chartFolder, psdSheet);
            dutySheet.Activate();
            ExtractPicFromExcel(100, chartFolder, dutySheet);

            // The files are ChartN.png; N is sorted as a number, so Chart12 comes after Chart2.
            IEnumerable<string> charts = Directory.GetFiles(chartFolder, "Chart*.png")
                .OrderBy(file => int.Parse(Path.GetFileNameWithoutExtension(file).Substring("Chart".Length)));
            int plot = 1;
            foreach (string chart in charts)
            {
                LogDebug("Picture path : " + chart);
                range = GetBookMarkRange("CH5_PLOT" + plot);
                if (range == null)
                {
                    return false;
                }
                range.InlineShapes.AddPicture(chart);
                plot++;
            }

            return true;
        }

        /// <summary>
        /// AC power line conducted emissions, added only with the AC option.
        /// </summary>
        public override bool AddCH6(string name)
        {
            if (!base.AddCH6(name))
            {
                return false;
            }
            LogTitle("Adding CH6 : AC power line conducted emissions.");

            LogDebug("Copy Table to Table CH6_AC_TABLE");
            Word.Range range = GetBookMarkRange("CH6_AC_TABLE");
            if (range == null)
            {
                return false;
            }
            // Two heading rows and the six worst frequencies on line and neutral, all ruled.
            CopyExcelTable(range, "AC Conducted Emission", 3, 16, "A", "H", 9);

            return true;
        }

        /// <summary>
        /// Equipment used for test: the list on "Test Equipment" from its heading row 3 down to
        /// the last filled row.
        /// </summary>
        public override bool AddCH7(string name)
        {
            if (!base.AddCH7(name))
            {
                return false;
            }
            LogTitle("Adding CH7 : Equipment used for test.");

            LogDebug("Copy Table to Table CH7_EQUIPMENT_TABLE");
            Word.Range range = GetBookMarkRange("CH7_EQUIPMENT_TABLE");
            if (range == null)
            {
                return false;
            }
            Excel._Worksheet sheet = ExcelWorkbook.Sheets["Test Equipment"];
            int lastRow = 3 + CountFilledRows(sheet, 4, "A");
            // One row height for every line, since the list's length changes with each test.
            CopyExcelTable(range, "Test Equipment", 3, lastRow, "A", "F", 14, 16, true);

            return true;
        }

        /// <summary>
        /// How many cells of the column are filled from firstRow down to the first empty one:
        /// the note rows under the summary table and the lines of the equipment list.
        /// </summary>
        private int CountFilledRows(Excel._Worksheet sheet, int firstRow, string column)
        {
            int count = 0;
            while (GetCellString(sheet, firstRow + count, column) != "")
            {
                count++;
            }
            return count;
        }
    }
}
