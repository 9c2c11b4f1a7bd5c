/*
 * Builds a Word test report from an Excel workbook and Word templates whose paths come from the
 * configuration. MakeReport opens the workbook and a header/footer document, then MakeReportBody
 * reads the option buttons on the "Basic Information" sheet, appends a cover, an index and the
 * chapters, and then sets the font and refreshes the index. The option flags that CertiStandard
 * fills are shared state read by the template-name helpers and by the chapter 6 check, so
 * CertiStandard has to run before any of them. At the end the workbook is closed under its path
 * plus "Temp", and the Word document is closed with the row's word path.
 */
namespace RadioReportMaker
{
    using Microsoft.Office.Interop.Excel;
    using Microsoft.Office.Interop.Word;
    using RadioReport;
    using System;
    using System.Reflection;
    using System.Threading;
    using System.Windows;

    internal partial class FCC_LE_V42 : ReportBase
    {
        /// <summary>
        /// These flags are set only by CertiStandard and stay false until it runs.
        /// </summary>
        private bool checkAcSel;
        private bool checkAcUnsel;
        private bool checkApplicantFalse;
        private bool checkApplicantTrue;
        private bool checkModelFalse;
        private bool checkModelTrue;
        private bool checkStandardFcc;
        private bool checkStandardFccIc;
        private bool checkStandardIc;
        private Conf conf;
        private string ExcelSource;
        private MainWindow mainWnd;
        private string MaxChannel;
        private RowConf rowConf;
        private string WordTemplateFolder;

        public FCC_LE_V42(MainWindow wnd) : base(wnd)
        {
            this.mainWnd = wnd;
        }

        /// <summary>
        /// Returns early if opening Excel fails, and closes Excel before returning if opening the
        /// header/footer document fails. After that, results are combined with the
        /// non-short-circuit &amp;, so both close calls still run when the body fails.
        /// </summary>
        public bool MakeReport(Conf conf, RowConf rowConf)
        {
            bool ret = true;
            this.conf = conf;
            this.rowConf = rowConf;
            this.WordTemplateFolder = conf.TemplatePath9;
            this.ExcelSource = conf.WorksheetPath9;
            ret = base.OpenExcel(this.ExcelSource);
            if (!ret)
            {
                return ret;
            }
            ret = base.OpenWord(this.WordTemplateFolder + @"\HeaderFooter.doc");
            if (!ret)
            {
                base.CloseExcel(this.ExcelSource + "Temp");
                return ret;
            }
            // Because this uses & rather than &&, CloseExcel runs even if MakeReportBody returned
            // false. For example, a body result of false and a close result of true gives false.
            ret = (ret & this.MakeReportBody()) & base.CloseExcel(this.ExcelSource + "Temp");
            return (ret & base.CloseWord(rowConf.gen.wordPath));
        }

        public bool MakeReportBody()
        {
            bool ret = true;
            ret = this.CertiStandard();
            if (!ret)
            {
                // Stops before any cover or chapter is added when an option group has nothing
                // selected.
                MessageBox.Show("Basic Information 에 체크가 안된 항목이 있습니다.\n Reporting을 중단합니다.");
                return false;
            }
            ret &= base.AddChapterCover(this.GetCoverTemplateName());
            if (!ret)
            {
                return ret;
            }
            TableOfContents toc = base.InsertIndex();
            // Chapter 1 uses one shared template regardless of standard; ret is reassigned here,
            // so only chapter results from this point on are combined.
            ret = this.AddCH1("CH1.doc");
            ret &= this.AddCH2(this.GetChapterTemplateName(2));
            ret &= this.AddCH3(this.GetChapterTemplateName(3));
            ret &= this.AddCH4(this.GetChapterTemplateName(4));
            ret &= this.AddCH5(this.GetChapterTemplateName(5));
            // Chapter 6 is included only when the obAcTrue option is selected.
            if (this.checkAcSel)
            {
                ret &= this.AddCH6(this.GetChapterTemplateName(6));
            }
            ret &= this.AddCH7(this.GetChapterTemplateName(7));
            base.LogTitle("Updating Word font style.");
            // Tries up to five times. After failure number i it waits i*500 ms, which gives 0,
            // 500, 1000 and 1500 ms. A failure on the fifth try is logged and rethrown as
            // InvalidOperationException, so the caller gets an exception instead of false.
            int maxAttempt = 5;
            for (int i = 0; i < maxAttempt; i++)
            {
                try
                {
                    Microsoft.Office.Interop.Word.Range content = base.WordDoc.Content;
                    content.Font.Name = "Arial";
                    base.LogTitle("Updating Index paragraph Style.");
                    base.UpdateIndex(toc);
                }
                catch (Exception exception)
                {
                    if (i == (maxAttempt - 1))
                    {
                        base.LogError("-----" + exception.ToString());
                        throw new InvalidOperationException("Updating Word font style.\n" + exception.ToString());
                    }
                    base.LogWarnig(exception.ToString());
                    Thread.Sleep(i * 500);
                    continue;
                }
                break;
            }
            // Collapses a range to the start of the first paragraph and selects it, leaving the
            // cursor at the top of the document.
            Microsoft.Office.Interop.Word.Range range = base.WordDoc.Paragraphs[1].Range;
            object direction = WdCollapseDirection.wdCollapseStart;
            range.Collapse(ref direction);
            range.Select();
            return ret;
        }

        /// <summary>
        /// Reads nine option buttons and returns true only when the standard, applicant, model and
        /// AC groups each have at least one selected. For example, FCC, applicant true and model
        /// false with neither AC option selected returns false.
        /// </summary>
        private bool CertiStandard()
        {
            bool ret = true;
            _Worksheet sheet = base.ExcelWorkbook.Sheets["Basic Information"];
            this.checkStandardFcc = ReportBase.GetOptionValue(sheet, "obStandardFcc");
            this.checkStandardIc = ReportBase.GetOptionValue(sheet, "obStandardIc");
            this.checkStandardFccIc = ReportBase.GetOptionValue(sheet, "obStandardFccIc");
            this.checkApplicantTrue = ReportBase.GetOptionValue(sheet, "obApplicantTrue");
            this.checkApplicantFalse = ReportBase.GetOptionValue(sheet, "obApplicantFalse");
            this.checkModelTrue = ReportBase.GetOptionValue(sheet, "obModelTrue");
            this.checkModelFalse = ReportBase.GetOptionValue(sheet, "obModelFalse");
            this.checkAcSel = ReportBase.GetOptionValue(sheet, "obAcTrue");
            this.checkAcUnsel = ReportBase.GetOptionValue(sheet, "obAcFalse");
            ret &= (this.checkStandardFcc || this.checkStandardIc) || this.checkStandardFccIc;
            ret &= this.checkApplicantTrue || this.checkApplicantFalse;
            ret &= this.checkModelTrue || this.checkModelFalse;
            return (ret & (this.checkAcSel || this.checkAcUnsel));
        }

        /// <summary>
        /// The standard flags are checked in the order FCC, IC, FCC&amp;IC, and the first one set
        /// wins. With only IC set, chapter 3 gives "CH3_IC.doc". An empty name is returned only
        /// when no standard is set, and CertiStandard has already stopped the report in that case.
        /// </summary>
        private string GetChapterTemplateName(int chapter)
        {
            if (this.checkStandardFcc)
            {
                return string.Format("CH{0}_FCC.doc", chapter);
            }
            if (this.checkStandardIc)
            {
                return string.Format("CH{0}_IC.doc", chapter);
            }
            if (this.checkStandardFccIc)
            {
                return string.Format("CH{0}_FCC&IC.doc", chapter);
            }
            return "";
        }

        /// <summary>
        /// Uses the same priority order as GetChapterTemplateName to choose the cover template.
        /// </summary>
        private string GetCoverTemplateName()
        {
            if (this.checkStandardFcc)
            {
                return "Cover_FCC.doc";
            }
            if (this.checkStandardIc)
            {
                return "Cover_IC.doc";
            }
            if (this.checkStandardFccIc)
            {
                return "Cover_FCC&IC.doc";
            }
            return "";
        }
    }
}
