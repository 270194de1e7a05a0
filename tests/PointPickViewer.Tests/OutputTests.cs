/*
 * Drives the viewer's output paths end to end: saving the point-pick data, the 3D output of image
 * plus data, and the save prompt on close. Each test builds a Viewer, loads two sample profiles at
 * a picking point through Opened, then clicks a button inside Ui.Answer. Ui.Answer answers each
 * modal window in turn and returns their texts, so every asserted list fixes both the order of the
 * dialogs and their messages. Written files are read back and compared line by line.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace PointPickViewer.Tests
{
    /// <summary>
    /// Output of the point-pick data, the 3D data and the plot image.
    /// </summary>
    public class OutputTests
    {
        /// <summary>
        /// The picking point is set and applied before the drop. The drop must open no modal
        /// window, so an empty answer list means both files loaded without any message.
        /// </summary>
        private static Viewer Opened()
        {
            Viewer v = new Viewer();
            v.Get<NumericUpDown>("ntbPoint").Value = 0.052m;
            v.Click("btnSetPoint");
            Assert.Empty(v.Drop(Ui.Data("p01.dat"), Ui.Data("p02.dat")));
            return v;
        }

        private static string[] Read(string sFile)
        {
            // Output files are decoded with the shift_jis code page, so the expected header and
            // row lines are compared as text in that encoding.
            return File.ReadAllLines(sFile, Encoding.GetEncoding("shift_jis"));
        }

        /// <summary>
        /// Answers the output-setting dialog by ticking or clearing its plot and data boxes, then
        /// closing it with OK. The two flags decide which later dialogs appear: true,true asks for
        /// both the image and the data file, while true,false asks only for the image.
        /// </summary>
        private static Action<Form> OutputSetting(bool bPlot, bool bData)
        {
            return f =>
            {
                Ui.Field<CheckBox>(f, "ckbPlot").Checked = bPlot;
                Ui.Field<CheckBox>(f, "ckbData").Checked = bData;
                f.DialogResult = DialogResult.OK;
            };
        }

        [Fact]
        public void PointPickDataIsWrittenAfterTheSaveDialog()
        {
            using (Viewer v = new Viewer())
            {
                // With nothing loaded, Output only reports "No data." and opens no save dialog.
                Assert.Equal(new[] { "No data." }, Ui.Answer(() => v.Click("btnOutput"), Ui.Ok));
            }
            using (Viewer v = Opened())
            {
                string sFile = Path.Combine(Ui.TempDir(), "pick.dat");
                Assert.Equal(new[] { "Save average point pick data", "The output was completed." },
                             Ui.Answer(() => v.Click("btnOutput"), Ui.FileName(sFile), Ui.Ok));
                // The first line carries the date, so only its prefix is checked. Every later line
                // is compared exactly.
                string[] arrLine = Read(sFile);
                Assert.StartsWith("# Date: ", arrLine[0]);
                // The layout is header lines, then one File line per loaded file numbered from
                // 0001, the "##" separator, the count, the column header, and one row per file.
                // Each row holds the file ID, its intensity at the pick, and its transmittance.
                // The point 0.052 appears as 0.0520000 followed by "(0.05)".
                Assert.Equal(new[] {
                    "# PointPickViewer Version: 1.0.8", "# Type: Point pick DATA", "# Output type: Q",
                    "# Picking point: 0.0520000 (0.05)",
                    "# File: [0001] " + Ui.Data("p01.dat"), "# File: [0002] " + Ui.Data("p02.dat"), "##",
                    "# Number of DATA: 2", "# FileID\tI\tTransmittance", "0001\t140\t0.85000", "0002\t180\t0.00000" }, arrLine.Skip(1));

                // Cancelling the save dialog still ends with a message, "Interrupted", rather than
                // closing silently.
                Assert.Equal(new[] { "Save average point pick data", "The output was Interrupted." },
                             Ui.Answer(() => v.Click("btnOutput"), Ui.Cancel, Ui.Ok));
            }
        }

        [Fact]
        public void ThreeDOutputWritesTheImageAndTheData()
        {
            using (Viewer v = new Viewer())
            {
                // 3D output has the same no-data guard.
                Assert.Equal(new[] { "No data." }, Ui.Answer(() => v.Click("btn3dOutput"), Ui.Ok));
            }
            using (Viewer v = Opened())
            {
                string sDir = Ui.TempDir();
                string sPng = Path.Combine(sDir, "plot.png"), sDat = Path.Combine(sDir, "3d.dat");
                // Answers the image dialog. It first checks that the width defaults to the chart's
                // width, then sets 400x300 with font size 12 and the target file, and presses
                // btnOK.
                Func<string, Action<Form>> capture = sFile => f =>
                {
                    Assert.Equal(v.Get<Control>("chtMain").Width, (int)Ui.Field<NumericUpDown>(f, "ntbWidth").Value);
                    Ui.Field<NumericUpDown>(f, "ntbWidth").Value = 400;
                    Ui.Field<NumericUpDown>(f, "ntbHeight").Value = 300;
                    Ui.Field<NumericUpDown>(f, "ntbFontSize").Value = 12;
                    Ui.Field<TextBox>(f, "txtFile").Text = sFile;
                    Ui.Field<Button>(f, "btnOK").PerformClick();
                };
                // Four windows open in this order: the output setting, the image dialog, the data
                // save dialog, and the final message.
                Assert.Equal(new[] { "Output 3D data", "Output plot image", "Save 3d plot data", "The output was completed." },
                             Ui.Answer(() => v.Click("btn3dOutput"), OutputSetting(true, true), capture(sPng), Ui.FileName(sDat), Ui.Ok));

                using (Bitmap bmp = new Bitmap(sPng))
                {
                    // The image has exactly the requested size, not the chart's.
                    Assert.Equal(new Size(400, 300), bmp.Size);
                    int iColoured = 0;
                    for (int x = 0; x < bmp.Width; x += 2)
                        for (int y = 0; y < bmp.Height; y += 2)
                        {
                            Color c = bmp.GetPixel(x, y);
                            // Every second pixel in each direction is sampled. A pixel whose
                            // channel spread exceeds 60 counts as coloured: pure red (255,0,0) has
                            // a spread of 255 and counts, while grey (200,200,200) has a spread of
                            // 0 and does not. More than 20 such pixels is taken as a drawn curve.
                            if (Math.Max(c.R, Math.Max(c.G, c.B)) - Math.Min(c.R, Math.Min(c.G, c.B)) > 60) iColoured++;
                        }
                    Assert.True(iColoured > 20, "the image shows no curve");
                }
                // the chart is back at its own size after the capture, also when the save fails
                Control cht = v.Get<Control>("chtMain");
                int iWidth = cht.Width;
                // If the chart were already 400 wide, the restore check below would prove nothing.
                Assert.NotEqual(400, iWidth);
                // Only the image part is asked for, and its folder does not exist, so the save
                // fails. The last message reports it under the "[image] " prefix.
                string sMsg = Ui.Answer(() => v.Click("btn3dOutput"), OutputSetting(true, false),
                                        capture(Path.Combine(sDir, "missing", "plot.png")), Ui.Ok).Last();
                Assert.StartsWith("[image] ", sMsg);
                Assert.Equal(iWidth, cht.Width);

                string[] arrLine = Read(sDat);
                Assert.Contains("# Type: Point pick 3d data", arrLine);
                Assert.Contains("# 1st column: Q", arrLine);
                // The data block follows the count line: one header naming Q and each file ID,
                // then 20 rows. The first row has Q 0.01 and intensities 100 and 200. So the file
                // ends at i + 22: the count line, the header and the 20 rows.
                int i = Array.IndexOf(arrLine, "# Number of DATA: 20");
                Assert.Equal("# Q\t0001\t0002", arrLine[i + 1]);
                Assert.Equal("0.01\t100\t200", arrLine[i + 2]);
                Assert.Equal(i + 22, arrLine.Length);
            }
        }

        [Fact]
        public void ACaptureWithoutFileIsRefusedAndCancelledPartsAreReported()
        {
            using (Viewer v = Opened())
            {
                // Records whether the image dialog was still shown after an OK with no file name.
                bool bStayed = false;
                // the click runs after the answering tick, so that its message can be answered too
                Action<Form> capture = f => f.BeginInvoke(new Action(() =>
                {
                    Ui.Field<Button>(f, "btnOK").PerformClick();
                    bStayed = f.Visible;
                    f.DialogResult = DialogResult.Cancel;
                }));
                // The answers are used in order: OK for the setting, the capture, OK for the
                // file-name message, Cancel for the data save, and OK for the final message. That
                // final message lists each part on its own CRLF-ended line.
                Assert.Equal(new[] { "Output 3D data", "Output plot image", "Please enter a file name.", "Save 3d plot data",
                                     "[image] The output was Interrupted.\r\n[data] The output was Interrupted.\r\n" },
                             Ui.Answer(() => v.Click("btn3dOutput"), OutputSetting(true, true), capture, Ui.Ok, Ui.Cancel, Ui.Ok));
                Assert.True(bStayed);
            }
        }

        [Fact]
        public void ClosingWithDataAsksToSaveAndYesWritesThePointPickFile()
        {
            // No using block here, because closing the window is itself the step under test.
            // Dispose runs afterwards.
            Viewer v = Opened();
            string sFile = Path.Combine(Ui.TempDir(), "close.dat");
            Assert.Equal(new[] { "Do you want to save it?\r\n\r\n- Last output: none\r\n", "Save average point pick data", "The output was completed." },
                         Ui.Answer(() => v.Form.Close(), Ui.Yes, Ui.FileName(sFile), Ui.Ok));
            // A closed main window may be either disposed or only hidden; both are accepted.
            Assert.True(v.Form.IsDisposed || !v.Form.Visible);
            // Yes on the close prompt leads into the same point-pick save, so the last row is
            // p02's.
            Assert.Equal("0002\t180\t0.00000", Read(sFile).Last());
            v.Dispose();
        }
    }
}
