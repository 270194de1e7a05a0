/*
 * Checks the rules of the clsImgAggrPrj helpers directly: the axis interval, offset and rounding
 * helpers, the two profile readers, range-limited max/min and totals, skipping a file of another
 * type, and the folder monitor's file filter. The expected numbers are worked cases that pin each
 * helper's result. Only the mixed-type test goes through the window.
 */
using System.IO;
using clsImgAggrPrj;
using Xunit;

namespace PointPickViewer.Tests
{
    /// <summary>
    /// The rules of the clsImgAggrPrj classes that the jobs rest on.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void AxisHelpersFollowTheWorkedExamples()
        {
            // Span 12 down to 0 gives interval 1, while 0.5 down to 0 gives 0.01.
            Assert.Equal(1, clsCommonUtil.getIntervalMaxMin(12, 0));
            Assert.Equal(0.01, clsCommonUtil.getIntervalMaxMin(0.5, 0));
            // a flat range takes the size of the value
            Assert.Equal(10, clsCommonUtil.getIntervalMaxMin(123.4, 123.4));
            Assert.Equal(2, clsCommonUtil.getOffsetValue(5, 12));
            // In binary doubles, 0.1 * 3 is 0.30000000000000004. The helper returns exactly 0.3,
            // which the exact comparison requires.
            Assert.Equal(0.3, clsCommonUtil.correctErrorValue(0.1 * 3));
            // 0.25 gives -2 and 20 gives 0.
            Assert.Equal(-2, clsCommonUtil.getDecimalPlaceToValue(0.25));
            Assert.Equal(0, clsCommonUtil.getDecimalPlaceToValue(20));
            // the range holds the data: the first X rounds down (mode 2), the last up (mode 1)
            Assert.Equal(0.12345, clsCommonUtil.getRoundNumeric(0.123456, 5, 2));
            Assert.Equal(0.12346, clsCommonUtil.getRoundNumeric(0.123451, 5, 1));
            // A row with Col2 = 0 gives a LogCol2 that checkDoubleValueEnable rejects.
            Assert.False(clsCommonUtil.checkDoubleValueEnable(new clsData() { Col2 = 0 }.LogCol2));
        }

        [Fact]
        public void ProfilesAreReadWithTheirTypeOrAsPlainRowsAndBadFilesAreRefused()
        {
            clsPlotData cData = new clsPlotData();
            string sErr = "";
            Assert.True(clsDatUtil.LoadDatToSAngler(Ui.Data("p01.dat"), ref cData, ref sErr));
            // p01.dat reads as type Q with transmittance 0.85 and 20 rows, the last at X 0.2, and
            // it is marked for plotting.
            Assert.Equal(new object[] { emOutputType.Q, 0.85, 20, 0.2, true }, new object[] { cData.OutputType, cData.Transmittance, cData.arrData.Length, cData.arrData[19].Col1, cData.PlotFlg });

            string sDir = Ui.TempDir();
            string sPlain = Path.Combine(sDir, "plain.dat");
            // A plain file: a comment line, a comma-separated row with a third field, and a
            // space-separated row.
            File.WriteAllText(sPlain, "# measured\n1.5, 10, 99\n2 20\n");
            cData = new clsPlotData();
            // The typed reader refuses the plain file, while the axis reader below accepts it.
            Assert.False(clsDatUtil.LoadDatToSAngler(sPlain, ref cData, ref sErr));
            cData = new clsPlotData();
            Assert.True(clsDatUtil.LoadSubtractDataToAxis(sPlain, ref cData, ref sErr));
            // The plain file has no declared type (xxx) and transmittance 0. Both rows are read,
            // and Col2 of the first row takes its second field, 10.
            Assert.Equal(new object[] { emOutputType.xxx, 0.0, 2, 10.0 }, new object[] { cData.OutputType, cData.Transmittance, cData.arrData.Length, cData.arrData[0].Col2 });

            string sBad = Path.Combine(sDir, "bad.dat");
            File.WriteAllText(sBad, "1 10\n2 abc\n");
            Assert.False(clsDatUtil.LoadSubtractDataToAxis(sBad, ref cData, ref sErr));
            // The error line names the file and the 1-based line number, and ends with CRLF.
            Assert.Equal("- " + sBad + ": line 2 is not a row of numbers.\r\n", sErr);
            File.WriteAllText(sBad, "# only a header\n");
            // A file with only a header line is refused with a "no data" message.
            Assert.False(clsDatUtil.LoadSubtractDataToAxis(sBad, ref cData, ref sErr));
            Assert.Contains("no data", sErr);
        }

        [Fact]
        public void ValuesOutsideTheRangeAndIntensitiesOfZeroOrLessDoNotCount()
        {
            clsPlotData cData = new clsPlotData();
            // Rows (1,-5), (2,10) and (3,1000).
            cData.arrData = new[] { new clsData() { Col1 = 1, Col2 = -5 }, new clsData() { Col1 = 2, Col2 = 10 }, new clsData() { Col1 = 3, Col2 = 1000 } };
            double dMax, dMin;
            // Y values over X in 1..2 with both ends included: the row at X 3 is left out, giving
            // 10 and -5.
            cData.GetMaxMinValue(false, false, new clsDblRange(1, 2), out dMax, out dMin);
            Assert.Equal(new[] { 10.0, -5.0 }, new[] { dMax, dMin });
            // With the first flag true the X values are taken, and NaN bounds put no limit on
            // them, giving 3 and 1.
            cData.GetMaxMinValue(true, false, new clsDblRange(double.NaN, double.NaN), out dMax, out dMin);
            Assert.Equal(new[] { 3.0, 1.0 }, new[] { dMax, dMin });
            int iCount = 0;
            // Over X in 0..5, the -5 intensity is skipped, so the total is 10 + 1000 = 1010 from 2
            // rows.
            Assert.Equal(1010, cData.GetTotalY(false, new clsDblRange(0, 5), ref iCount));
            Assert.Equal(2, iCount);
            // X 2 and 3 both count, so both bounds are inclusive.
            Assert.Equal(2, cData.GetCountRangeX(new clsDblRange(2, 3)));
        }

        [Fact]
        public void AFileOfAnotherTypeThanTheFirstIsSkipped()
        {
            string sDir = Ui.TempDir();
            File.Copy(Ui.Data("p01.dat"), Path.Combine(sDir, "a.dat"));
            // b.dat declares 2Theta while the first file, a.dat, is Q.
            File.WriteAllText(Path.Combine(sDir, "b.dat"), "# Output type: 2Theta\n1 10\n");
            File.Copy(Ui.Data("p02.dat"), Path.Combine(sDir, "c.dat"));
            using (Viewer v = new Viewer())
            {
                // b.dat is skipped without any message, leaving a and c.
                Assert.Empty(v.Drop(Path.Combine(sDir, "a.dat"), Path.Combine(sDir, "b.dat"), Path.Combine(sDir, "c.dat")));
                Assert.Equal(2, v.Get<System.Windows.Forms.DataGridView>("dgvFileList").Rows.Count);
            }
        }

        [Fact]
        public void MonitorListsMatchingFilesSortedAndNothingForAMissingFolder()
        {
            string sDir = Ui.TempDir();
            // Five empty files; t1.dat fails the prefix filter and s3.txt fails the extension
            // filter.
            foreach (string s in new[] { "s2.dat", "s1.dat", "t1.dat", "s3.txt", "r1.csv" }) File.WriteAllText(Path.Combine(sDir, s), "");
            clsMonitorDirectryFunc cMonitor = new clsMonitorDirectryFunc() { MonitorPath = sDir };
            // With no filters set, every file in the folder is listed.
            Assert.Equal(5, cMonitor.GetFileList().Length);
            cMonitor.SetFileExtension(new[] { "dat", "csv" });
            cMonitor.SetFilePrefix(new[] { "s", "r" });
            // Either extension and either prefix is accepted, and the result is sorted by name.
            Assert.Equal(new[] { "r1.csv", "s1.dat", "s2.dat" }, System.Array.ConvertAll(cMonitor.GetFileList(), Path.GetFileName));
            cMonitor.MonitorPath = Path.Combine(sDir, "none");
            // A folder that does not exist yields an empty list rather than an exception.
            Assert.Empty(cMonitor.GetFileList());
        }
    }
}
