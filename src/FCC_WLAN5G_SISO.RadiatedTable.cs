using Microsoft.Office.Interop.Excel;

namespace RadioReportMaker
{
    partial class FCC_WLAN5G_SISO : ReportBase
    {
        int GetRadiatedTable2(_Worksheet sheet, int nStartRow, int nEndRow, string NotDetectedCol, string MarginCol, string DetectModeCol )
        {
            int nResultRow = nStartRow;
            for (int i = nStartRow; i < nEndRow; i++)
            {
                // Scanning stops at the first row whose cell reads "Not\nDetected"; that row is
                // returned, or nStartRow if none is found before nEndRow. An empty cell is passed
                // over.
                if( sheet.Cells[i, NotDetectedCol].Value?.GetType() == typeof( string ) && sheet.Cells[i, NotDetectedCol].Value == "Not\nDetected")
                {
                    nResultRow = i;
                    break;
                }

                // An empty margin cell counts as 0, so that row stays visible.
                double dMargin = sheet.Cells[i, MarginCol].Value2 == null ? 0 : sheet.Cells[i, MarginCol].Value2;
                if (dMargin >= 20.0)
                {
                    sheet.Rows[$"{i}:{i}"].EntireRow.Hidden = true;

                    // The following Average row is hidden together with its peak row.
                    if( sheet.Cells[i+1, DetectModeCol].Value == "Average")
                    {
                        sheet.Rows[$"{i + 1}:{i + 1}"].EntireRow.Hidden = true;
                    }
                }
            }
            // The row the copy ends on is shown, even where a scan of the same rows in another
            // column group hid it, so that it is not left out of the pasted table.
            sheet.Rows[$"{nResultRow}:{nResultRow}"].EntireRow.Hidden = false;
            return nResultRow;
        }
    }
}
