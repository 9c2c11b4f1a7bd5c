/*
 * Reads fixed cells from named worksheets of the open workbook into caller-supplied lists or
 * strings for the report, and exports a sheet's charts as PNG files. Each list reader clears its
 * lists, fills them in a fixed cell order, then scans for empty strings. It returns false if any
 * cell was empty, but the lists stay filled so callers can still use the partial data. The named
 * sheet must exist in ExcelWorkbook before any reader is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.Excel;
using System.Reflection;
using Microsoft.Office.Core;
using System.Drawing;//BITMAP
using System.Drawing.Imaging;//IMAGEFORMAT

namespace RadioReportMaker
{
    partial class FCC_LE_V42 : ReportBase
    {
     

        /// <summary>
        /// Fills psdData row by row from a 3x3 block: rows 45, 47 and 49, each read at columns L, P
        /// and T. Index 0 is L45 and index 8 is T49.
        /// </summary>
        bool GetPSD(ref List<string> psdData, string sheetName)
        {
            bool ret = true;

            Worksheet sheet = ExcelWorkbook.Sheets[sheetName];

            psdData.Clear();
            psdData.Add(this.GetCellString(sheet, 45, "L"));
            psdData.Add(this.GetCellString(sheet, 45, "P"));
            psdData.Add(this.GetCellString(sheet, 45, "T"));
            psdData.Add(this.GetCellString(sheet, 47, "L"));
            psdData.Add(this.GetCellString(sheet, 47, "P"));
            psdData.Add(this.GetCellString(sheet, 47, "T"));
            psdData.Add(this.GetCellString(sheet, 49, "L"));
            psdData.Add(this.GetCellString(sheet, 49, "P"));
            psdData.Add(this.GetCellString(sheet, 49, "T"));

            // Every entry is checked with no early exit, so one empty cell among nine is enough to
            // return false.
            foreach (string temp in psdData)
            {
                if (temp == "")
                {
                    ret = false;
                }
            }

            return ret;
        }

        /// <summary>
        /// Numbers files by baseNum plus the shape index over all shapes, not only charts. For
        /// example, with baseNum 10, a picture at shape 1 and a chart at shape 2 give Chart12.png.
        /// Returns true whatever it exports.
        /// </summary>
        bool ExtractPicFromExcel(int baseNum, string folderPath, _Worksheet sheet)
        {
            string fileName = string.Empty;

            // Loop through each Shape in the Worksheet.
            for (int i = 1; i <= sheet.Shapes.Count; i++)
            {
                // The chart object is looked up by the shape's name, so pictures and other shapes
                // before it do not shift it.
                Microsoft.Office.Interop.Excel.Shape shape = sheet.Shapes.Item(i);

                if (shape.Type == MsoShapeType.msoChart)
                {

                    var chartObject = sheet.ChartObjects(shape.Name) as ChartObject;
                    chartObject.Select();
          
                    Microsoft.Office.Interop.Excel.Chart chart = chartObject.Chart;

                    // An existing file with the same name in folderPath is the export target
                    // again, so repeated calls with the same baseNum reuse the same names.
                    fileName = (@folderPath + "\\Chart" + Convert.ToString((baseNum + i)) + ".png");
                    chart.Export(fileName, "PNG", missing);
                    
                }
            }
            return true;
        }
        bool GetObserveTime(ref string usTime, string sheetName)
        {
            Worksheet sheet = ExcelWorkbook.Sheets[sheetName];

            // GetCellData signals an unreadable cell with -9999, which is why that exact value is
            // tested below.
            double temp = GetCellData(sheet, 74, "AA");

            if(temp == -9999)
            {
                return false;
            }

            // Scales by 1000 and keeps up to four decimals. For example, 0.0123456 gives
            // "12.3456". Values under 1 lose the leading zero, so 0.0005 gives ".5".
            usTime = string.Format("{0:#.####}", temp * 1000);

            return true;
        }
    
        /// <summary>
        /// Reads column P for rows 83 through 86, in that order, so index 0 is P83.
        /// </summary>
        bool GetAdaptivityRes(ref List<string> valueList, string sheetName)
        {
            bool ret = true;
            Worksheet sheet = ExcelWorkbook.Sheets[sheetName];

            valueList.Clear();
            valueList.Add(this.GetCellString(sheet, 83, "P"));
            valueList.Add(this.GetCellString(sheet, 84, "P"));
            valueList.Add(this.GetCellString(sheet, 85, "P"));
            valueList.Add(this.GetCellString(sheet, 86, "P"));

            foreach (string temp in valueList)
            {
                if (temp == "")
                {
                    ret = false;
                }
            }

            return ret;
        }
        /// <summary>
        /// Each list gets rows 83 then 85 of a single column: data1List from AA, data2List from AC
        /// and data3List from AE. All three lists are checked, so an empty cell in any of them
        /// gives false.
        /// </summary>
        bool GetThresholdData(ref List<string> data1List, ref List<string> data2List, ref List<string> data3List, string sheetName)
        {
            bool ret = true;
            Worksheet sheet = ExcelWorkbook.Sheets[sheetName];

            data1List.Clear();
            data2List.Clear();
            data3List.Clear();

            data1List.Add(this.GetCellString(sheet, 83, "AA"));
            data1List.Add(this.GetCellString(sheet, 85, "AA"));

            data2List.Add(this.GetCellString(sheet, 83, "AC"));
            data2List.Add(this.GetCellString(sheet, 85, "AC"));

            data3List.Add(this.GetCellString(sheet, 83, "AE"));
            data3List.Add(this.GetCellString(sheet, 85, "AE"));



            foreach (string temp in data1List)
            {
                if (temp == "")
                {
                    ret = false;
                }
            }
            foreach (string temp in data2List)
            {
                if (temp == "")
                {
                    ret = false;
                }
            }
            foreach (string temp in data3List)
            {
                if (temp == "")
                {
                    ret = false;
                }
            }

            return ret;
        }

        /// <summary>
        /// Reads column V at rows 83 and 85, the same rows that GetThresholdData reads.
        /// </summary>
        bool GetData(ref List<string> transDataList, string sheetName)
        {
            bool ret = true;
            Worksheet sheet = ExcelWorkbook.Sheets[sheetName];

            transDataList.Clear();
            transDataList.Add(this.GetCellString(sheet, 83, "V"));
            transDataList.Add(this.GetCellString(sheet, 85, "V"));

            foreach (string temp in transDataList)
            {
                if (temp == "")
                {
                    ret = false;
                }
            }

            return ret;
        }
    }
}
