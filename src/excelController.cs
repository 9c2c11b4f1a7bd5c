using System.IO;
using Excel = Microsoft.Office.Interop.Excel;

namespace RadioReportMaker
{
    /// <summary>
    /// One workbook opened in its own Excel, unseen and without alerts.
    /// </summary>
    public class excelController
    {
        /// <summary>
        /// The workbook opened last, which MapController resolves its cell maps in.
        /// </summary>
        public static excelController CURRENT;

        public Excel.Application Application;
        public Excel.Workbook Workbook;

        public excelController(string path)
        {
            Application = new Excel.Application();
            Application.Visible = false;
            Application.DisplayAlerts = false;
            Workbook = Application.Workbooks.Open(path);
            CURRENT = this;
        }

        public Excel._Worksheet getWorksheetByName(string name)
        {
            return Workbook.Sheets[name];
        }

        /// <summary>
        /// Saves the workbook opened from template as fileName in folder, so the template stays as
        /// it was, then closes it and quits Excel.
        /// </summary>
        public void saveAs(string template, string folder, string fileName)
        {
            Directory.CreateDirectory(folder);
            Workbook.SaveAs(folder + @"\" + fileName, Workbook.FileFormat);
            Workbook.Close(false);
            Application.Quit();
        }
    }
}
