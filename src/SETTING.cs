using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace RadioReportMaker
{
    /// <summary>
    /// Settings of the result template export, read from Setting.xml in the working folder.
    /// </summary>
    public static class SETTING
    {
        public static class INTERNAL
        {
            private static readonly XElement root = XElement.Load(Directory.GetCurrentDirectory() + @"\Setting.xml");

            /// <summary>
            /// The folder of the Excel result templates.
            /// </summary>
            public static readonly string TEMPLATE_PATH = (string)root.Element("TemplatePath");

            /// <summary>
            /// The folder the filled templates are saved to.
            /// </summary>
            public static readonly string OUTPUT = (string)root.Element("Output");

            /// <summary>
            /// Per report: "SHEET", the template's sheet name; "MAP", map name to cell address;
            /// "ROW_INFO", row number to the colour codes that mark it.
            /// </summary>
            public static readonly Dictionary<string, Dictionary<string, object>> DATA_POINT =
                root.Elements("DataPoint").ToDictionary(
                    point => (string)point.Attribute("report"),
                    point => new Dictionary<string, object>
                    {
                        { "SHEET", (string)point.Attribute("sheet") },
                        { "MAP", point.Elements("Map").ToDictionary(map => (string)map.Attribute("name"), map => (string)map.Attribute("range")) },
                        { "ROW_INFO", point.Elements("Row").ToDictionary(row => (int)row.Attribute("number"), row => row.Value.Split(',').ToList()) }
                    });
        }

        /// <summary>
        /// Counts the rows of a result CSV whose value in the column headed key is a number not
        /// above limit. Returns -1 when the file can't be read or has no such column, which means
        /// the file can't be used.
        /// </summary>
        public static long NumberOfSuccgroup(string csvPath, string key, double limit)
        {
            string[] lines;
            try
            {
                lines = File.ReadAllLines(csvPath);
            }
            catch (Exception)
            {
                return -1;
            }
            for (int header = 0; header < lines.Length; header++)
            {
                int column = Array.IndexOf(lines[header].Split(',').Select(cell => cell.Trim()).ToArray(), key);
                if (column < 0)
                {
                    continue;
                }
                long count = 0;
                foreach (string line in lines.Skip(header + 1))
                {
                    string[] cells = line.Split(',');
                    double value;
                    if (column < cells.Length && double.TryParse(cells[column], out value) && value <= limit)
                    {
                        count++;
                    }
                }
                return count;
            }
            return -1;
        }
    }
}
