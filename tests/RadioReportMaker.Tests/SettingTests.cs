using System.IO;
using Xunit;

namespace RadioReportMaker.Tests
{
    public class SettingTests
    {
        /// <summary>
        /// isCorrespondingWith turns down a result folder whose CSV gives -1: one it can't read or
        /// one without the key column. Otherwise the rows within the limit are counted.
        /// </summary>
        [Fact]
        public void NumberOfSuccgroupCountsRowsWithinTheLimitAndRefusesUnusableFiles()
        {
            string csv = Path.GetTempFileName();
            try
            {
                File.WriteAllLines(csv, new[] { "Result file", "Freq, Power span", "5180,1500", "5200,2500", "5220,2000", "5240,n/a" });
                Assert.Equal(2, SETTING.NumberOfSuccgroup(csv, "Power span", 2000));
                Assert.Equal(-1, SETTING.NumberOfSuccgroup(csv, "Bandwidth", 2000));
                Assert.Equal(-1, SETTING.NumberOfSuccgroup(csv + ".missing", "Power span", 2000));
            }
            finally
            {
                File.Delete(csv);
            }
        }
    }
}
