/*
 * Reads fixed cells from named worksheets of the open Excel workbook into caller-supplied lists or
 * strings, and exports a worksheet's charts as PNG files. Each list reader clears its list, fills
 * it in a fixed order, and returns false if any cell string is empty. The partly filled list is
 * left in place when that happens. The observe-time reader treats -9999 from GetCellData as a
 * missing value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;
using Word = Microsoft.Office.Interop.Word;

namespace RadioReportMaker
{
    partial class FCC_LE_V40:ReportBase
    {
         #region Private Utility Function
        /// <summary>
        /// Fills psdData with nine strings, row by row: rows 45, 47 and 49, each read across
        /// columns L, P and T. Index 4 is therefore row 47, column P.
        /// </summary>
        private bool GetPSD(ref List<string> psdData, string sheetName)
        {
            bool result = true;
            Excel._Worksheet sheet = ExcelWorkbook.Sheets[sheetName];

            psdData.Clear();

            
            psdData.Add(GetCellString(sheet, 45, "L"));
            psdData.Add(GetCellString(sheet, 45, "P"));
            psdData.Add(GetCellString(sheet, 45, "T"));
            psdData.Add(GetCellString(sheet, 47, "L"));
            psdData.Add(GetCellString(sheet, 47, "P"));
            psdData.Add(GetCellString(sheet, 47, "T"));
            psdData.Add(GetCellString(sheet, 49, "L"));
            psdData.Add(GetCellString(sheet, 49, "P"));
            psdData.Add(GetCellString(sheet, 49, "T"));


            // Every item is checked without stopping early; any single empty cell makes the result
            // false.
            foreach (string item in psdData)
            {
                if (item == "")
                {
                    result = false;
                }
            }

            return result;

        }


        /// <summary>
        /// Numbering uses the 1-based index over all shapes, not just charts. For example, with
        /// baseNum 10 and a chart as the third shape, the file is Chart13.png, and non-chart shapes
        /// leave gaps in the numbering. Always returns true.
        /// </summary>
        private bool ExtractPicFromExcel(int baseNum, string folderPath, Excel._Worksheet sheet)
        {
            string exportFilePath = string.Empty;

            for (int i = 1; i <= sheet.Shapes.Count; i++)
            {
                Excel.Shape picture = sheet.Shapes.Item(i);


                if (picture.Type == Office.MsoShapeType.msoChart)
                {
                    Excel.ChartObject chartObject = sheet.ChartObjects(picture.Name) as Excel.ChartObject;

                    chartObject.Select(System.Reflection.Missing.Value);

                    Excel.Chart chart = chartObject.Chart;


                    // An existing file with the same name in folderPath can be reused by a later
                    // call whose baseNum produces the same numbers.
                    exportFilePath = folderPath + "\\Chart" + (baseNum + i).ToString() + ".png";


                    chart.Export(exportFilePath, "PNG", missing);



                }

            }

            return true;
        }

        /// <summary>
        /// When the cell holds -9999, the method returns false and leaves usTime unchanged.
        /// </summary>
        private bool GetObserveTime(ref string usTime, string sheetName)
        {
            Excel._Worksheet sheet = ExcelWorkbook.Sheets[sheetName];

            double cellValue = GetCellData(sheet, 74, "AA");

            if (cellValue == -9999d)
            {
                return false;
            }
            else
            {
                // Scales the cell value by 1000 and keeps at most four decimals, so 0.0012345
                // becomes "1.2345". The "#" pattern writes no leading zero, so 0.0005 gives ".5",
                // and a value of zero gives an empty string.
                usTime = string.Format("{0:#.####}", cellValue * 1000);
                return true;
            }


        }

        /// <summary>
        /// Fills valueList with column P, rows 83 through 86, in that order.
        /// </summary>
        private bool GetAdaptivityRes(ref List<string> valueList, string sheetName)
        {
            bool result = true;
            Excel._Worksheet sheet = ExcelWorkbook.Sheets[sheetName];
            valueList.Clear();

            valueList.Add(GetCellString(sheet, 83, "P"));
            valueList.Add(GetCellString(sheet, 84, "P"));
            valueList.Add(GetCellString(sheet, 85, "P"));
            valueList.Add(GetCellString(sheet, 86, "P"));

            foreach (string item in valueList)
            {
                if (item == "")
                {
                    result = false;
                }
            }

            return result;

        }

        /// <summary>
        /// Each list gets rows 83 then 85, from column AA, AC and AE respectively. The result is
        /// false if any of the six cells is empty.
        /// </summary>
        private bool GetThresholdData(ref List<string> data1List, ref List<string> data2List, ref List<string> data3List, string sheetName)
        {
            bool result = true;
            Excel._Worksheet sheet = ExcelWorkbook.Sheets[sheetName];
            data1List.Clear();
            data2List.Clear();
            data3List.Clear();

            data1List.Add(GetCellString(sheet, 83, "AA"));
            data1List.Add(GetCellString(sheet, 85, "AA"));
          
            data2List.Add(GetCellString(sheet, 83, "AC"));
            data2List.Add(GetCellString(sheet, 85, "AC"));
          
            data3List.Add(GetCellString(sheet, 83, "AE"));
            data3List.Add(GetCellString(sheet, 85, "AE"));

            foreach (string item in data1List)
            {
                if (item == "")
                {
                    result = false;
                }
            }

            foreach (string item in data2List)
            {
                if (item == "")
                {
                    result = false;
                }
            }

            foreach (string item in data3List)
            {
                if (item == "")
                {
                    result = false;
                }
            }


            return result;

        }

        /// <summary>
        /// Fills transDataList with column V, rows 83 then 85.
        /// </summary>
        private bool GetData(ref List<string> transDataList, string sheetName)
        {
            bool result = true;
            Excel._Worksheet sheet = ExcelWorkbook.Sheets[sheetName];
            transDataList.Clear();


            transDataList.Add(GetCellString(sheet, 83, "V"));
            transDataList.Add(GetCellString(sheet, 85, "V"));

            foreach (string item in transDataList)
            {
                if (item == "")
                {
                    result = false;
                }
            }

            return result;

        }
        #endregion
    }
}
