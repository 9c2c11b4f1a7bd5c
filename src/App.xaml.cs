/*
 * Creates and shows the main window when the application starts up; any exception thrown while
 * doing so is shown in full in a message box.
 */
using System;
using System.Windows;


namespace RadioReportMaker
{
    /// <summary>
    /// App.xaml 的互動邏輯
    /// </summary>
    public partial class App : Application
    {
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            try
            {
                MainWindow w = new MainWindow();
                w.Show();
            }
            catch(Exception exc)
            {
                MessageBox.Show(exc.ToString());
            }
        }
    }
}
