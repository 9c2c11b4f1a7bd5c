using System.Collections.Generic;
using Excel = Microsoft.Office.Interop.Excel;

namespace RadioReportMaker
{
    /// <summary>
    /// The named cell maps of one report's template sheet (SETTING.INTERNAL.DATA_POINT entry),
    /// resolved in the workbook that excelController opened last.
    /// </summary>
    public class MapController
    {
        public class Map
        {
            public Excel.Range RANGE;
            public int MIN_COLUMN;
        }

        public Dictionary<string, Map> MAP = new Dictionary<string, Map>();

        public MapController(Dictionary<string, object> dataPoint)
        {
            Excel._Worksheet sheet = excelController.CURRENT.getWorksheetByName((string)dataPoint["SHEET"]);
            foreach (KeyValuePair<string, string> map in (Dictionary<string, string>)dataPoint["MAP"])
            {
                Excel.Range range = sheet.get_Range(map.Value);
                MAP[map.Key] = new Map { RANGE = range, MIN_COLUMN = range.Column };
            }
        }

        /// <summary>
        /// The cells of that map, row by row.
        /// </summary>
        public List<Excel.Range> getCellListByMapName(string name)
        {
            List<Excel.Range> cells = new List<Excel.Range>();
            foreach (Excel.Range cell in MAP[name].RANGE)
            {
                cells.Add(cell);
            }
            return cells;
        }
    }
}
