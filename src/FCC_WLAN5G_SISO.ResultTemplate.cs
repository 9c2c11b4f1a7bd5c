/*
 * Builds an Excel test-report template for a 5 GHz WLAN SISO test and decides whether given raw
 * data files belong to this report. exportTemplate opens the template workbook and uses a
 * MapController, built from this report's entry in SETTING.INTERNAL.DATA_POINT, to turn map names
 * into cell positions. It fills a frequency column, then writes one column of test-condition rows
 * per band, and saves a dated copy to the output folder, returning its path. isCorrespondingWith
 * checks file names and the CSV files beside them, and INIT_VALUE_WITH_FILES uses it to pick
 * resultFilePath.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Linq;
using Excel = Microsoft.Office.Interop.Excel;
using System.IO;

namespace RadioReportMaker
{
    partial class FCC_WLAN5G_SISO:ReportBase
    {
        /// <summary>
        /// Key under which SETTING.INTERNAL.DATA_POINT holds this report's sheet name and cell map,
        /// used by both Excel methods below.
        /// </summary>
        public override string REPORT_UNIQUE_NAME { get { return "FCC_WLAN5G_SISO"; } }
        public override string REPORT_TEST_STAND { get { return "WLAN_IRL"; } }


        public override string REPORT_RESULT_TEMPLATE { get { return @" TO DO "; } }
        public override string REPORT_RESULT { get { return @" TO DO "; } }

        /// <summary>
        /// Workbook opened by insertDataIntoExcel and exportTemplate, and passed again to saveAs as
        /// the source when exporting.
        /// </summary>
        public override string REPORT_TEMPLATE_FILE
        { get { return SETTING.INTERNAL.TEMPLATE_PATH + @"\" + "\\ZENTAVEL_FCC5G_SISO_TEMPLATE.xlsx"; } }

        public void INIT_VALUE_WITH_PATH(string fullRawDataPath)
        {

        }


        public override void insertDataIntoExcel(string fullRawDataPath)
        {
            excelController ec = new excelController(this.REPORT_TEMPLATE_FILE);
            Excel._Worksheet wsGeneralInfo = ec.getWorksheetByName(
                (string)SETTING.INTERNAL.DATA_POINT[this.REPORT_UNIQUE_NAME]["SHEET"]);
            List<Excel._Worksheet> wsResult = MAIN_WINDOW.GET_SELECTED_SHEET(ec);
            foreach (Excel._Worksheet wsResultTpye in wsResult)
            {
                int index = wsResult.IndexOf(wsResultTpye);
                Dictionary<string, List<Excel.Range>> rownames = this.GET_VERTICAL_TABLE_INFO_RELATED_ROW_NAME(wsResultTpye);
                Dictionary<string, List<Excel.Range>> rowData = this.GET_VERTICAL_TABLE_INFO_RELATED_ROW_DATA_RANGE(wsResultTpye);
                Dictionary<int, List<string>> rowDataInfo = this.GET_ROW_INFO(this.REPORT_UNIQUE_NAME);
                foreach (KeyValuePair<int, List<string>> info2square in rowDataInfo)
                {
                    foreach (string colorcode in info2square.Value)
                    {

                    }
                }
            }
        }

        /// <summary>
        /// Opens the template, writes the frequency list and the condition rows, then saves a dated
        /// copy and returns that copy's full path.
        /// </summary>
        public override string exportTemplate(string fullRawDataPath)
        {
            excelController ec = new excelController(this.REPORT_TEMPLATE_FILE);
            // MapController resolves map names such as Start_Freq, Communication or RATE to cell
            // ranges of this report's entry.
            MapController MC = new MapController(SETTING.INTERNAL.DATA_POINT[
                this.REPORT_UNIQUE_NAME]);
            Excel._Worksheet wsFcc5GHz = ec.getWorksheetByName(
                (string)SETTING.INTERNAL.DATA_POINT[this.REPORT_UNIQUE_NAME]["SHEET"]);

            // The frequency list starts at the first cell of Start_Freq and runs down one row per
            // value.
            List<Excel.Range> cell = MC.getCellListByMapName("Start_Freq");
            int row = cell.First().Row;
            int column = cell.First().Column;
            int tmpRow; // local variable
            double freq = 5150.0;
            // Writes 5150 to 5900 in steps of 10, which is 76 rows, then writes 5925 on the row
            // after 5900.
            while (freq < 5901.0)
            {
                wsFcc5GHz.Cells[row, column] = freq.ToString();
                freq += 10.0;
                row++;
            }
            wsFcc5GHz.Cells[row, column] = "5925";
            int rowEnd = row;
            // Each band gets its own column, starting at the first Communication cell and moving
            // one column right per band.
            cell = MC.getCellListByMapName("Communication"); //Communication column name is the same as band
            row = cell.First().Row;
            column = cell.First().Column;
            // tmpRow is set here only, so each band's block starts below the last row of the
            // previous band, one column further right.
            tmpRow = row;
            // Indices 0 to 3 choose the bandwidth list below; any higher index gets an empty list
            // and writes nothing to its column.
            for (int band_index = 0; band_index < band_size; band_index++)
            {
                // Each entry pairs the map name written to the sheet with the width in MHz; band 0
                // has only CW, and bands 1 to 3 add 20, 40, 80 and 160 MHz in turn.
                List<string[]> CBW = new List<string[]>(); // Channel Bandwidth
                Boolean burstTxMode = false;
                if (band_index == 0) { CBW.Add(new string[] { "CW", "1" }); }
                if (band_index == 1) { CBW.Add(new string[] { "BW20MHZ", "20" }); CBW.Add(new string[] { "BW40MHZ", "40" }); }
                if (band_index == 2) { CBW.Add(new string[] { "BW20MHZ", "20" }); CBW.Add(new string[] { "BW40MHZ", "40" }); CBW.Add(new string[] { "BW80MHZ", "80" }); }
                if (band_index == 3) { CBW.Add(new string[] { "BW20MHZ", "20" }); CBW.Add(new string[] { "BW40MHZ", "40" }); CBW.Add(new string[] { "BW80MHZ", "80" }); CBW.Add(new string[] { "BW160MHZ", "160" }); }
                // Burst Tx format applies to bands 0 and 2: they write nothing in the ul 0 pass
                // and use two rows per written frequency slot.
                if (band_index == 0 || band_index == 2) { burstTxMode = true; }
                for (int ul = 0; ul < 2; ul++)
                {
                    foreach (string[] bandwidth in CBW)
                    {

                        for (int wmm_ac = 0; wmm_ac < 4; wmm_ac++)
                        {
                            // Band 0 is written only for WMM class BE.
                            if (band_index == 0 && wmm_ac > 0) { break; }
                            int group = 1;
                            if (CBW.IndexOf(bandwidth) == 0 || CBW.IndexOf(bandwidth) == 1 || CBW.IndexOf(bandwidth) == 2)
                            {
                                group = 1;
                            }
                            else if (CBW.IndexOf(bandwidth) == 3)
                            {
                                group = 2;
                            }
                            // Bands 0 to 2 write BUSY_RX only; band 3 starts at busy_rx 0, so it
                            // writes IDLE as well.
                            int idle = 0;
                            if (band_index == 0 || band_index == 1 || band_index == 2)
                            {
                                idle = 1;
                            }
                            else if (band_index == 3)
                            {
                                idle = 0;
                            }
                            for (int busy_rx = idle; busy_rx < 2; busy_rx++)
                            {
                                // MCS 10 and 11 are left out for bands 1 and 3, and MCS 9 to 11
                                // for band 2, so band 2 covers 13 indices, bands 1 and 3 cover 14,
                                // and band 0 covers all 16.
                                for (int mcs = 0; mcs < 16; mcs++)
                                {
                                    if ((band_index == 1 || band_index == 3) && (mcs == 10 || mcs == 11)) { continue; }
                                    if (band_index == 2 && (mcs == 9 || mcs == 10 || mcs == 11)) { continue; }
                                    for (int gi = 0; gi < 2; gi++)
                                    {
                                        // Each gi pass starts at tmpRow and covers 48 frequency
                                        // slots; row advances in the for header even when a slot
                                        // is skipped by continue, so skipped slots leave blank
                                        // rows.
                                        row = tmpRow;

                                        int search_index = 0;
                                        for (int freq_index = 0; freq_index < 48; freq_index++, row++, search_index++)
                                        {
                                            // In burst mode the ul 0 pass writes nothing but still
                                            // moves row on by 48, and for 20 and 40 MHz the last
                                            // three slots, 45 to 47, stay empty.
                                            if (burstTxMode == true) // Burst Tx format
                                            {
                                                if (ul == 0)
                                                {
                                                    continue;
                                                }
                                                if (String.Equals(bandwidth[1], "20"))
                                                {
                                                    if (freq_index == 45 || freq_index == 46 || freq_index == 47)
                                                        continue;
                                                }
                                                else if (String.Equals(bandwidth[1], "40"))
                                                {
                                                    if (freq_index == 45 || freq_index == 46 || freq_index == 47)
                                                        continue;
                                                }
                                            }

                                            // search_index moves in step with freq_index, so a
                                            // slot whose freq_code entry is "36" also stays blank
                                            // while row still advances.
                                            if (String.Equals(freq_code[search_index], "36")) continue;
                                            cell = MC.getCellListByMapName(bandwidth[0]);
                                            // The target column is the band column plus the
                                            // field's offset from the Communication column; for
                                            // example, with Communication at column 5, RATE at 8
                                            // and the band column at 7, RATE goes to column 10.
                                            wsFcc5GHz.Cells[row, column + cell.First().Column - MC.MAP["Communication"].MIN_COLUMN] = bandwidth[0];
                                            cell = MC.getCellListByMapName("WLAN_MODE");
                                            if (busy_rx == 0) { wsFcc5GHz.Cells[row, column + cell.First().Column - MC.MAP["Communication"].MIN_COLUMN] = "IDLE"; }
                                            if (busy_rx == 1) { wsFcc5GHz.Cells[row, column + cell.First().Column - MC.MAP["Communication"].MIN_COLUMN] = "BUSY_RX"; }
                                            cell = MC.getCellListByMapName("WLAN_STANDARD");
                                            wsFcc5GHz.Cells[row, column + cell.First().Column - MC.MAP["Communication"].MIN_COLUMN] = "802.11N";
                                            cell = MC.getCellListByMapName("RATE");
                                            // Burst format puts rate 0 on the current row and then
                                            // moves down one row, so MCS, GI, WMM and the later
                                            // fields land on the second row while bandwidth, mode
                                            // and standard stay on the first.
                                            if (burstTxMode == true) // burst Tx format
                                            {
                                                wsFcc5GHz.Cells[row, column + cell.First().Column - MC.MAP["Communication"].MIN_COLUMN] = "0";
                                                row++;
                                            }
                                            wsFcc5GHz.Cells[row, column + cell.First().Column - MC.MAP["Communication"].MIN_COLUMN] = mcs.ToString();
                                            cell = MC.getCellListByMapName("GI");
                                            if (gi == 0) { wsFcc5GHz.Cells[row, column + cell.First().Column - MC.MAP["Communication"].MIN_COLUMN] = "0.8us"; }
                                            if (gi == 1) { wsFcc5GHz.Cells[row, column + cell.First().Column - MC.MAP["Communication"].MIN_COLUMN] = "400ns"; }
                                            cell = MC.getCellListByMapName("WMM");
                                            if (wmm_ac == 0) { wsFcc5GHz.Cells[row, column + cell.First().Column - MC.MAP["Communication"].MIN_COLUMN] = "BE"; }
                                            if (wmm_ac == 1) { wsFcc5GHz.Cells[row, column + cell.First().Column - MC.MAP["Communication"].MIN_COLUMN] = "BK"; }
                                            if (wmm_ac == 2) { wsFcc5GHz.Cells[row, column + cell.First().Column - MC.MAP["Communication"].MIN_COLUMN] = "VI"; }
                                            if (wmm_ac == 3) { wsFcc5GHz.Cells[row, column + cell.First().Column - MC.MAP["Communication"].MIN_COLUMN] = "VO"; }
                                            // PWR_LEVEL is written as 95 only when SKU is "0";
                                            // otherwise that cell keeps what the template has.
                                            if (SKU == "0") { cell = MC.getCellListByMapName("PWR_LEVEL"); wsFcc5GHz.Cells[row, column + cell.First().Column - MC.MAP["Communication"].MIN_COLUMN] = "95"; }

                                            //EVM Pass Fail based on MCS Index
                                            if (band_index == 1 && mcs == 9)
                                            {
                                                // Band 1 at MCS 9 gets the same pair as MCS 8 to 11:
                                                // EVM_MAX Pass and EVM_SDS Fail; MCS 12 to 15 get
                                                // the opposite pair, and MCS 0 to 7 get no EVM
                                                // entry.
                                                cell = MC.getCellListByMapName("EVM_MAX");
                                                wsFcc5GHz.Cells[row, column + cell.First().Column - MC.MAP["Communication"].MIN_COLUMN] = "Pass";
                                                cell = MC.getCellListByMapName("EVM_SDS");
                                                wsFcc5GHz.Cells[row, column + cell.First().Column - MC.MAP["Communication"].MIN_COLUMN] = "Fail";
                                            }
                                            else if (mcs == 8 || mcs == 9 || mcs == 10 || mcs == 11)
                                            {
                                                cell = MC.getCellListByMapName("EVM_MAX");
                                                wsFcc5GHz.Cells[row, column + cell.First().Column - MC.MAP["Communication"].MIN_COLUMN] = "Pass";
                                                cell = MC.getCellListByMapName("EVM_SDS");
                                                wsFcc5GHz.Cells[row, column + cell.First().Column - MC.MAP["Communication"].MIN_COLUMN] = "Fail";
                                            }
                                            else if (mcs == 12 || mcs == 13 || mcs == 14 || mcs == 15)
                                            {
                                                cell = MC.getCellListByMapName("EVM_MAX");
                                                wsFcc5GHz.Cells[row, column + cell.First().Column - MC.MAP["Communication"].MIN_COLUMN] = "Fail";
                                                cell = MC.getCellListByMapName("EVM_SDS");
                                                wsFcc5GHz.Cells[row, column + cell.First().Column - MC.MAP["Communication"].MIN_COLUMN] = "Pass";
                                            }


                                        }
                                        // The next combination continues from the row after this
                                        // block's 48 slots, plus one extra row for each burst slot
                                        // that was written.
                                        tmpRow = row;
                                    }
                                }
                            }
                        }
                    }
                }
                // Column moves right once per band, after all of that band's rows are written.
                column++;
            }




            string outputDir = SETTING.INTERNAL.OUTPUT;
            // The output name is the current date from DateTimeToYMD with "-" followed by
            // _FCC_5G.xlsx, so two exports on the same day get the same name.
            string outputFileName = DateTime.Now.DateTimeToYMD("-") + "_FCC_5G.xlsx";


            ec.saveAs(this.REPORT_TEMPLATE_FILE, outputDir, outputFileName);

            // The returned path joins the output folder and the file name with a backslash.
            return outputDir + @"\" + outputFileName;
        }


        /// <summary>
        /// Returns as soon as the first file passes the name checks and its folder's counts are not
        /// both -1; an empty list gives false.
        /// </summary>
        public override Boolean isCorrespondingWith(List<string> files)
        {
            foreach (string file in files)
            {
                // Counts start at 0 and are reset for each file; a key with no matching file in
                // the folder keeps 0.
                Dictionary<string, long> fileList = new Dictionary<string, long>()
                {
                    {"CBT.CSV", 0},
                    {"CFT.CSV", 0},
                };

                // Any file that fails a name check ends the whole method with false, not just that
                // file: the path must contain FCC and must not contain UL_ or Result, ignoring
                // case.
                if (file.IndexOf("FCC", StringComparison.OrdinalIgnoreCase) < 0) return false;
                if (file.IndexOf("UL_", StringComparison.OrdinalIgnoreCase) >= 0) return false;
                if (file.IndexOf("Result", StringComparison.OrdinalIgnoreCase) >= 0) return false;


                //get parent and skip their pictire and that file.
                DirectoryInfo directoryInfo = Directory.GetParent(file);
                // Every non-.png file in the same folder as the candidate is checked against the
                // two keys; if several files match one key, the last one read sets its count.
                FileInfo[] fileInfo = directoryInfo.GetFiles();
                for (int index = 0; index < fileInfo.Length; index++)
                {
                    if ((fileInfo[index].Name.IndexOf(".png", StringComparison.OrdinalIgnoreCase) >= 0)) { continue; }
                    foreach (var key in fileList.Keys.ToList())
                    {
                        // A file whose name holds the key, with any prefix or suffix, is counted.
                        if (fileInfo[index].Name.IndexOf(key, StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            // The count comes from SETTING.NumberOfSuccgroup with "Power span" and
                            // 2000; a result of -1 for either key makes this method return false.
                            fileList[key] = SETTING.NumberOfSuccgroup(fileInfo[index].FullName, "Power span", 2000);
                            break;
                        }
                    }
                }
                // This branch is skipped only when both counts are -1, and then the next file is
                // tried; for example CBT 5 and CFT -1 gives false, while CBT 5 and CFT 0, or no
                // CSV files at all, gives true.
                if (fileList["CBT.CSV"] != -1 || fileList["CFT.CSV"] != -1)
                {
                    if ((fileList.ContainsValue(-1))) return false; //if the txt can't handle success, the report will not work!
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Each path is checked on its own, and the first match becomes resultFilePath; with no
        /// match resultFilePath keeps its previous value, and the same object is returned either
        /// way.
        /// </summary>
        public override ReportBase INIT_VALUE_WITH_FILES(List<string> strPath)
        {
            foreach (string file in strPath)
            {
                if (isCorrespondingWith(new List<string>() { file }))
                {
                    this.resultFilePath = file;
                    break;
                }
            }
            return this;
        }
    }
}
