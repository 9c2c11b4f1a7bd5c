/*
 * A WPF window that, once loaded, reads Conf.xml, matches its ReportType against a list of type
 * names to pick one of six FCC report generators, and runs that generator on a separate STA
 * thread. The worker reports progress back through LogTitle, LogDebug, BkMessageBox and EndThread,
 * each of which re-invokes itself on the UI thread through the Dispatcher when called from
 * elsewhere. conf and rowConf are filled on the UI thread in Window_Loaded before the thread
 * starts, and the worker then reads them. EndThread ends each run by showing the close button and
 * colouring the status text green or red. Each step is also appended to a dated debug log file.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Serialization;

using RadioReport;

namespace RadioReportMaker
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Stays a fresh default Conf when Conf.xml is missing or fails to parse; LoadConfig logs
        /// the exception and goes on.
        /// </summary>
        private Conf conf;
        /// <summary>
        /// Passed to every report generator; Window_Loaded sets gen.wordPath before the worker
        /// starts, and ReportProc sets gen.rptTypeIndex before calling MakeReport.
        /// </summary>
        private RowConf rowConf = new RowConf();
        public string DebugLogPath;

        public MainWindow()
        {
            InitializeComponent();
            // Built once in the constructor, so a run started on 9 Oct 2020 logs to
            // debug_log_20201009.txt in the current directory, even after midnight. Runs on the
            // same day append to the same file.
            this.DebugLogPath = System.IO.Directory.GetCurrentDirectory() + "\\debug_log" + System.DateTime.Now.ToString("_yyyyMMdd") + ".txt";
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            LogTitle("Loading Config Data");
            titleLabel.Content = "PELSARA Radio Report Maker FCC V1.00.20201009.00";
            LogToFile("Loading Config Data");
            LogToFile(titleLabel.Content.ToString());

            // conf has to hold a default object before LoadConfig, because LoadConfig replaces it
            // only when deserialization succeeds.
            conf = new Conf();
            LoadConfig();

            // The name has minute resolution: ReportType "X" at 14:05 on 9 Oct gives
            // OutPut\X_1009_1405.doc. Two runs of the same type within one minute therefore get
            // the same path.
            rowConf.gen.wordPath = System.IO.Directory.GetCurrentDirectory() + "\\OutPut\\" + conf.ReportType + "_" + string.Format("{0:MMdd_HHmm}", System.DateTime.Now) + ".doc";
            LogDebug("Making thread Start");
            this.txtStatus1.Foreground = System.Windows.Media.Brushes.White;
            // The thread is a foreground thread by default, so the process keeps running until
            // ReportProc returns, even if the window has closed.
            var testThread = new System.Threading.Thread(() => { ReportProc(); });
            // The apartment state can only be set before Start; once the thread has started,
            // setting it throws.
            testThread.SetApartmentState(System.Threading.ApartmentState.STA);
            testThread.Start();
        }

        private void ReportProc()
        {
            int index = -1;
            // The search covers the first six names of strReportTypeList and uses a case-sensitive
            // string comparison. If none matches, index stays -1.
            for (int i = 0; i < 6; i++)
            {
                if (conf.ReportType == rowConf.gen.strReportTypeList[i])
                {
                    index = i;
                    break;
                }
            }
            rowConf.gen.rptTypeIndex = index;

            bool bResult = false;
            // The cast assumes the list order matches the enum's values; for example, a match at
            // position 2 runs whichever case has value 2. A value of -1, or any value with no
            // named case, falls to default.
            switch ((RowConf.ReportType)rowConf.gen.rptTypeIndex)
            {
                case RowConf.ReportType.ALLTEST_FCCSXB_PIFA_2G_SISO:
                    {
                        FCC_WLAN2G_SISO work = new FCC_WLAN2G_SISO(this);
                        LogTitle("Start Reporting FCC WLAN2.4G SISO");
                        LogToFile("Start Reporting FCC WLAN2.4G SISO");
                        // On success, MakeReport's result goes to EndThread. On an exception,
                        // ErrorMessage shows the error and calls EndThread(false), and then the
                        // generator's ReleaseObject runs. The other five cases follow the same
                        // pattern.
                        try
                        {
                            bResult = work.MakeReport(conf, rowConf);
                            EndThread(bResult);
                        }
                        catch (Exception err)
                        {
                            ErrorMessage(err);
                            work.ReleaseObject();
                        }
                    }
                    break;
                case RowConf.ReportType.ALLTEST_FCCSXB_PIFA_5G_SISO:
                    {
                        FCC_WLAN5G_SISO work = new FCC_WLAN5G_SISO(this);
                        LogTitle("Start Reporting FCC WLAN5G SISO");
                        LogToFile("Start Reporting FCC WLAN5G SISO");
                        try
                        {
                            bResult = work.MakeReport(conf, rowConf);
                            EndThread(bResult);
                        }
                        catch (Exception err)
                        {
                            ErrorMessage(err);
                            work.ReleaseObject();
                        }
                    }
                    break;
                case RowConf.ReportType.ALLTEST_FCCSXB_PIFA_BT:
                    {
                        FCC_BT_CLASSIC work = new FCC_BT_CLASSIC(this);
                        LogTitle("Start Reporting FCC BT");
                        LogToFile("Start Reporting FCC BT");
                        try
                        {
                            bResult = work.MakeReport(conf, rowConf);
                            EndThread(bResult);
                        }
                        catch (Exception err)
                        {
                            ErrorMessage(err);
                            work.ReleaseObject();
                        }
                    }
                    break;
                case RowConf.ReportType.ALLTEST_FCCSXB_PIFA_LE_V4_0:
                    {
                        FCC_LE_V40 work = new FCC_LE_V40(this);
                        LogTitle("Start Reporting FCC LE V4.0/4.1");
                        LogToFile("Start Reporting FCC LE V4.0/4.1");
                        try
                        {
                            bResult = work.MakeReport(conf, rowConf);
                            EndThread(bResult);
                        }
                        catch (Exception err)
                        {
                            ErrorMessage(err);
                            work.ReleaseObject();
                        }
                    }

                    break;
                case RowConf.ReportType.ALLTEST_FCCSXB_PIFA_LE_V4_2:
                    {
                        FCC_LE_V42 work = new FCC_LE_V42(this);
                        LogTitle("Start Reporting FCC_LE_V4.2");
                        LogToFile("Start Reporting FCC_LE_V4.2");
                        try
                        {
                            bResult = work.MakeReport(conf, rowConf);
                            EndThread(bResult);
                        }
                        catch (Exception err)
                        {
                            ErrorMessage(err);
                            work.ReleaseObject();
                        }
                    }
                    break;
                case RowConf.ReportType.ALLTEST_FCCSXB_PIFA_LE_V5_0:
                    {
                        FCC_LE_V50 work = new FCC_LE_V50(this);
                        LogTitle("Start Reporting FCC LE V5.0");
                        LogToFile("Start Reporting FCC LE V5.0");
                        try
                        {
                            bResult = work.MakeReport(conf, rowConf);
                            EndThread(bResult);
                        }
                        catch (Exception err)
                        {
                            ErrorMessage(err);
                            work.ReleaseObject();
                        }
                    }
                    break;
                default:
                    BkMessageBox("Not Implemented", "ERROR", MessageBoxButton.OK, MessageBoxImage.Warning);
                    // GetCurrentMethod here names ReportProc, so the log line reads "... in
                    // ReportProc".
                    LogToFile("No Expected Type in " + System.Reflection.MethodInfo.GetCurrentMethod().Name);
                    EndThread(false);
                    break;
            }
        }

        private void ErrorMessage(Exception err)
        {
            // This runs on the worker thread and shows an unowned message box; the worker waits
            // until the user dismisses it.
            MessageBox.Show(err.ToString());
            // The method name logged here is ErrorMessage itself, not the report method that
            // threw.
            LogToFile("ErrorCatch[[[[" + err.ToString() + "]]]]] in " + System.Reflection.MethodInfo.GetCurrentMethod().Name);
            EndThread(false);
        }

        delegate void VoidFuncInvoke(bool bPass);
        public void EndThread(bool bPass)
        {
            // Off the UI thread, CheckAccess is false. Invoke is synchronous, so the worker blocks
            // until the UI thread has run this method again with the same argument. The return
            // then stops the worker from touching controls itself.
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke(
                    new VoidFuncInvoke(EndThread),
                    new object[] { bPass });
                return;
            }

            // The close button is shown on success and on failure alike.
            this.cmdCloseButton.Visibility = System.Windows.Visibility.Visible;
            if (bPass)
            {
                this.txtStatus1.Text = "Complete";
                this.txtStatus2.Content = "Complete";
                this.txtStatus1.Foreground = System.Windows.Media.Brushes.LightGreen;
                this.LogToFile("Complete");
            }
            else
            {
                this.txtStatus1.Text = "Reporting Failed";
                this.txtStatus2.Content = "";
                this.txtStatus1.Foreground = System.Windows.Media.Brushes.Red;
                this.LogToFile("Reporting Failed");
            }
        }

        delegate void BkMessageBoxInvoker(string msg, string title, MessageBoxButton button, MessageBoxImage img);
        public void BkMessageBox(string msg, string title, MessageBoxButton button, MessageBoxImage img)
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke(
                    new BkMessageBoxInvoker(BkMessageBox),
                    new object[] { msg, title, button, img });
                return;
            }

            // Because the worker reached this point through a synchronous Invoke, the modal box
            // owned by this window holds the worker until the user closes it.
            MessageBox.Show(this, msg, title, button, img);
            // The logged method name is always BkMessageBox, whatever the caller.
            LogToFile(msg + " in " + System.Reflection.MethodInfo.GetCurrentMethod().Name);
        }

        delegate void LocalLogInvoker(string msg);
        /// <summary>
        /// LogTitle sets the headline text and clears the detail line, whereas LogDebug changes
        /// only the detail line.
        /// </summary>
        public void LogTitle(string msg)
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke(
                    new LocalLogInvoker(LogTitle),
                    new object[] { msg });
                return;
            }

            this.txtStatus1.Text = msg;
            this.txtStatus2.Content = string.Empty;
        }

        public void LogDebug(string msg)
        {
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke(
                    new LocalLogInvoker(LogDebug),
                    new object[] { msg });
                return;
            }

            this.txtStatus2.Content = msg;
        }

        #region button
        private void Window_Closed(object sender, EventArgs e)
        {
        }
        private void OnCmdClose(object sender, RoutedEventArgs e)
        {
            Close();
        }
        private void LoadConfig()
        {
            // The path is built from the current working directory, which is not necessarily the
            // executable's folder; LogDebug shows it on the detail line.
            string path = System.IO.Directory.GetCurrentDirectory() + @"\Conf.xml";
            LogDebug(path);
            try
            {
                using (StreamReader sr = new StreamReader(path))
                {
                    XmlSerializer xml = new XmlSerializer(typeof(Conf));
                    // Any failure to open or parse the file, such as a missing file or malformed
                    // XML, is caught below; it is logged, and conf keeps its previous value.
                    conf = (Conf)xml.Deserialize(sr);
                }
            }
            catch (System.Exception e)
            {
                LogToFile("LoadConfig " + path + "\n" + e.ToString());
            }
        }
        #endregion

        #region draggable main window
        private void Label_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove requires the left button to be down, so the check keeps other buttons from
            // making it throw.
            if (e.ChangedButton == MouseButton.Left) DragMove();
        }
        #endregion

        #region debug_window
        public void LogToFile(string logText)
        {
            // This is not marshalled to the UI thread and is called from both threads; each call
            // opens, appends to and closes the file. "hh" is a 12-hour clock with no AM/PM marker,
            // so 13:05 is logged as 01:05.
            File.AppendAllText(this.DebugLogPath, DateTime.Now.ToString("[yyyy/MM/dd hh:mm:ss:fff] ") + logText + Environment.NewLine);
        }
        #endregion
    }
}
