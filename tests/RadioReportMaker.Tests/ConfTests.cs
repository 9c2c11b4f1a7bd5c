using System;
using System.IO;
using System.Xml.Serialization;
using RadioReport;
using Xunit;

namespace RadioReportMaker.Tests
{
    public class ConfTests
    {
        private static Conf LoadShippedConf()
        {
            // As MainWindow.LoadConfig reads it.
            using (StreamReader sr = new StreamReader(Path.Combine(AppContext.BaseDirectory, "Conf.xml")))
            {
                return (Conf)new XmlSerializer(typeof(Conf)).Deserialize(sr);
            }
        }

        /// <summary>
        /// LoadConfig only logs a parse failure, so a wrong element name would turn every run into
        /// "Not Implemented".
        /// </summary>
        [Fact]
        public void ShippedConfGivesAReportTypeAndEveryReportsPaths()
        {
            Conf conf = LoadShippedConf();

            Assert.Contains(conf.ReportType, new RowConf().gen.strReportTypeList.GetRange(0, 6));
            string[] paths =
            {
                conf.TemplatePath1, conf.WorksheetPath1, conf.TemplatePath3, conf.WorksheetPath3,
                conf.TemplatePath7, conf.WorksheetPath7, conf.TemplatePath8, conf.WorksheetPath8,
                conf.TemplatePath9, conf.WorksheetPath9, conf.TemplatePath10, conf.WorksheetPath10
            };
            Assert.All(paths, path => Assert.False(string.IsNullOrWhiteSpace(path)));
        }

        /// <summary>
        /// ReportProc's rule: the index of Conf.ReportType among the first six entries of
        /// strReportTypeList, cast to RowConf.ReportType, picks the report.
        /// </summary>
        private static RowConf.ReportType Pick(string reportType)
        {
            RowConf rowConf = new RowConf();
            int index = -1;
            for (int i = 0; i < 6; i++)
            {
                if (reportType == rowConf.gen.strReportTypeList[i])
                {
                    index = i;
                    break;
                }
            }
            return (RowConf.ReportType)index;
        }

        [Fact]
        public void EachReportNameStartsItsReport()
        {
            Assert.Equal(RowConf.ReportType.ALLTEST_FCCSXB_PIFA_2G_SISO, Pick("FCC_WLAN2G_SISO"));
            Assert.Equal(RowConf.ReportType.ALLTEST_FCCSXB_PIFA_5G_SISO, Pick("FCC_WLAN5G_SISO"));
            Assert.Equal(RowConf.ReportType.ALLTEST_FCCSXB_PIFA_BT, Pick("FCC_BT_CLASSIC"));
            Assert.Equal(RowConf.ReportType.ALLTEST_FCCSXB_PIFA_LE_V4_0, Pick("FCC_LE_V40"));
            Assert.Equal(RowConf.ReportType.ALLTEST_FCCSXB_PIFA_LE_V4_2, Pick("FCC_LE_V42"));
            Assert.Equal(RowConf.ReportType.ALLTEST_FCCSXB_PIFA_LE_V5_0, Pick("FCC_LE_V50"));
        }

        /// <summary>
        /// A fresh Conf, which LoadConfig keeps when Conf.xml is missing or does not parse, matches
        /// no report and falls to the "Not Implemented" branch.
        /// </summary>
        [Fact]
        public void FreshConfMatchesNoReport()
        {
            Assert.False(Enum.IsDefined(typeof(RowConf.ReportType), Pick(new Conf().ReportType)));
        }
    }
}
