/*
 * Builds a radio test report in Word from an Excel workbook whose "Basic Information" sheet holds
 * option buttons selecting the certification standard and other choices. MakeReport opens the
 * Excel source and a header/footer Word document, runs MakeReportBody, then closes both.
 * MakeReportBody calls CertiStandard first, because the template-name helpers and the chapter 6
 * decision read the flags it sets. After the cover, index and chapters are added, the whole
 * document's font is set and the index is updated, with up to five attempts.
 */
using System;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Word;


using System.Threading;


namespace RadioReportMaker
{
    partial class FCC_LE_V40 : ReportBase
    {
        RadioReport.Conf conf;
        RadioReport.RowConf rowConf;
        MainWindow mainWnd;

        string WordTemplateFolder;
        string ExcelSource;

        string MaxChannel;

        /// <summary>
        /// Option flags set by CertiStandard from the worksheet; they stay unset until
        /// MakeReportBody has called it.
        /// </summary>
        bool checkStandardFcc;
        bool checkStandardIc;
        bool checkStandardFccIc;
        bool checkApplicantTrue;
        bool checkApplicantFalse;
        bool checkModelTrue;
        bool checkModelFalse;
        bool checkAcSel;
        bool checkAcUnsel;

        public FCC_LE_V40(MainWindow wnd) : base(wnd)
        {
            mainWnd = wnd;
        }

        public bool MakeReport(RadioReport.Conf conf, RadioReport.RowConf rowConf)
        {
            bool rc = true;

            this.conf = conf;
            this.rowConf = rowConf;

            WordTemplateFolder = conf.TemplatePath8;
            ExcelSource = conf.WorksheetPath8;

            rc = OpenExcel(ExcelSource);
            if (!rc) return rc;

            rc = OpenWord(WordTemplateFolder + "\\" + "HeaderFooter.doc");
            // Excel is already open here, so it is closed before returning when Word fails to
            // open.
            if (!rc) { CloseExcel(ExcelSource + "Temp"); return rc; }

            rc &= MakeReportBody();

            // Both documents are closed even when the body failed, because &= evaluates its right
            // side regardless of rc.
            rc &= CloseExcel(ExcelSource + "Temp");
            rc &= CloseWord(rowConf.gen.wordPath);

            return rc;
        }

        string GetCoverTemplateName()
        {
            string name = "";
            // Flags are checked in order, so FCC wins if several are set; an empty name results
            // when none is set, but CertiStandard rejects that case before this runs.
            if (checkStandardFcc)
                name = "Cover_FCC.doc";
            else if (checkStandardIc)
                name = "Cover_IC.doc";
            else if (checkStandardFccIc)
                name = "Cover_FCC&IC.doc";
            return name;
        }

        string GetChapterTemplateName(int chapter)
        {
            string name = "";
            // For example, chapter 3 with only the IC option set yields "CH3_IC.doc".
            if (checkStandardFcc)
                name = $"CH{chapter}_FCC.doc";
            else if (checkStandardIc)
                name = $"CH{chapter}_IC.doc";
            else if (checkStandardFccIc)
                name = $"CH{chapter}_FCC&IC.doc";
            return name;
        }

        public bool MakeReportBody()
        {
            bool rc = true;

            // Must run before any template name is chosen, since the name helpers read the flags
            // it fills.
            rc = CertiStandard();
            if (!rc)
            {
                System.Windows.MessageBox.Show("Basic Information 에 체크가 안된 항목이 있습니다.\n Reporting을 중단합니다.");
                return false;
            }

            rc &= AddChapterCover(GetCoverTemplateName());
            if (!rc) return rc;

            TableOfContents tableOfContents = InsertIndex();

            // rc is reassigned rather than combined, which loses nothing because a failed cover
            // already returned; chapter 1 uses one template for every standard.
            rc = AddCH1("CH1.doc");
            rc &= AddCH2(GetChapterTemplateName(2));
            rc &= AddCH3(GetChapterTemplateName(3));
            rc &= AddCH4(GetChapterTemplateName(4));
            rc &= AddCH5(GetChapterTemplateName(5));
            if (checkAcSel)
                rc &= AddCH6(GetChapterTemplateName(6));
            rc &= AddCH7(GetChapterTemplateName(7));
            
            LogTitle("Updating Word font style.");

            // Each failed attempt sleeps i*500 ms (0, 500, 1000, 1500 ms) before retrying; a fifth
            // failure is logged and rethrown, and success reaches the break.
            int retry = 5;
            for (int i = 0; i < retry; i++)
            {
                try
                {
                    Microsoft.Office.Interop.Word.Range wordContentRange = WordDoc.Content;
                    wordContentRange.Font.Name = "Arial";

                    LogTitle("Updating Index paragraph Style.");
                    UpdateIndex(tableOfContents);
                }
                catch (Exception exc)
                {
                    if (i == retry - 1)
                    {
                        LogError("-----" + exc.ToString());
                        throw new System.InvalidOperationException("Updating Word font style." + "\n" + exc.ToString());
                    }
                    else
                    {
                        LogWarnig(exc.ToString());
                        Thread.Sleep(i * 500);
                        continue;
                    }
                }

                break;
            }

            // Collapses to the start of the first paragraph and selects it, leaving the cursor at
            // the top of the finished document.
            Microsoft.Office.Interop.Word.Range range = WordDoc.Paragraphs[1].Range;
            object Which = Microsoft.Office.Interop.Word.WdCollapseDirection.wdCollapseStart;
            range.Collapse(ref Which);
            range.Select();

            return rc;
        }

        bool CertiStandard()
        {
            bool rc = true;

            Worksheet sheet = ExcelWorkbook.Sheets["Basic Information"];
            checkStandardFcc = GetOptionValue(sheet, "obStandardFcc");
            checkStandardIc = GetOptionValue(sheet, "obStandardIc");
            checkStandardFccIc = GetOptionValue(sheet, "obStandardFccIc");
            checkApplicantTrue = GetOptionValue(sheet, "obApplicantTrue");
            checkApplicantFalse = GetOptionValue(sheet, "obApplicantFalse");
            checkModelTrue = GetOptionValue(sheet, "obModelTrue");
            checkModelFalse = GetOptionValue(sheet, "obModelFalse");
            checkAcSel = GetOptionValue(sheet, "obAcTrue");
            checkAcUnsel = GetOptionValue(sheet, "obAcFalse");

            // Each group only needs at least one option set; selecting several options in a group
            // is not rejected here.
            rc &= checkStandardFcc || checkStandardIc || checkStandardFccIc;
            rc &= checkApplicantTrue || checkApplicantFalse;
            rc &= checkModelTrue || checkModelFalse;
            rc &= checkAcSel || checkAcUnsel;
            
            return rc;
        }
    }
}
