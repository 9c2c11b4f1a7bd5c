using Excel = Microsoft.Office.Interop.Excel;
using Word = Microsoft.Office.Interop.Word;

namespace RadioReportMaker
{
    internal partial class FCC_BT_CLASSIC : ReportBase
    {
        // Chapters 4 (environmental conditions) and 9 (equipment used for test) take nothing from
        // the worksheet, so they keep ReportBase's template-only AddCH4 and AddCH9.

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

        public override bool AddCH2(string name)
        {
            if (!base.AddCH2(name))
            {
                return false;
            }
            LogTitle("Filling chapter 2, test configuration.");

            // Row 9 of "Peak Output Power", under its table, states the worst case the sheet finds:
            // the EDR modulation, its data rate and the channel of the highest peak power, e.g.
            // "8DPSK", "3Mbps" and "78". They are kept in the fields because chapter 7 names the
            // same worst case for the radiated tests.
            Excel._Worksheet power = ExcelWorkbook.Sheets["Peak Output Power"];
            EDRMode = GetCellString(power, 9, "C");
            DataRate = GetCellString(power, 9, "E");
            MaxChannel = GetCellString(power, 9, "G");
            if (EDRMode == "" || DataRate == "" || MaxChannel == "")
            {
                LogWarnig("Worst case missing : Peak Output Power C9, E9 or G9 is empty.");
                return false;
            }
            EDRnDataRate = EDRMode + " (" + DataRate + ")";

            return SetBookMarkText("CH2_WORST_MODE", EDRnDataRate)
                && SetBookMarkText("CH2_WORST_CHANNEL", MaxChannel);
        }

        public override bool AddCH3(string name)
        {
            if (!base.AddCH3(name))
            {
                return false;
            }
            LogTitle("Filling chapter 3, test summary.");

            Word.Range range = GetBookMarkRange("CH3_SUMMARY_TABLE");
            if (range == null)
            {
                return false;
            }

            // Row 10, the last row of the summary block A3:J10 of "General Information 3", is AC
            // power line conducted emission, measured only with the AC option (chapter 8). Its
            // result cell in column I is written either way: with the AC option its own result, without
            // it "N/A". The two note rows under the block go with it, which also gives the pasted
            // table the nine rows both helpers resize.
            Excel._Worksheet sheet = ExcelWorkbook.Sheets["General Information 3"];
            string acValue = checkAcSel ? GetCellString(sheet, 10, "I") : "N/A";
            // The FCC&IC layout is used only when GetChapterTemplateName picked the FCC&IC
            // template, which it does only when neither FCC nor IC alone is checked.
            if (checkStandardFccIc && !checkStandardFcc && !checkStandardIc)
            {
                CopySummaryTableFccIc(range, acValue, 2, "I", true);
            }
            else
            {
                // One rule column instead of FCC and IC ones, so the ten columns share evenly the
                // 74 characters that the FCC&IC layout splits as 12, 7 and 4.
                CopyExcelTestSummaryTable(range, "General Information 3", 3, 10, "A", "J", 7.4, acValue, 2, "I", true);
            }
            return true;
        }

        public override bool AddCH5(string name)
        {
            if (!base.AddCH5(name))
            {
                return false;
            }
            LogTitle("Filling chapter 5, frequency hopping measurement results.");

            // Each of these sheets holds its table at A3:J7: two heading rows, then GFSK,
            // pi/4-DQPSK and 8DPSK.
            return CopyResultTable("CH5_20DB_BANDWIDTH_TABLE", "20dB Bandwidth", 3, 7)
                && CopyResultTable("CH5_CARRIER_SEPARATION_TABLE", "Carrier Frequency Separation", 3, 7)
                && CopyResultTable("CH5_HOPPING_NUMBER_TABLE", "Number of Hopping Frequency", 3, 7)
                && CopyResultTable("CH5_OCCUPANCY_TABLE", "Time of Occupancy", 3, 7)
                && CopyResultTable("CH5_OUTPUT_POWER_TABLE", "Peak Output Power", 3, 7);
        }

        public override bool AddCH6(string name)
        {
            if (!base.AddCH6(name))
            {
                return false;
            }
            LogTitle("Filling chapter 6, conducted spurious emissions.");

            return CopyResultTable("CH6_BAND_EDGE_TABLE", "Band Edge", 3, 7)
                && CopyResultTable("CH6_SPURIOUS_TABLE", "Conducted Spurious Emission", 3, 7);
        }

        public override bool AddCH7(string name)
        {
            if (!base.AddCH7(name))
            {
                return false;
            }
            LogTitle("Filling chapter 7, radiated spurious emissions.");

            // The radiated tests were made in the worst case that chapter 2 read.
            if (!SetBookMarkText("CH7_MODE", EDRMode)
                || !SetBookMarkText("CH7_DATARATE", DataRate)
                || !SetBookMarkText("CH7_CHANNEL", MaxChannel))
            {
                return false;
            }

            return CopyResultTable("CH7_BELOW_1GHZ_TABLE", "Radiated Spurious Emission", 3, 12)
                && CopyResultTable("CH7_ABOVE_1GHZ_TABLE", "Radiated Spurious Emission", 15, 24);
        }

        public override bool AddCH8(string name)
        {
            if (!base.AddCH8(name))
            {
                return false;
            }
            LogTitle("Filling chapter 8, AC power line conducted emissions.");

            return CopyResultTable("CH8_AC_TABLE", "AC Conducted Emission", 3, 14);
        }

        /// <summary>
        /// Pastes rows rowStart to rowEnd, columns A to J, of the sheet at the bookmark; false when
        /// the bookmark is missing.
        /// </summary>
        private bool CopyResultTable(string bookmark, string sheetName, int rowStart, int rowEnd)
        {
            Word.Range range = GetBookMarkRange(bookmark);
            if (range == null)
            {
                return false;
            }
            LogDebug("Copy Table to Table " + bookmark);
            // Every result table gets the summary's total width (10 columns of 7.4) and 16-point
            // rows, with borders drawn, so the chapters' tables look alike in Word.
            CopyExcelTable(range, sheetName, rowStart, rowEnd, "A", "J", 7.4, 16, true);
            return true;
        }
    }
}
