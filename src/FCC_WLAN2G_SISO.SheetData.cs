/*
 * Reads fixed cells from a named worksheet of ExcelWorkbook into caller-supplied lists or strings
 * for the report, and exports a sheet's charts as PNG files. Each list reader clears its list,
 * appends cell text in a fixed order, then returns false if any appended value is an empty string.
 * The lists are still filled even when false is returned. GetObserveTime instead reads a number
 * and signals failure through a -9999 value from GetCellData.
 */
namespace RadioReportMaker
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.Excel;
    using RadioReport;

    internal partial class FCC_WLAN2G_SISO : ReportBase
    {
        /// <summary>
        /// Reads rows 45, 47 and 49 in columns L, P and T, row by row, so index 0 is L45 and index
        /// 8 is T49.
        /// </summary>
        private bool GetPSD(ref List<string> psdData, string sheetName)
        {
            bool allFilled = true;
            _Worksheet item = ExcelWorkbook.Sheets[sheetName];
            // Clearing first keeps the positions fixed even when the caller reuses a list.
            psdData.Clear();
            psdData.Add(GetCellString(item, 45, "L"));
            psdData.Add(GetCellString(item, 45, "P"));
            psdData.Add(GetCellString(item, 45, "T"));
            psdData.Add(GetCellString(item, 47, "L"));
            psdData.Add(GetCellString(item, 47, "P"));
            psdData.Add(GetCellString(item, 47, "T"));
            psdData.Add(GetCellString(item, 49, "L"));
            psdData.Add(GetCellString(item, 49, "P"));
            psdData.Add(GetCellString(item, 49, "T"));
            // The scan does not stop at the first empty cell, but the result is the same.
            foreach (string s in psdData)
            {
                if (s == "")
                {
                    allFilled = false;
                }
            }
            return allFilled;
        }

        /// <summary>
        /// Writes one PNG per chart shape into folderPath and returns true whenever no exception is
        /// thrown.
        /// </summary>
        private bool ExtractPicFromExcel(int baseNum, string folderPath, _Worksheet sheet)
        {
            string pngPath = string.Empty;
            // Shapes is 1-based, and i counts every shape, including the skipped pictures.
            for (int i = 1; i <= sheet.Shapes.Count; i++)
            {
                Microsoft.Office.Interop.Excel.Shape shape = sheet.Shapes.Item(i);
                if (shape.Type == MsoShapeType.msoPicture)
                {
                    continue;
                }
                else
                {
                    if (shape.Type == MsoShapeType.msoChart)
                    {
                        // The chart object is looked up by the shape's name, so pictures before it
                        // do not shift it.
                        ChartObject chart = (sheet.ChartObjects(shape.Name) as ChartObject);
                        chart.Select(Missing.Value);
                        Chart chart1 = chart.Chart;
                        // Because i counts pictures too, file numbers can have gaps; with baseNum
                        // 10 and a chart as the third shape, the file is Chart13.png.
                        pngPath = folderPath + @"\" + "Chart" + (baseNum + i).ToString() + ".png";
                        chart1.Export(pngPath, "PNG", missing);
                    }
                }
            }
            return true;
        }

        private bool GetObserveTime(ref string usTime, string sheetName)
        {
            _Worksheet item = ExcelWorkbook.Sheets[sheetName];
            double value = GetCellData(item, 74, "AA");
            // GetCellData returns -9999 when the read fails; in that case usTime keeps its
            // previous value.
            if (value == -9999d)
            {
                return false;
            }
            // The value is scaled by 1000 and printed with up to four decimals and no trailing
            // zeros, so 0.0123 becomes "12.3". A value of exactly zero formats as an empty string.
            usTime = string.Format("{0:#.####}", value * 1000d);
            return true;
        }

        /// <summary>
        /// Reads P83 through P86 in row order.
        /// </summary>
        private bool GetAdaptivityRes(ref List<string> valueList, string sheetName)
        {
            bool allFilled = true;
            _Worksheet item = ExcelWorkbook.Sheets[sheetName];
            valueList.Clear();
            valueList.Add(GetCellString(item, 83, "P"));
            valueList.Add(GetCellString(item, 84, "P"));
            valueList.Add(GetCellString(item, 85, "P"));
            valueList.Add(GetCellString(item, 86, "P"));
            foreach (string s in valueList)
            {
                if (s == "")
                {
                    allFilled = false;
                }
            }
            return allFilled;
        }

        /// <summary>
        /// The first list gets column AA, the second AC and the third AE, each holding rows 83 and
        /// then 85.
        /// </summary>
        private bool GetThresholdData(ref List<string> data1List, ref List<string> data2List, ref List<string> data3List, string sheetName)
        {
            bool allFilled = true;
            _Worksheet item = ExcelWorkbook.Sheets[sheetName];
            data1List.Clear();
            data2List.Clear();
            data3List.Clear();
            data1List.Add(GetCellString(item, 83, "AA"));
            data1List.Add(GetCellString(item, 85, "AA"));
            data2List.Add(GetCellString(item, 83, "AC"));
            data2List.Add(GetCellString(item, 85, "AC"));
            data3List.Add(GetCellString(item, 83, "AE"));
            data3List.Add(GetCellString(item, 85, "AE"));
            // All three lists are checked, so an empty cell in any of them makes the result false.
            foreach (string s in data1List)
            {
                if (s == "")
                {
                    allFilled = false;
                }
            }
            foreach (string s in data2List)
            {
                if (s == "")
                {
                    allFilled = false;
                }
            }
            foreach (string s in data3List)
            {
                if (s == "")
                {
                    allFilled = false;
                }
            }
            return allFilled;
        }

        /// <summary>
        /// Reads V83 and then V85.
        /// </summary>
        private bool GetData(ref List<string> transDataList, string sheetName)
        {
            bool allFilled = true;
            _Worksheet item = ExcelWorkbook.Sheets[sheetName];
            transDataList.Clear();
            transDataList.Add(GetCellString(item, 83, "V"));
            transDataList.Add(GetCellString(item, 85, "V"));
            foreach (string s in transDataList)
            {
                if (s == "")
                {
                    allFilled = false;
                }
            }
            return allFilled;
        }
    }
}
