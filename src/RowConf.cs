using System.Collections.Generic;

namespace RadioReport
{
    /// <summary>
    /// Run state shared between MainWindow and the report worker.
    /// </summary>
    public class RowConf
    {
        /// <summary>
        /// ReportProc casts the index of Conf.ReportType in gen.strReportTypeList to this enum, so
        /// the order here must match the list's order.
        /// </summary>
        public enum ReportType
        {
            ALLTEST_FCCSXB_PIFA_2G_SISO,
            ALLTEST_FCCSXB_PIFA_5G_SISO,
            ALLTEST_FCCSXB_PIFA_BT,
            ALLTEST_FCCSXB_PIFA_LE_V4_0,
            ALLTEST_FCCSXB_PIFA_LE_V4_2,
            ALLTEST_FCCSXB_PIFA_LE_V5_0
        }

        public class General
        {
            /// <summary>
            /// Where CloseWord saves the report: OutPut\&lt;report type&gt;_MMdd_HHmm.doc.
            /// </summary>
            public string wordPath;
            /// <summary>
            /// Index of the chosen report in strReportTypeList, -1 when none matched.
            /// </summary>
            public int rptTypeIndex = -1;
            /// <summary>
            /// The report type names Conf.xml may give, in the order of ReportType.
            /// </summary>
            public List<string> strReportTypeList = new List<string>
            {
                "FCC_WLAN2G_SISO",
                "FCC_WLAN5G_SISO",
                "FCC_BT_CLASSIC",
                "FCC_LE_V40",
                "FCC_LE_V42",
                "FCC_LE_V50"
            };
        }

        public General gen = new General();
    }
}
