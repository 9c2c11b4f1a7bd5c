/*
 * Reads fixed cells from named worksheets of the open workbook into caller-supplied lists or
 * strings, and reports whether every read cell had content. One method also exports a sheet's
 * charts as PNG files. Each list reader looks up the sheet by name, clears its output, appends
 * cell values in a fixed order and then checks them for empty strings. Callers depend on that
 * order, since each list index stands for one cell position.
 */
using Microsoft.Office.Interop.Excel;
using System.Collections.Generic;


namespace RadioReportMaker
{
    partial class FCC_LE_V50: ReportBase
    {
        /// <summary>
        /// 从工作表中抓取PSD数据
        /// </summary>
        private bool GetPSD(ref List<string> psdData, string sheetName)
        {
            bool result = true;
            _Worksheet Sheet = ExcelWorkbook.Sheets[sheetName];
            // The list is cleared first so that only this call's nine values remain: rows 45, 47
            // and 49, each read at columns L, P and T, giving indexes 0–8 in row-major order.
            psdData.Clear();
            psdData.Add(GetCellString(Sheet, 45, "L"));
            psdData.Add(GetCellString(Sheet, 45, "P"));
            psdData.Add(GetCellString(Sheet, 45, "T"));

            psdData.Add(GetCellString(Sheet, 47, "L"));
            psdData.Add(GetCellString(Sheet, 47, "P"));
            psdData.Add(GetCellString(Sheet, 47, "T"));

            psdData.Add(GetCellString(Sheet, 49, "L"));
            psdData.Add(GetCellString(Sheet, 49, "P"));
            psdData.Add(GetCellString(Sheet, 49, "T"));

            // The scan does not stop at the first empty value, so the list always holds all nine
            // entries even when the method returns false.
            foreach (string value in psdData)
            {
                if (value == "")
                {
                    result = false;
                }
            }

            return result;
        }

        private bool ExtractPicFromExcel(int baseNum, string folderPath, _Worksheet sheet)
        {
            string expfilepath = string.Empty;

            // Shapes are indexed from 1, and every shape is visited, but only charts are exported.
            for (int j = 1; j <= sheet.Shapes.Count; j++)
            {
                Microsoft.Office.Interop.Excel.Shape shp = sheet.Shapes.Item(j);
                if (shp.Type == Microsoft.Office.Core.MsoShapeType.msoChart)
                {
                    // The chart object is looked up by the shape's name, so the chart exported is
                    // this shape's whatever other shapes come before it.
                    Microsoft.Office.Interop.Excel.ChartObject chart = sheet.ChartObjects(shp.Name) as Microsoft.Office.Interop.Excel.ChartObject;
                    chart.Select(System.Reflection.Missing.Value);

                    #region 把图片输出至文件夹保存
                    Chart ch = chart.Chart;
                    // The file number comes from the shape's position among all shapes, not among
                    // charts only. For example, baseNum 10 with charts at shapes 2 and 5 writes
                    // Chart12.png and Chart15.png, so the numbers can have gaps.
                    expfilepath = folderPath + @"\Chart" + (baseNum + j).ToString() + ".png";
                    ch.Export(expfilepath, "PNG", missing);

                    #endregion 把图片输出至文件夹保存
                }
            }
              
                // The result is true whenever the loop finishes, including when the sheet has no
                // charts.
                return true;
            
        }

        /// <summary>
        /// 提取占空比中的数据
        /// </summary>
        private bool GetObserveTime(ref string usTime, string sheetName)
        {

            _Worksheet Sheet = ExcelWorkbook.Sheets[sheetName];
            double value = GetCellData(Sheet, 74, "AA");
            // A cell value of -9999 is treated as a failed read, and in that case usTime is left
            // unchanged.
            if (value == -9999d)
            {
                return false;
            }
            else
            {
                // The value is multiplied by 1000, then formatted with at most four decimals and
                // no forced zeros. For example, 0.0123 becomes "12.3" and 0.0004 becomes ".4". A
                // value of 0 yields an empty string while still returning true.
                usTime = string.Format("{0:#.####}", (value * 1000));   
                return true;
            }
        }

        /// <summary>
        /// 提取自适应测试数据
        /// </summary>
        private bool GetAdaptivityRes(ref List<string> valueList, string sheetName)
        {
            bool result = true;
            _Worksheet Sheet = ExcelWorkbook.Sheets[sheetName];
            valueList.Clear();
            // The four values come from rows 83 through 86 of column P, in row order.
            valueList.Add(GetCellString(Sheet, 83, "P"));
            valueList.Add(GetCellString(Sheet, 84, "P"));
            valueList.Add(GetCellString(Sheet, 85, "P"));
            valueList.Add(GetCellString(Sheet, 86, "P"));
            foreach (string value in valueList)
            {
                if (value == "")
                {
                    result = false;
                }
            }

            return result;
        }

             

        private bool GetThresholdData(ref List<string> data1List,ref List<string> data2List,ref List<string> data3List, string sheetName)
        {
            bool result = true;
            _Worksheet Sheet = ExcelWorkbook.Sheets[sheetName];
            data1List.Clear();
            data2List.Clear();
            data3List.Clear();
            // Each list gets rows 83 and 85 of its own column: AA goes to data1List, AC to
            // data2List and AE to data3List. Index 0 is row 83 and index 1 is row 85.
            data1List.Add(GetCellString(Sheet, 83, "AA"));
            data1List.Add(GetCellString(Sheet, 85, "AA"));            
            data2List.Add(GetCellString(Sheet, 83, "AC"));
            data2List.Add(GetCellString(Sheet, 85, "AC"));
            data3List.Add(GetCellString(Sheet, 83, "AE"));
            data3List.Add(GetCellString(Sheet, 85, "AE"));

            // All three lists are checked, and an empty entry in any of them makes the whole
            // result false.
            foreach(string value in data1List)
            {
                if (value == "")
                {
                    result = false;
                }
            }
            foreach (string value in data2List)
            {
                if (value == "")
                {
                    result = false;
                }
            }
            foreach(string value in data3List)
            {
                if (value == "")
                {
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// 提取传输速率数据
        /// </summary>
        private bool GetData(ref List<string> transDataList, string sheetName)
        {
            bool result = true;
            _Worksheet Sheet = ExcelWorkbook.Sheets[sheetName];
            transDataList.Clear();
            // Index 0 is row 83 and index 1 is row 85, both from column V.
            transDataList.Add(GetCellString(Sheet, 83, "V"));
            transDataList.Add(GetCellString(Sheet, 85, "V"));

            foreach(string value in transDataList)
            {
                if (value == "")
                {
                    result = false;
                }
            }
            return result;
        }

         
    }
}
