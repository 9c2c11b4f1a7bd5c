namespace RadioReport
{
    /// <summary>
    /// What MainWindow.LoadConfig reads from Conf.xml: the report type to make, and for each report
    /// its Word template folder (TemplatePathN) and its Excel worksheet (WorksheetPathN).
    /// </summary>
    public class Conf
    {
        public string ReportType { get; set; }

        // FCC_WLAN2G_SISO
        public string TemplatePath1 { get; set; }
        public string WorksheetPath1 { get; set; }

        // FCC_WLAN5G_SISO
        public string TemplatePath3 { get; set; }
        public string WorksheetPath3 { get; set; }

        // FCC_BT_CLASSIC
        public string TemplatePath7 { get; set; }
        public string WorksheetPath7 { get; set; }

        // FCC_LE_V40
        public string TemplatePath8 { get; set; }
        public string WorksheetPath8 { get; set; }

        // FCC_LE_V42
        public string TemplatePath9 { get; set; }
        public string WorksheetPath9 { get; set; }

        // FCC_LE_V50
        public string TemplatePath10 { get; set; }
        public string WorksheetPath10 { get; set; }
    }
}
