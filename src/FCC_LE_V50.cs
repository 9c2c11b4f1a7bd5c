/*
 * Builds an FCC LE report by reading option-button selections from an Excel workbook and joining
 * Word chapter templates into one document. MakeReport opens the workbook and the header/footer
 * Word template. MakeReportBody then checks the Basic Information selections, appends the cover
 * and the chapters that match the chosen standard, applies one font to the whole document and
 * refreshes the index. The flags set by CertiStandard decide each template name and whether
 * chapter 6 is added, so CertiStandard must run before any template name is requested. Excel and
 * Word are closed at the end even when the body reports failure.
 */
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Word;
using System;
using System.Linq;
using System.Windows;
using RadioReport;

namespace RadioReportMaker
{
    internal partial class FCC_LE_V50 : ReportBase
    {
        private Conf conf;
        private RowConf rowConf;
        private MainWindow mainWnd;

        public FCC_LE_V50 (MainWindow wnd) : base(wnd)
        {
            this.mainWnd = wnd;
        }

        string WordTemplateFolder;
        string ExcelSource;
        string MaxChannel_1M;
        string MaxChannel_2M;
        string TestMode_1M;

        /// <summary>
        /// Returns false if either file fails to open. When Word cannot be opened, the already-open
        /// workbook is closed under its Temp name first. The &amp;= operator does not
        /// short-circuit, so both Close calls still run after MakeReportBody returns false.
        /// </summary>
        public bool MakeReport(Conf conf, RowConf rowConf)
        {
            bool ret = true;

            this.conf = conf;
            this.rowConf = rowConf;

            WordTemplateFolder = conf.TemplatePath10;
            ExcelSource = conf.WorksheetPath10;
            ret = OpenExcel(ExcelSource);
            if (!ret) return ret;

            ret = OpenWord(WordTemplateFolder + @"\HeaderFooter.doc");
            if (!ret)
            {
                CloseExcel(ExcelSource + "Temp");
                return ret;
            }

            ret &= MakeReportBody();

            ret &= CloseExcel(ExcelSource + "Temp");
            ret &= CloseWord(rowConf.gen.wordPath);

            return ret;
        }

        //excel read and word selection check
        //if selection option is null, reportmaker cannot insert word html to template
        bool checkStandardFcc;
        bool checkStandardIc;
        bool checkStandardFccIc;
        bool checkApplicantTrue;
        bool checkApplicantFalse;
        bool checkModelTrue;
        bool checkModelFalse;
        bool checkAcSel;
        bool checkAcUnsel;

        /// <summary>
        /// Picks the first set flag in the order FCC, IC, FCC&amp;IC and returns an empty string
        /// when none is set. CertiStandard rejects that case before this is called.
        /// </summary>
        string GetCoverTemplateName()
        {
            string templateName = "";
            if (checkStandardFcc)
            {
                templateName = "Cover_FCC.doc";
            }
            else if (checkStandardIc)
            {
                templateName = "Cover_IC.doc";
            }
            else if (checkStandardFccIc)
            {
                templateName = "Cover_FCC&IC.doc";
            }

            return templateName;
        }

        /// <summary>
        /// Uses the same order as the cover. For example, chapter 3 with IC selected gives
        /// CH3_IC.doc.
        /// </summary>
        string GetChapterTemplateName(int chapter)
        {
            string templateName = "";
            if (checkStandardFcc)
            {
                templateName = string.Format("CH{0}_FCC.doc", chapter);
            }
            else if (checkStandardIc)
            {
                templateName = string.Format("CH{0}_IC.doc", chapter);
            }
            else if (checkStandardFccIc)
            {
                templateName = string.Format("CH{0}_FCC&IC.doc", chapter);
            }

            return templateName;
        }

        public bool MakeReportBody()
        {
            bool ret = true;

            ret = CertiStandard();
            if (!ret)
            {
                // If any option group has no selection, the report stops before anything is added
                // to the document.
                System.Windows.MessageBox.Show("Basic Information 에 체크가 안된 항목이 있습니다.\n Reporting을 중단합니다.");
                return false;
            }

            ret &= AddChapterCover(GetCoverTemplateName());
            if (!ret)
            {
                return ret;
            }

            TableOfContents tocTable = InsertIndex();

            // CH1 uses one template for every standard. Chapter 6 is added only when the AC option
            // is selected.
            ret = AddCH1("CH1.doc");
            ret &= AddCH2(GetChapterTemplateName(2));
            ret &= AddCH3(GetChapterTemplateName(3));
            ret &= AddCH4(GetChapterTemplateName(4));
            ret &= AddCH5(GetChapterTemplateName(5));
            if (checkAcSel)
            {
                ret &= AddCH6(GetChapterTemplateName(6));
            }
            ret &= AddCH7(GetChapterTemplateName(7));

            LogTitle("Updating Word font style.");
            // Makes up to five tries. The wait before each retry grows as 0, 500, 1000 and 1500
            // ms. The fifth failure is logged and rethrown as an InvalidOperationException.
            int retryCount = 5;
            for (int attempt = 0; attempt < retryCount; attempt++)
            {
                try
                {
                    Microsoft.Office.Interop.Word.Range fontRange = WordDoc.Content;
                    fontRange.Font.Name = "Arial";

                    LogTitle("Updating Index paragraph Style.");
                    UpdateIndex(tocTable);
                    break;
                }

                catch (Exception ex)
                {
                    if (attempt == retryCount - 1)
                    {
                        LogError("-----" + ex.ToString());
                        throw new InvalidOperationException("Updating Word font style.\n" + ex.ToString());
                    }
                    else
                    {
                        LogWarnig(ex.ToString());
                        System.Threading.Thread.Sleep(attempt * 500);
                    }
                }
            }

            // Collapsing the first paragraph's range to its start and selecting it leaves the
            // cursor at the top of the document.
            Microsoft.Office.Interop.Word.Range wRange = WordDoc.Paragraphs[1].Range;
            object collapseStart = WdCollapseDirection.wdCollapseStart;
            wRange.Collapse(ref collapseStart);
            wRange.Select();

            return ret;
        }



        /// <summary>
        /// Loads every option-button flag from the Basic Information sheet. Returns true only when
        /// each group (standard, applicant, model, AC) has at least one button set.
        /// </summary>
        bool CertiStandard()
        {
            bool ret = true;

            _Worksheet sheet = ExcelWorkbook.Sheets["Basic Information"];
            checkStandardFcc = GetOptionValue(sheet, "obStandardFcc");
            checkStandardIc = GetOptionValue(sheet, "obStandardIc");
            checkStandardFccIc = GetOptionValue(sheet, "obStandardFccIc");

            checkApplicantTrue = GetOptionValue(sheet, "obApplicantTrue");
            checkApplicantFalse = GetOptionValue(sheet, "obApplicantFalse");

            checkModelTrue = GetOptionValue(sheet, "obModelTrue");
            checkModelFalse = GetOptionValue(sheet, "obModelFalse");

            checkAcSel = GetOptionValue(sheet, "obAcTrue");
            checkAcUnsel = GetOptionValue(sheet, "obAcFalse");

            ret &= checkStandardFcc || checkStandardIc || checkStandardFccIc;
            ret &= checkApplicantTrue || checkApplicantFalse;
            ret &= checkModelTrue || checkModelFalse;
            ret &= checkAcSel || checkAcUnsel;

            return ret;
        }





        /// <summary>
        /// Returns the index of the first largest value, so ties keep the earlier index; for
        /// example, {3, 7, 7} gives 1. An empty array fails on values[0].
        /// </summary>
        int GetMaxIndex(double[] values)
        {
            int maxIdx = 0;
            double max = values[0];
            for (int i = 0; i < values.Count(); i++)
            {
                if (values[i] > max)
                {
                    maxIdx = i;
                    max = values[i];
                }
            }

            return maxIdx;
        }
    }
}
