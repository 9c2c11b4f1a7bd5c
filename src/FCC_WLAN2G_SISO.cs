/*
 * Builds a Word test report from an Excel workbook and a folder of Word templates. MakeReport
 * opens the workbook and the HeaderFooter.doc template, runs MakeReportBody, then closes both, and
 * returns false if any step fails. MakeReportBody first calls CertiStandard, which reads option
 * buttons on the "Basic Information" sheet into the check fields. Those fields then pick the cover
 * and chapter template names and decide whether chapter 6 is added. After the chapters, the whole
 * document is set to Arial, the index is updated with retries, and the cursor is placed at the
 * document start.
 */
using System;
using System.Linq;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Excel;
using System.Windows;
using System.Reflection;
using System.Threading;
using Microsoft.Office.Interop.Word;
using RadioReport;
using System.Windows.Controls;

namespace RadioReportMaker
{
    partial class FCC_WLAN2G_SISO : ReportBase
    {
        Conf conf;
        RowConf rowConf;
        public FCC_WLAN2G_SISO(MainWindow wnd) : base (wnd)
        {            
            mainWnd = wnd;
        }

        String[] DataRateList = new String[4];

        MainWindow mainWnd;
        String WordTemplateFolder;        
        String ExcelSource;
        String MaxChannel;

        /// <summary>
        /// Set by CertiStandard; the first true one of these three chooses the template file
        /// suffix.
        /// </summary>
        bool checkStandardFcc;
        bool checkStandardIc;
        bool checkStandardFccIc;

        bool checkApplicantTrue;
        bool checkModelTrue;
        /// <summary>
        /// When true, MakeReportBody adds chapter 6.
        /// </summary>
        bool checkAcSel;
        bool check11nHT40;

        /// <summary>
        /// Stops at the first open that fails. If Word fails to open, the workbook is closed before
        /// returning, using the source path with "Temp" appended.
        /// </summary>
        public bool MakeReport(Conf conf, RowConf rowConf)
        {
            bool success = true;

            this.conf = conf;
            this.rowConf = rowConf;

            WordTemplateFolder   = conf.TemplatePath1;
            ExcelSource         = conf.WorksheetPath1;

            success = OpenExcel(ExcelSource);
            if (success == false)
                return success;
            
            success = OpenWord(WordTemplateFolder + @"\HeaderFooter.doc");
            if (success == false)
            {
                CloseExcel(ExcelSource+"Temp");
                return success;
            }

            // Uses &= so both close calls still run when the body fails, while any single failure
            // makes the result false.
            success &= MakeReportBody();
            success &= CloseExcel(ExcelSource + "Temp");
            success &= CloseWord(rowConf.gen.wordPath);
            return success;
        }

        /// <summary>
        /// Checks FCC, then IC, then FCC&amp;IC, and the first one set wins. It returns an empty
        /// name only when none is set, and MakeReportBody stops before this point in that case.
        /// </summary>
        private string GetCoverTemplateName()
        {
            if (checkStandardFcc)
            {
                return @"Cover_FCC.doc";
            }
            else if(checkStandardIc)
            {
                return @"Cover_IC.doc";
            }
            else if(checkStandardFccIc)
            {
                return @"Cover_FCC&IC.doc";
            }
            return "";
        }

        /// <summary>
        /// For example, chapter 5 with only the IC option set gives "CH5_IC.doc".
        /// </summary>
        private string GetChapterTemplateName(int chapter)
        {
            if (checkStandardFcc)
            {
                return string.Format(@"CH{0}_FCC.doc", chapter);
            }
            else if (checkStandardIc)
            {
                return string.Format(@"CH{0}_IC.doc", chapter);
            }
            else if(checkStandardFccIc)
            {
                return string.Format(@"CH{0}_FCC&IC.doc", chapter);
            }
            return "";
        }

        public bool MakeReportBody()
        {
            bool success = true;

            // Must run before the template-name helpers, because it sets the flags they read.
            success = CertiStandard();
            if(!success)
            {
                MessageBox.Show("Basic Information 에 체크가 안된 항목이 있습니다.\n Reporting을 중단합니다.");
                return false;
            }

            #region Add Index
            //< Cover
            success &= AddChapterCover(GetCoverTemplateName());
            // A failed cover stops the report. Failures in later chapters are only folded into the
            // result.
            if (!success) return success;
            //> Cover

            //< Index
            TableOfContents toc = InsertIndex();
            //> Index
            #endregion

            #region Add Chapter
            //< Introduction
            success = AddCH1("CH1.doc");

            //< Test configuration
            success &= AddCH2(GetChapterTemplateName(2));

            //< Applied standards and Uncertainty of Measurements
            success &= AddCH3(GetChapterTemplateName(3));

            //< Environmental conditions
            success &= AddCH4(GetChapterTemplateName(4));

            //< Measurement results
            success &= AddCH5(GetChapterTemplateName(5));

            //<AC power line conducted emissions
            if (checkAcSel)
            {
                // Chapter 6 is included only when the AC option on the sheet is selected.
                success &= AddCH6(GetChapterTemplateName(6));
            }

            //< Equipment used for test
            success &= AddCH7(GetChapterTemplateName(7));
            #endregion

            #region Update Font and Index
            LogTitle("Updating Word font style.");
            // Allows up to five attempts. The waits after failures 1 to 4 are i*500 ms, so 0, 500,
            // 1000 and 1500 ms. The fifth failure is logged and rethrown as
            // InvalidOperationException, which ends the report instead of returning false.
            int safety = 5;
            for (int i = 0; i < safety; i++)
            {
                try
                {
                    Microsoft.Office.Interop.Word.Range range = WordDoc.Content;
                    range.Font.Name = "Arial";

                    LogTitle("Updating Index paragraph Style.");
                    UpdateIndex(toc);
                    break;
                }
                catch (Exception e)
                {
                    if (i == safety - 1)
                    {
                        LogError("-----" + e.ToString());
                        throw new InvalidOperationException("Updating Word font style." + "\n" + e.ToString());
                    }

                    LogWarnig(e.ToString());                    
                    Thread.Sleep(i * 500);
                }
            }
            #endregion

            // Collapses the first paragraph's range to its start and selects it, leaving the
            // selection at the top of the document.
            Microsoft.Office.Interop.Word.Range rangeZero = WordDoc.Paragraphs[1].Range;
            object collapseStart = WdCollapseDirection.wdCollapseStart;
            rangeZero.Collapse(ref collapseStart);
            rangeZero.Select();
            return success;
        }

        /// <summary>
        /// Every flag is assigned even when the result is false. The standard group needs at least
        /// one of three options set. Each yes/no group passes if either its true or its false
        /// option is set, and fails only when neither is set.
        /// </summary>
        private bool CertiStandard()
        {
            bool isComplete = true;
            Excel._Worksheet ExcelWorksheet = ExcelWorkbook.Sheets["Basic Information"];
            checkStandardFcc = GetOptionValue(ExcelWorksheet, "obStandardFcc");
            checkStandardIc = GetOptionValue(ExcelWorksheet, "obStandardIc");
            checkStandardFccIc = GetOptionValue(ExcelWorksheet, "obStandardFccIc");

            checkApplicantTrue = GetOptionValue(ExcelWorksheet, "obApplicantTrue");
            bool checkApplicantFalse = GetOptionValue(ExcelWorksheet, "obApplicantFalse");

            checkModelTrue = GetOptionValue(ExcelWorksheet, "obModelTrue");
            bool checkModelFalse = GetOptionValue(ExcelWorksheet, "obModelFalse");

            checkAcSel = GetOptionValue(ExcelWorksheet, "obAcTrue");
            bool checkAcFalse = GetOptionValue(ExcelWorksheet, "obAcFalse");

            check11nHT40 = GetOptionValue(ExcelWorksheet, "ob11nHT40True");
            bool check11nHT40False = GetOptionValue(ExcelWorksheet, "ob11nHT40False");

            isComplete &= checkStandardFcc || checkStandardIc || checkStandardFccIc;
            // Same as checkApplicantTrue || checkApplicantFalse; the three lines below follow the
            // same rule.
            isComplete &= checkApplicantTrue ? true : checkApplicantFalse;
            isComplete &= checkModelTrue ? true : checkModelFalse;
            isComplete &= checkAcSel ? true : checkAcFalse;
            isComplete &= check11nHT40 ? true : check11nHT40False;

            return isComplete;
        }
    }
}
