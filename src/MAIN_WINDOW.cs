/*
 * Gathers the worksheets selected in the first window of the workbook an excelController holds
 * into a new list the caller can keep and index.
 */
using System.Collections.Generic;
using Excel = Microsoft.Office.Interop.Excel;

namespace RadioReportMaker
{
    public static class MAIN_WINDOW
    {
        /// <summary>
        /// The worksheets selected in the workbook's window.
        /// </summary>
        public static List<Excel._Worksheet> GET_SELECTED_SHEET(excelController ec)
        {
            List<Excel._Worksheet> sheets = new List<Excel._Worksheet>();
            // Excel interop collections are 1-based, so Windows[1] is the workbook's first window.
            foreach (Excel._Worksheet sheet in ec.Workbook.Windows[1].SelectedSheets)
            {
                sheets.Add(sheet);
            }
            return sheets;
        }
    }
}
