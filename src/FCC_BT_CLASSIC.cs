/*
 * Builds a Word report from an Excel workbook and a set of Word templates, using helpers inherited
 * from ReportBase. MakeReport opens the workbook and a header/footer document, then runs
 * MakeReportBody and closes both. MakeReportBody first reads option buttons on the "Basic
 * Information" sheet into the check flags. Those flags then choose the FCC, IC or FCC&IC template
 * for the cover and each chapter, and decide whether chapter 8 is added. The Copy methods paste
 * worksheet ranges into Word ranges, retrying up to five times before throwing.
 */
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Word;
using Excel = Microsoft.Office.Interop.Excel;
using Word = Microsoft.Office.Interop.Word;
using Path = System.IO.Path;
using System;
using System.Linq;
using RadioReportMaker;

namespace RadioReportMaker
{
    internal partial class FCC_BT_CLASSIC : ReportBase
    {
        //Report Config
        private RadioReport.Conf conf = null;
        private RadioReport.RowConf rowConf = null;

        //Template Config
        private MainWindow mainWnd;
        /// <summary>
        /// Both paths are set by MakeReport from conf, so they are only valid after MakeReport has
        /// started.
        /// </summary>
        private string WordTemplateFolder;
        private string ExcelSource;

        /// <summary>
        /// These flags are filled by CertiStandard from the option buttons on the "Basic
        /// Information" sheet; the template-name methods and the chapter 8 decision read them, so
        /// CertiStandard must run first.
        /// </summary>
        private bool checkStandardFcc = false;
        private bool checkStandardIc = false;
        private bool checkStandardFccIc = false;
        private bool checkApplicantTrue = false;
        private bool checkApplicantFalse = false;
        private bool checkModelTrue = false;
        private bool checkModelFalse = false;
        private bool checkAcSel = false;
        private bool checkAcUnsel = false;

        private bool bOver1M = false;

        private string MaxChannel = string.Empty;

        private string EDRMode = string.Empty;
        private string DataRate = string.Empty;

        private string EDRnDataRate = string.Empty;

        public FCC_BT_CLASSIC(MainWindow wnd) : base(wnd) { mainWnd = wnd; }

        /// <summary>
        /// Returns true only if every step succeeded; results are combined with &amp;= so a failing
        /// body still lets both documents be closed.
        /// </summary>
        public bool MakeReport(RadioReport.Conf conf, RadioReport.RowConf rowConf)
        {
            bool result = true;
            this.conf = conf;
            this.rowConf = rowConf;
            WordTemplateFolder = conf.TemplatePath7;
            ExcelSource = conf.WorksheetPath7;

            result = OpenExcel(ExcelSource);
            if (!result)
            {
                return result;
            }

            // If the Word template cannot be opened, the already opened workbook is closed before
            // returning so it is not left open.
            result = OpenWord(WordTemplateFolder + "\\" + "HeaderFooter.doc");
            if (!result)
            {
                CloseExcel(ExcelSource + "Temp");
                return result;
            }

            // The close calls run whatever this returns, but an exception thrown inside the body
            // skips them.
            result &= MakeReportBody();

            result &= CloseExcel(ExcelSource + "Temp");

            result &= CloseWord(rowConf.gen.wordPath);

            return result;
        }

        public bool MakeReportBody()
        {
            bool result = true;

            // Each of the four option groups must have at least one button selected, otherwise a
            // message is shown and no chapter is added.
            result = CertiStandard();

            if (!result)
            {
                System.Windows.MessageBox.Show("Basic Information 에 체크가 안된 항목이 있습니다.\n Reporting을 중단합니다.");
                return false;
            }

#region Cover
            // The cover is the only step whose failure stops the report; the later chapter results
            // are only accumulated.
            result &= AddChapterCover(GetCoverTemplateName());
            if (!result) return result;
#endregion

#region Table Of Contents
            // The table of contents is inserted right after the cover and kept so its paragraph
            // style can be updated once all chapters exist.
            TableOfContents refTOC = InsertIndex();

#endregion

#region CH 1
            // Plain assignment is enough here because result can only be true after the cover
            // check above.
            result = AddCH1("CH1.doc");
#endregion

#region CH 2
            result &= AddCH2(GetChapterTemplateName(2));
#endregion

#region CH 3
            result &= AddCH3(GetChapterTemplateName(3));
#endregion

#region CH 4
            result &= AddCH4(GetChapterTemplateName(4));
#endregion

#region CH 5
            result &= AddCH5(GetChapterTemplateName(5));
#endregion

#region CH 6
            result &= AddCH6(GetChapterTemplateName(6));
#endregion

#region CH 7
            result &= AddCH7(GetChapterTemplateName(7));

#endregion

#region CH 8          
            // Chapter 8 is only added when the "obAcTrue" option is selected; with "obAcFalse" the
            // report goes straight to chapter 9.
            if (checkAcSel)
                result &= AddCH8(GetChapterTemplateName(8));
#endregion

#region CH 9     
            result &= AddCH9(GetChapterTemplateName(9));
#endregion

#region
            LogTitle("Updating Word font style.");
            // Each failed attempt logs a warning and waits i*500 ms before the next one: 0, 500,
            // 1000 and 1500 ms for attempts one to four; a failure on the fifth attempt is logged
            // and rethrown as InvalidOperationException.
            int retryUpdate = 5;
            for (int i = 0; i < retryUpdate; i++)
            {
                try
                {
                    var totRange = WordDoc.Content;
                    totRange.Font.Name = "Arial";

                    LogTitle("Updating Index paragraph Style.");

                    UpdateIndex(refTOC);
                }
                catch (Exception excep)
                {
                    if (i == retryUpdate - 1)
                    {
                        LogError("-----" + excep.ToString());
                        throw new System.InvalidOperationException("Updating Word font style." + "\n" + excep.ToString());
                    }
                    else
                    {
                        LogWarnig(excep.ToString());
                        System.Threading.Thread.Sleep(i * 500);
                        continue;
                    }
                }
                // Reached only when the try block completes, ending the retry loop after the first
                // success.
                break;
            }
#endregion

            #region
            // Collapsing the first paragraph's range to its start and selecting it leaves the Word
            // cursor at the top of the document.
            Word.Range rangeTOP = WordDoc.Paragraphs[1].Range;

            object direction = WdCollapseDirection.wdCollapseStart;

            rangeTOP.Collapse(ref direction);

            rangeTOP.Select();
            #endregion

            return result;
        }
        /// <summary>
        /// Within each group the first selected button wins in the template methods, so FCC takes
        /// precedence over IC, and IC over FCC&amp;IC, if more than one is set.
        /// </summary>
        private bool CertiStandard()
        {

            bool result = true;
            Excel._Worksheet basicInfo = ExcelWorkbook.Sheets["Basic Information"];

            checkStandardFcc = GetOptionValue(basicInfo, @"obStandardFcc");
            checkStandardIc = GetOptionValue(basicInfo, @"obStandardIc");
            checkStandardFccIc = GetOptionValue(basicInfo, @"obStandardFccIc");
            checkApplicantTrue = GetOptionValue(basicInfo, @"obApplicantTrue");
            checkApplicantFalse = GetOptionValue(basicInfo, @"obApplicantFalse");

            checkModelTrue = GetOptionValue(basicInfo, @"obModelTrue");
            checkModelFalse = GetOptionValue(basicInfo, @"obModelFalse");

            checkAcSel = GetOptionValue(basicInfo, @"obAcTrue");
            checkAcUnsel = GetOptionValue(basicInfo, @"obAcFalse");

            // A group fails only when none of its buttons is selected.
            result &= checkStandardFcc || checkStandardIc || checkStandardFccIc;
            result &= checkApplicantTrue || checkApplicantFalse;
            result &= checkModelTrue || checkModelFalse;
            result &= checkAcSel || checkAcUnsel;

            return result;
        }

        /// <summary>
        /// Returns an empty string when no standard flag is set, which CertiStandard rules out
        /// before this is called.
        /// </summary>
        private string GetCoverTemplateName()
        {
            string template = "";
            if (checkStandardFcc)
                template = "Cover_FCC.doc";
            else if (checkStandardIc)
                template = "Cover_IC.doc";
            else if (checkStandardFccIc)
                template = "Cover_FCC&IC.doc";

            return template;
        }
        /// <summary>
        /// For example, chapter 3 with only FCC&amp;IC selected gives "CH3_FCC&amp;IC.doc".
        /// </summary>
        private string GetChapterTemplateName(int chapter)
        {
            string template = "";
            if (checkStandardFcc)
                template = string.Format("CH{0}_FCC.doc", chapter);
            else if (checkStandardIc)
                template = string.Format("CH{0}_IC.doc", chapter);
            else if (checkStandardFccIc)
                template = string.Format("CH{0}_FCC&IC.doc", chapter);

            return template;
        }

        /// <summary>
        /// Copies the block from rowStart to rowEnd and from colStart to colEnd of the named sheet
        /// and pastes it at range. Column width and row height are changed on the sheet itself
        /// before copying, so the pasted table takes those sizes. cellWidth and cellHeight are in
        /// Excel units.
        /// </summary>
        private void CopyExcelTable(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth, double cellHeight, bool drawTable)
        {
            Worksheet excelSheet = ExcelWorkbook.Sheets[sheetName];

            int retryCopy = 5;
            for (int i = 0; i < retryCopy; i++)
            {
                try
                {
                    // Called on every attempt so that the border, width and height changes below
                    // can be made on a sheet that may be protected.
                    excelSheet.Unprotect("300328");

                    if (drawTable)
                    {
                        System.Threading.Thread.Sleep(1000);
                        // Builds A1-style corners; colStart "A", rowStart 3 and colEnd "J", rowEnd
                        // 10 give "A3" and "J10".
                        string firstCell = string.Format("{0}{1}", colStart, rowStart);
                        string lastCell = string.Format("{0}{1}", colEnd, rowEnd);

                        excelSheet.Range[firstCell, lastCell].Borders.LineStyle = XlLineStyle.xlContinuous;
                    }

                    // The column letters form a span such as "A:J", and the row numbers a span
                    // such as "3:10", so every copied column and row gets the same size.
                    excelSheet.Columns[colStart + ":" + colEnd].ColumnWidth = cellWidth;
                    excelSheet.Rows[rowStart + ":" + rowEnd].EntireRow.RowHeight = cellHeight;

                    Excel.Range workSheet_range = excelSheet.Range[excelSheet.Cells[rowStart, colStart], excelSheet.Cells[rowEnd, colEnd]];

                    // The copy goes through the clipboard, so the paste below depends on nothing
                    // else using the clipboard in between.
                    workSheet_range.Copy();

                    range.Select();
                    range.Paste();
                }
                catch (Exception excep)
                {
                    if (i == retryCopy - 1)
                    {
                        LogError("-----" + excep.ToString());
                        throw new System.InvalidOperationException("CopyExcelTable Operation Error.\n" +
                            "CopyExcelTable(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth, bool drawTable)");
                    }
                    else
                    {
                        LogWarnig(excep.ToString());
                        System.Threading.Thread.Sleep(i * 500);
                        continue;
                    }
                }
                break;
            }
        }

        /// <summary>
        /// Like CopyExcelTable, but it first writes AcValue into column valCol of row rowEnd. The
        /// copy then extends additionalNoteRowCount rows past rowEnd, while borders stop at rowEnd.
        /// With rowEnd 10 and two note rows, borders cover rows up to 10 but rows up to 12 are
        /// copied.
        /// </summary>
        private void CopyExcelTestSummaryTable(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd,
            double cellWidth, string AcValue, int additionalNoteRowCount, string valCol, bool drawTable)
        {
            Worksheet excelSheet = ExcelWorkbook.Sheets[sheetName];

            int retryCopy = 5;
            for (int i = 0; i < retryCopy; i++)
            {
                try
                {
                    excelSheet.Unprotect("300328");

                    if (drawTable)
                    {
                        System.Threading.Thread.Sleep(1000);
                        string firstCell = string.Format("{0}{1}", colStart, rowStart);
                        string lastCell = string.Format("{0}{1}", colEnd, rowEnd);

                        excelSheet.Range[firstCell, lastCell].Borders.LineStyle = XlLineStyle.xlContinuous;
                    }

                    Excel.Range acCell = excelSheet.Cells[rowEnd, valCol];
                    acCell.Value2 = AcValue;

                    // Only column width is set here; row heights are instead fixed on the Word
                    // table after pasting.
                    excelSheet.Columns[colStart + ":" + colEnd].ColumnWidth = cellWidth;

                    Excel.Range workSheet_range = excelSheet.Range[excelSheet.Cells[rowStart, colStart], excelSheet.Cells[rowEnd + additionalNoteRowCount, colEnd]];

                    workSheet_range.Copy();

                    range.Select();
                    range.Paste();

                    System.Threading.Thread.Sleep(50);
                    // Takes the first table in the target range, which is expected to be the
                    // pasted block after the short wait above.
                    Table pastedTable = range.Tables[1];

                    // Sets Word rows 2 to 9 to 30 points, leaving the header row and any note rows
                    // at their pasted height. The pasted table needs at least nine rows, otherwise
                    // the indexer throws.
                    for (int j = 2; j < 10; j++)
                    {
                        pastedTable.Rows[j].Height = 30;
                    }
                }
                catch (Exception excep)
                {
                    if (i == retryCopy - 1)
                    {
                        LogError("-----" + excep.ToString());
                        throw new System.InvalidOperationException("CopyExcelTable Operation Error.\n" +
                            "CopyExcelTable(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth, bool drawTable)");
                    }
                    else
                    {
                        LogWarnig(excep.ToString());
                        System.Threading.Thread.Sleep(i * 500);
                        continue;
                    }
                }
                break;
            }
        }
        /// <summary>
        /// A fixed-layout version of the summary copy for the "General Information 3" sheet. It
        /// always uses A3:J10 plus additionalNoteRowCount note rows. AcValue is written to row 10
        /// of valCol.
        /// </summary>
        private void CopySummaryTableFccIc(Word.Range range, string AcValue, int additionalNoteRowCount, string valCol, bool drawTable)
        {
            Worksheet excelSheet = ExcelWorkbook.Sheets["General Information 3"];

            int retryCopy = 5;
            for (int i = 0; i < retryCopy; i++)
            {
                try
                {
                    excelSheet.Unprotect("300328");

                    if (drawTable)
                    {
                        System.Threading.Thread.Sleep(1000);
                        string firstCell = string.Format("{0}{1}", "A", 3);
                        string lastCell = string.Format("{0}{1}", "J", 10);

                        excelSheet.Range[firstCell, lastCell].Borders.LineStyle = XlLineStyle.xlContinuous;
                    }

                    Excel.Range acCell = excelSheet.Cells[10, valCol];
                    acCell.Value2 = AcValue;

                    excelSheet.Columns["A:B"].ColumnWidth = 12;
                    excelSheet.Columns["C:H"].ColumnWidth = 7;
                    excelSheet.Columns["I:J"].ColumnWidth = 4;

                    // With additionalNoteRowCount 0 this copies exactly A3:J10, the same block
                    // that receives borders.
                    Excel.Range workSheet_range = excelSheet.Range[excelSheet.Cells[3, "A"], excelSheet.Cells[10 + additionalNoteRowCount, "J"]];

                    workSheet_range.Copy();

                    range.Select();
                    range.Paste();

                    System.Threading.Thread.Sleep(50);
                    Table pastedTable = range.Tables[1];

                    // As in CopyExcelTestSummaryTable, Word rows 2 to 9 get a height of 30 points
                    // after the paste.
                    for (int j = 2; j < 10; j++)
                    {
                        pastedTable.Rows[j].Height = 30;
                    }

                }
                catch (Exception excep)
                {
                    // After the fifth failed attempt the error is logged in full and replaced by
                    // an InvalidOperationException, so the caller sees only that exception's
                    // message.
                    if (i == retryCopy - 1)
                    {
                        LogError("-----" + excep.ToString());
                        throw new System.InvalidOperationException("CopyExcelTable Operation Error.\n" +
                            "CopyExcelTable(Word.Range range, string sheetName, int rowStart, int rowEnd, string colStart, string colEnd, double cellWidth, bool drawTable)");
                    }
                    else
                    {
                        LogWarnig(excep.ToString());
                        System.Threading.Thread.Sleep(i * 500);
                        continue;
                    }
                }
                break;
            }
        }
    }
}
