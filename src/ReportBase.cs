using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Excel = Microsoft.Office.Interop.Excel;
using Word = Microsoft.Office.Interop.Word;

namespace RadioReportMaker
{
    /// <summary>
    /// The Office session, report assembly, worksheet reads and logging that every report calls.
    /// </summary>
    public partial class ReportBase
    {
        /// <summary>
        /// Passed for the optional COM arguments.
        /// </summary>
        protected object missing = Missing.Value;

        protected Excel.Application ExcelApp;
        protected Excel.Workbook ExcelWorkbook;
        protected Word.Application WordApp;
        protected Word.Document WordDoc;

        /// <summary>
        /// The folder of the HeaderFooter.doc given to OpenWord; the cover and chapter templates
        /// are read from it.
        /// </summary>
        protected string TemplateFolder;

        private MainWindow mainWindow;

        public ReportBase(MainWindow wnd)
        {
            this.mainWindow = wnd;
        }

        #region Office session
        public bool OpenExcel(string path)
        {
            LogTitle("Opening Excel worksheet.");
            LogDebug(path);
            try
            {
                ExcelApp = new Excel.Application();
                ExcelApp.Visible = false;
                ExcelApp.DisplayAlerts = false;
                ExcelWorkbook = ExcelApp.Workbooks.Open(path);
            }
            catch (Exception e)
            {
                LogError("OpenExcel " + path + "\n" + e.ToString());
                QuitExcel();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Saves a copy of the edited workbook under path, so the engineer's worksheet stays as it
        /// was, then closes it unsaved and quits Excel.
        /// </summary>
        public bool CloseExcel(string path)
        {
            LogTitle("Closing Excel worksheet.");
            try
            {
                // The path ends in "Temp", which is no format's extension; SaveCopyAs keeps the
                // workbook's own format under any name.
                ExcelWorkbook.SaveCopyAs(path);
                ExcelWorkbook.Close(false);
                ExcelApp.Quit();
            }
            catch (Exception e)
            {
                LogError("CloseExcel " + path + "\n" + e.ToString());
                QuitExcel();
                return false;
            }
            ReleaseCom(ref ExcelWorkbook);
            ReleaseCom(ref ExcelApp);
            return true;
        }

        /// <summary>
        /// Starts Word and makes the report document from the HeaderFooter.doc at path, whose
        /// folder holds the report's other templates.
        /// </summary>
        public bool OpenWord(string path)
        {
            LogTitle("Opening Word template.");
            LogDebug(path);
            try
            {
                TemplateFolder = Path.GetDirectoryName(path);
                WordApp = new Word.Application();
                WordApp.Visible = false;
                object template = path;
                WordDoc = WordApp.Documents.Add(ref template, ref missing, ref missing, ref missing);
            }
            catch (Exception e)
            {
                LogError("OpenWord " + path + "\n" + e.ToString());
                QuitWord();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Saves the report at path as a Word 97-2003 document, creating its folder when missing,
        /// then closes it and quits Word.
        /// </summary>
        public bool CloseWord(string path)
        {
            LogTitle("Saving Word report.");
            LogDebug(path);
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                object fileName = path;
                object fileFormat = Word.WdSaveFormat.wdFormatDocument97;
                WordDoc.SaveAs2(ref fileName, ref fileFormat);
                object saveChanges = Word.WdSaveOptions.wdDoNotSaveChanges;
                WordDoc.Close(ref saveChanges);
                WordApp.Quit(ref saveChanges);
            }
            catch (Exception e)
            {
                LogError("CloseWord " + path + "\n" + e.ToString());
                QuitWord();
                return false;
            }
            ReleaseCom(ref WordDoc);
            ReleaseCom(ref WordApp);
            return true;
        }

        /// <summary>
        /// Called after a report threw: closes whatever is still open without saving, quits the
        /// applications and releases their COM objects. Each step goes on when another fails.
        /// </summary>
        public void ReleaseObject()
        {
            QuitWord();
            QuitExcel();
        }

        /// <summary>
        /// Closes the report document without saving and quits Word; also the failure path of
        /// OpenWord and CloseWord, so no hidden Word is left running.
        /// </summary>
        private void QuitWord()
        {
            object saveChanges = Word.WdSaveOptions.wdDoNotSaveChanges;
            Try(() => WordDoc?.Close(ref saveChanges));
            Try(() => WordApp?.Quit(ref saveChanges));
            ReleaseCom(ref WordDoc);
            ReleaseCom(ref WordApp);
        }

        /// <summary>
        /// Closes the workbook without saving and quits Excel; also the failure path of OpenExcel
        /// and CloseExcel, which leaves Word for CloseWord to save.
        /// </summary>
        private void QuitExcel()
        {
            Try(() => ExcelWorkbook?.Close(false));
            Try(() => ExcelApp?.Quit());
            ReleaseCom(ref ExcelWorkbook);
            ReleaseCom(ref ExcelApp);
        }

        private void Try(Action step)
        {
            try
            {
                step();
            }
            catch (Exception e)
            {
                LogWarnig(e.ToString());
            }
        }

        private static void ReleaseCom<T>(ref T comObject) where T : class
        {
            if (comObject != null && Marshal.IsComObject(comObject))
            {
                Marshal.ReleaseComObject(comObject);
            }
            comObject = null;
        }
        #endregion

        #region Report assembly
        /// <summary>
        /// Appends the template of that name from the template folder at the end of the document.
        /// </summary>
        private bool AppendTemplate(string name)
        {
            string path = TemplateFolder + "\\" + name;
            LogDebug("Add template " + path);
            if (name == "" || !File.Exists(path))
            {
                LogError("Template not found : " + path);
                return false;
            }
            try
            {
                Word.Range end = WordDoc.Content;
                object direction = Word.WdCollapseDirection.wdCollapseEnd;
                end.Collapse(ref direction);
                end.InsertFile(path);
            }
            catch (Exception e)
            {
                LogError("Insert template " + path + "\n" + e.ToString());
                return false;
            }
            return true;
        }

        public bool AddChapterCover(string name)
        {
            LogTitle("Adding cover.");
            return AppendTemplate(name);
        }

        // Each chapter only appends its template here; a report overrides the chapters it fills
        // with data from the worksheet.
        public virtual bool AddCH1(string name) { return AppendTemplate(name); }
        public virtual bool AddCH2(string name) { return AppendTemplate(name); }
        public virtual bool AddCH3(string name) { return AppendTemplate(name); }
        public virtual bool AddCH4(string name) { return AppendTemplate(name); }
        public virtual bool AddCH5(string name) { return AppendTemplate(name); }
        public virtual bool AddCH6(string name) { return AppendTemplate(name); }
        public virtual bool AddCH7(string name) { return AppendTemplate(name); }
        public virtual bool AddCH8(string name) { return AppendTemplate(name); }
        public virtual bool AddCH9(string name) { return AppendTemplate(name); }

        /// <summary>
        /// Inserts a table of contents at the end of the document, which is right after the
        /// cover, and leaves an empty paragraph after it for the chapters.
        /// </summary>
        public Word.TableOfContents InsertIndex()
        {
            LogTitle("Adding index.");
            Word.Range end = WordDoc.Content;
            end.InsertParagraphAfter();
            end.InsertParagraphAfter();
            Word.Range tocRange = WordDoc.Paragraphs[WordDoc.Paragraphs.Count - 1].Range;
            return WordDoc.TablesOfContents.Add(tocRange, true, 1, 3);
        }

        /// <summary>
        /// Rebuilds the index once the chapters and the font pass are done, so its page numbers
        /// are final. The font pass set one font over the whole document, so the entries are
        /// reset to the index paragraph styles that the update gives them.
        /// </summary>
        public void UpdateIndex(Word.TableOfContents toc)
        {
            toc.Update();
            toc.Range.Font.Reset();
        }

        /// <summary>
        /// The range of that bookmark, or null when the document has none of that name.
        /// </summary>
        public Word.Range GetBookMarkRange(string name)
        {
            if (!WordDoc.Bookmarks.Exists(name))
            {
                LogWarnig("Bookmark not found : " + name);
                return null;
            }
            object item = name;
            return WordDoc.Bookmarks.Item(ref item).Range;
        }

        /// <summary>
        /// Writes text at a bookmark; false when the document has no bookmark of that name.
        /// </summary>
        protected bool SetBookMarkText(string name, string text)
        {
            Word.Range range = GetBookMarkRange(name);
            if (range == null)
            {
                return false;
            }
            range.Text = text;
            return true;
        }

        /// <summary>
        /// Writes the values in order at name1, name2, ...; false at the first bookmark missing.
        /// </summary>
        protected bool SetBookMarkTexts(string name, IList<string> values)
        {
            for (int i = 0; i < values.Count; i++)
            {
                if (!SetBookMarkText(name + (i + 1), values[i]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A chapter template holds both wordings of a yes/no option of "Basic Information", at
        /// the bookmarks name_TRUE and name_FALSE; the wording not chosen is removed. CertiStandard
        /// refused the report unless one button of each pair is set, so the True option alone
        /// tells which stays. False when that bookmark is missing.
        /// </summary>
        protected bool KeepOptionWording(string name, bool chosenTrue)
        {
            return SetBookMarkText(name + (chosenTrue ? "_FALSE" : "_TRUE"), "");
        }
        #endregion

        #region Worksheet reads
        /// <summary>
        /// The cell's text as the sheet shows it, "" when empty.
        /// </summary>
        public string GetCellString(Excel._Worksheet sheet, int row, string column)
        {
            object text = sheet.Cells[row, column].Text;
            return text == null ? "" : text.ToString();
        }

        /// <summary>
        /// The cell's number, -9999 when it holds none.
        /// </summary>
        public double GetCellData(Excel._Worksheet sheet, int row, string column)
        {
            object value = sheet.Cells[row, column].Value2;
            return value is double ? (double)value : -9999d;
        }

        /// <summary>
        /// The row of the highest number in the column from firstRow to lastRow, the first on a
        /// tie; -1, logged, when one of the cells holds no number.
        /// </summary>
        protected int GetMaxRow(Excel._Worksheet sheet, string column, int firstRow, int lastRow)
        {
            int maxRow = firstRow;
            double maxValue = double.MinValue;
            for (int row = firstRow; row <= lastRow; row++)
            {
                double value = GetCellData(sheet, row, column);
                if (value == -9999d)
                {
                    LogError(sheet.Name + ": no number in " + column + row + ".");
                    return -1;
                }
                if (value > maxValue)
                {
                    maxValue = value;
                    maxRow = row;
                }
            }
            return maxRow;
        }

        /// <summary>
        /// Whether the option button of that name on the sheet is set.
        /// </summary>
        public static bool GetOptionValue(Excel._Worksheet sheet, string name)
        {
            // The options are ActiveX option buttons: the sheet's OLE object of that name holds
            // the button, whose Value is its state.
            Excel.OLEObjects oleObjects = sheet.OLEObjects();
            return oleObjects.Item(name).Object.Value == true;
        }
        #endregion

        #region Result template
        // A report that fills an Excel result template from raw result files overrides these; the
        // others keep them, and have no template to fill.
        public virtual string REPORT_UNIQUE_NAME { get { return GetType().Name; } }
        public virtual string REPORT_TEST_STAND { get { return string.Empty; } }
        public virtual string REPORT_RESULT_TEMPLATE { get { return string.Empty; } }
        public virtual string REPORT_RESULT { get { return string.Empty; } }
        public virtual string REPORT_TEMPLATE_FILE { get { return string.Empty; } }

        /// <summary>
        /// The raw result file that INIT_VALUE_WITH_FILES picked.
        /// </summary>
        protected string resultFilePath;

        public virtual void insertDataIntoExcel(string fullRawDataPath)
        {
            throw new NotSupportedException(REPORT_UNIQUE_NAME + " has no result template.");
        }

        public virtual string exportTemplate(string fullRawDataPath)
        {
            throw new NotSupportedException(REPORT_UNIQUE_NAME + " has no result template.");
        }

        public virtual bool isCorrespondingWith(List<string> files)
        {
            return false;
        }

        public virtual ReportBase INIT_VALUE_WITH_FILES(List<string> strPath)
        {
            return this;
        }

        /// <summary>
        /// Row names of a vertical table, the text of the first column of each used row, with the
        /// name cells that carry them.
        /// </summary>
        public Dictionary<string, List<Excel.Range>> GET_VERTICAL_TABLE_INFO_RELATED_ROW_NAME(Excel._Worksheet sheet)
        {
            return GetVerticalTable(sheet, false);
        }

        /// <summary>
        /// Row names of a vertical table with the data ranges of their rows, from the second used
        /// column to the last.
        /// </summary>
        public Dictionary<string, List<Excel.Range>> GET_VERTICAL_TABLE_INFO_RELATED_ROW_DATA_RANGE(Excel._Worksheet sheet)
        {
            return GetVerticalTable(sheet, true);
        }

        private Dictionary<string, List<Excel.Range>> GetVerticalTable(Excel._Worksheet sheet, bool data)
        {
            Dictionary<string, List<Excel.Range>> table = new Dictionary<string, List<Excel.Range>>();
            Excel.Range used = sheet.UsedRange;
            int firstRow = used.Row;
            int firstColumn = used.Column;
            int lastColumn = firstColumn + used.Columns.Count - 1;
            for (int row = firstRow; row < firstRow + used.Rows.Count; row++)
            {
                Excel.Range nameCell = sheet.Cells[row, firstColumn];
                string name = Convert.ToString(nameCell.Value2);
                if (string.IsNullOrEmpty(name))
                {
                    continue;
                }
                if (!table.ContainsKey(name))
                {
                    table[name] = new List<Excel.Range>();
                }
                table[name].Add(data ? sheet.get_Range(sheet.Cells[row, firstColumn + 1], sheet.Cells[row, lastColumn]) : nameCell);
            }
            return table;
        }

        /// <summary>
        /// The report's row information from the settings: row number to the colour codes that
        /// mark it.
        /// </summary>
        public Dictionary<int, List<string>> GET_ROW_INFO(string report)
        {
            return (Dictionary<int, List<string>>)SETTING.INTERNAL.DATA_POINT[report]["ROW_INFO"];
        }
        #endregion

        #region Logging
        public void LogTitle(string msg)
        {
            mainWindow.LogTitle(msg);
            mainWindow.LogToFile(msg);
        }

        public void LogDebug(string msg)
        {
            mainWindow.LogDebug(msg);
            mainWindow.LogToFile(msg);
        }

        public void LogError(string msg)
        {
            mainWindow.LogToFile("[ERROR] " + msg);
        }

        public void LogWarnig(string msg)
        {
            mainWindow.LogToFile("[WARNING] " + msg);
        }
        #endregion
    }
}
