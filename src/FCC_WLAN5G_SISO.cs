/*
 * Builds a Word test report from an Excel workbook through Office interop. MakeReport opens the
 * workbook and a header/footer Word document, runs MakeReportBody, then closes both.
 * MakeReportBody first reads the option buttons on the "Basic Information" sheet through
 * CertiStandard. It then appends a cover and chapter documents named after the chosen standard.
 * Finally it sets the whole document to Arial, refreshes the table of contents with retries, and
 * leaves the cursor at the top.
 */
using RadioReport;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Word;
using System;
using System.Linq;
using Excel = Microsoft.Office.Interop.Excel;
using Word = Microsoft.Office.Interop.Word;
using System.Windows;

namespace RadioReportMaker
{
    partial class FCC_WLAN5G_SISO : ReportBase
    {
        Conf conf;
        RowConf rowConf;
        MainWindow mainWnd;

        string WordTemplateFolder;
        string ExcelSource;

        string[] WorstCaseMode = new string[4];
        string[] WorstCaseDataRate = new string[4];
        string MaxChannel;
        /// <summary>
        /// Set by CertiStandard; they pick template names and whether chapter 7 is added.
        /// </summary>
        bool checkStandardFcc = false;
        bool checkStandardIc = false;
        bool checkStandardFccIc = false;
        bool checkApplicantTrue = false;
        bool checkModelTrue = false;
        bool checkAcSel = false;
        bool checkCarAudio = false;

        // Read only by the result template export: four bands, 48 frequency slots, and SKU "0",
        // which fills the power level.
        int band_size = 4;
        string[] freq_code = new string[48];
        string SKU = "0";

        public FCC_WLAN5G_SISO(MainWindow wnd)
            : base(wnd)
        {
            this.mainWnd = wnd;
        }

        /// <summary>
        /// Returns false without touching Word if the workbook fails to open, and closes the
        /// workbook if the Word template fails to open.
        /// </summary>
        public bool MakeReport(Conf conf, RowConf rowConf)
        {
            bool ret = true;
            this.conf = conf;
            this.rowConf = rowConf;

            WordTemplateFolder = conf.TemplatePath3;
            ExcelSource = conf.WorksheetPath3;

            ret = OpenExcel(ExcelSource);
            if (ret == false)
                return ret;

            ret = OpenWord(WordTemplateFolder + @"\HeaderFooter.doc");
            if (ret == false)
            {
                CloseExcel(ExcelSource + "Temp");
                return ret;
            }

            // `&=` is not short-circuiting, so both Close calls run even when the body fails, and
            // any single failure makes the result false.
            ret &= MakeReportBody();
            ret &= CloseExcel(ExcelSource + "Temp");
            ret &= CloseWord(rowConf.gen.wordPath);

            return ret;
        }

        /// <summary>
        /// Checks the flags in order FCC, IC, then FCC&amp;IC, and the first set flag wins. It
        /// returns an empty string when none is set, which CertiStandard rules out before this is
        /// called.
        /// </summary>
        string GetCoverTemplateName()
        {
            string ret = "";
            if (checkStandardFcc) ret = "Cover_FCC.doc";
            else if (checkStandardIc) ret = "Cover_IC.doc";
            else if (checkStandardFccIc) ret = @"Cover_FCC&IC.doc";
            return ret;
        }

        /// <summary>
        /// For example, chapter 3 with the FCC flag set gives "CH3_FCC.doc".
        /// </summary>
        string GetChapterTemplateName(int chapter)
        {
            string ret = "";
            if (checkStandardFcc) ret = string.Format("CH{0}_FCC.doc", chapter);
            else if (checkStandardIc) ret = string.Format("CH{0}_IC.doc", chapter);
            else if (checkStandardFccIc) ret = string.Format(@"CH{0}_FCC&IC.doc", chapter);
            return ret;
        }

        public bool MakeReportBody()
        {
            bool ret = true;

            ret = CertiStandard();

            if (ret == false)
            {
                // The message says that an item in Basic Information is unchecked and that
                // reporting stops.
                MessageBox.Show("Basic Information 에 체크가 안된 항목이 있습니다.\n Reporting을 중단합니다.");
                return false;
            }

            ret &= AddChapterCover(GetCoverTemplateName());
            if (ret == false)
                return ret;

            // The table of contents is inserted before the chapters, so it has to be updated once
            // all of them are added.
            Word.TableOfContents toc = InsertIndex();

            // Plain assignment is harmless here, since a failed cover has already returned.
            ret = AddCH1("CH1.doc");
            ret &= AddCH2(GetChapterTemplateName(2));
            ret &= AddCH3(GetChapterTemplateName(3));
            ret &= AddCH4(GetChapterTemplateName(4));
            ret &= AddCH5(GetChapterTemplateName(5));
            ret &= AddCH6(GetChapterTemplateName(6));
            // Chapter 7 is added only when the AC option is chosen on the Basic Information sheet.
            if (checkAcSel)
            {
                ret &= AddCH7(GetChapterTemplateName(7));
            }
            ret &= AddCH8(GetChapterTemplateName(8));

            this.LogTitle("Updating Word font style.");

            // Up to five attempts. The waits before each retry are i*500 ms, so 0, 500, 1000 and
            // 1500 ms. A fifth failure is logged and rethrown as InvalidOperationException, and
            // success breaks out of the loop.
            int retry = 5;
            for (int i = 0; i < retry; i++)
            {
                try
                {
                    Microsoft.Office.Interop.Word.Range contentRange = WordDoc.Content;
                    contentRange.Font.Name = "Arial";

                    this.LogTitle("Updating Index paragraph Style.");
                    UpdateIndex(toc);
                }
                catch (Exception e)
                {
                    if (i == (retry - 1))
                    {
                        this.LogError("-----" + e.ToString());
                        throw new InvalidOperationException("Updating Word font style.\n" + e.ToString());
                    }
                    else
                    {
                        this.LogWarnig(e.ToString());
                        System.Threading.Thread.Sleep(i * 500);
                        continue;
                    }
                }
                break;
            }
            // Collapses the first paragraph's range to its start and selects it, so the document
            // opens at the top.
            Word.Range startRange = WordDoc.Paragraphs[1].Range;
            object direction = Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseStart;
            startRange.Collapse(ref direction);
            startRange.Select();


            return ret;
        }

        /// <summary>
        /// Returns true only if at least one standard is chosen and each yes/no pair has at least
        /// one option checked. `a ? true : b` is the same as a || b.
        /// </summary>
        private bool CertiStandard()
        {
            bool ret = true;
            Excel._Worksheet bInfo = ExcelWorkbook.Sheets["Basic Information"];
            checkStandardFcc = GetOptionValue(bInfo, "obStandardFcc");
            checkStandardIc = GetOptionValue(bInfo, "obStandardIc");
            checkStandardFccIc = GetOptionValue(bInfo, "obStandardFccIc");
            checkApplicantTrue = GetOptionValue(bInfo, "obApplicantTrue");
            bool checkApplicantFalse = GetOptionValue(bInfo, "obApplicantFalse");
            checkModelTrue = GetOptionValue(bInfo, "obModelTrue");
            bool checkModelFalse = GetOptionValue(bInfo, "obModelFalse");
            checkAcSel = GetOptionValue(bInfo, "obAcTrue");
            bool checkAcOff = GetOptionValue(bInfo, "obAcFalse");
            checkCarAudio = GetOptionValue(bInfo, "obOption1True");
            bool checkCarAudioOff = GetOptionValue(bInfo, "obOption1False");

            ret &= checkStandardFcc || checkStandardIc || checkStandardFccIc;
            ret &= checkApplicantTrue ? true : checkApplicantFalse;
            ret &= checkModelTrue ? true : checkModelFalse;
            ret &= checkAcSel ? true : checkAcOff;
            ret &= checkCarAudio ? true : checkCarAudioOff;

            return ret;
        }

        /// <summary>
        /// Scans rows startRow up to but not including endRow in column col. Because the comparison
        /// is strictly greater, the first row wins a tie. The caller's MaxValue acts as a starting
        /// threshold, and MaxRow is left unchanged if no cell exceeds it.
        /// </summary>
        private void FindMaxRow(Excel._Worksheet sheet, string col, int startRow, int endRow, ref double MaxValue, ref int MaxRow)
        {
            for (int i = startRow; i < endRow; i++)
            {
                double value = sheet.Cells[i, col].Value;
                if (value > MaxValue)
                {
                    MaxValue = value;
                    MaxRow = i;
                }
            }
        }
    }
}
