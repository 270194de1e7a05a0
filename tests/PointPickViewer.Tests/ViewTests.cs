using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace PointPickViewer.Tests
{
    /// <summary>
    /// Open, view and pick.
    /// </summary>
    public class ViewTests
    {
        /// <summary>
        /// Returns the Y values of the named series on the point-pick chart, or null when no series
        /// has that name, so a test can assert that a series was removed as well as read it.
        /// </summary>
        private static double[] PickedI(Viewer v, string sSeries = "PointPick")
        {
            Chart cht = v.Get<Chart>("chtPointPick");
            int i = cht.Series.IndexOf(sSeries);
            return i < 0 ? null : cht.Series[i].Points.Select(p => p.YValue).ToArray();
        }

        /// <summary>
        /// The pick point is set before the drop so that the dropped files are picked at X 0.052.
        /// Drop returns the messages the load produced, and an empty list means every file was
        /// accepted.
        /// </summary>
        private static Viewer Opened(params string[] arrName)
        {
            Viewer v = new Viewer();
            v.Get<NumericUpDown>("ntbPoint").Value = 0.052m;
            v.Click("btnSetPoint");
            Assert.Empty(v.Drop(arrName.Select(Ui.Data).ToArray()));
            return v;
        }

        [Fact]
        public void DroppedFilesAreSortedNumberedDrawnAndPicked()
        {
            using (Viewer v = Opened("p02.dat", "p01.dat"))
            {
                DataGridView dgv = v.Get<DataGridView>("dgvFileList");
                // The files are dropped as p02 then p01, yet p01 gets 0001, so numbering follows
                // the sorted file order rather than the drop order.
                Assert.Equal(new object[] { "0001", "0002" }, dgv.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
                Assert.Equal(Ui.Data("p01.dat"), dgv.Rows[0].Cells[1].Value);
                // The main chart holds one series per loaded file.
                Assert.Equal(2, v.Get<Chart>("chtMain").Series.Count);
                // the X nearest 0.052 is 0.05: I 140 in p01, 180 in p02
                Assert.Equal(new double[] { 140, 180 }, PickedI(v));
                Assert.Equal("Q", v.Get<Label>("lblOutputType").Text);
                Assert.Equal("Q:", v.Get<Label>("lblH_Q").Text);
                // The title spans the first and last file numbers on the current page.
                Assert.Equal("0001 - 0002", v.Get<Label>("lblMainTitle").Text);
            }
        }

        [Fact]
        public void OpenMenuLoadsTheChosenFileAndANonDatFileStopsTheLoad()
        {
            using (Viewer v = new Viewer())
            {
                ToolStripMenuItem mn = v.Get<ToolStripMenuItem>("openToolStripMenuItem");
                // Cancelling the open dialog must bring up nothing after that first dialog, and no
                // file is loaded.
                Assert.Empty(Ui.Answer(() => mn.PerformClick(), Ui.Cancel).Skip(1));
                Ui.Answer(() => mn.PerformClick(), Ui.FileName(Ui.Data("p01.dat")));
                Assert.Equal(1, v.Get<DataGridView>("dgvFileList").Rows.Count);

                // A .txt file mixed with a .dat file gives a single "invalid" message. The check
                // on the next line shows that the whole load is dropped, including the p01 loaded
                // just before.
                Assert.Equal(new[] { "- This file is invalid.\r\n" }, v.Drop(Ui.Data("p01.dat"), Ui.Data("note.txt")));
                Assert.Empty(v.Get<System.Collections.IList>("m_arrPlotData"));
            }
        }

        [Fact]
        public void SetPointPicksAgainAndRefusesZero()
        {
            using (Viewer v = Opened("p01.dat", "p02.dat"))
            {
                NumericUpDown ntb = v.Get<NumericUpDown>("ntbPoint");
                // With 0.149 the picks become 240 in p01 and 130 in p02, and lblPoint shows the
                // value with seven decimals.
                ntb.Value = 0.149m;
                v.Click("btnSetPoint");
                Assert.Equal(new double[] { 240, 130 }, PickedI(v));
                Assert.Equal("0.1490000", v.Get<Label>("lblPoint").Text);

                // Zero is refused with a message, and the previous picks stay as they were.
                ntb.Value = 0;
                Assert.Equal(new[] { "Please enter a value greater than 0." }, Ui.Answer(() => v.Click("btnSetPoint"), Ui.Ok));
                Assert.Equal(new double[] { 240, 130 }, PickedI(v));
            }
        }

        [Fact]
        public void SelectingARowOrAPointShowsItsDetailAndTheSameRowTogglesTheMark()
        {
            using (Viewer v = Opened("p01.dat", "p02.dat"))
            {
                DataGridView dgv = v.Get<DataGridView>("dgvFileList");
                Chart cht = v.Get<Chart>("chtPointPick");
                // The row is made current first, as a real click would do, and then the handler is
                // called directly for column 1, row 1.
                dgv.CurrentCell = dgv.Rows[1].Cells[1];
                v.Call("dgvFileList_CellContentClick", dgv, new DataGridViewCellEventArgs(1, 1));
                Assert.Equal("0002:", v.Get<Label>("lblFileId").Text);
                Assert.Equal(Ui.Data("p02.dat"), v.Get<Label>("lblFile").Text);
                Assert.StartsWith("0.050000", v.Get<Label>("lblQ").Text);
                Assert.StartsWith("180.000", v.Get<Label>("lblI").Text);
                Assert.Equal(new double[] { 180 }, PickedI(v, "ActivePointPick"));

                // A second click on the same row removes the ActivePointPick series, so PickedI
                // returns null.
                v.Call("dgvFileList_CellContentClick", dgv, new DataGridViewCellEventArgs(1, 1));
                Assert.Null(PickedI(v, "ActivePointPick"));

                // a click on the first point of the point-pick chart selects the first file
                Axis axX = cht.ChartAreas[0].AxisX, axY = cht.ChartAreas[0].AxisY;
                // On the point-pick chart X 1 is the first file and 140 is its picked I, so these
                // pixels land on that point. The click selects row 0 and shows p01's transmittance
                // of 0.85.
                int x = (int)axX.ValueToPixelPosition(1), y = (int)axY.ValueToPixelPosition(140);
                v.Call("chtPointPick_MouseClick", cht, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
                Assert.Equal("0001:", v.Get<Label>("lblFileId").Text);
                Assert.Equal("0.85000", v.Get<Label>("lblTransmittance").Text);
                Assert.True(dgv.Rows[0].Selected);
                Assert.Equal(new double[] { 0.85 }, PickedI(v, "ActiveTransmittance"));
            }
        }

        [Fact]
        public void MainChartSettingsPageAndRange()
        {
            using (Viewer v = Opened("p01.dat", "p02.dat", "p03.dat"))
            {
                Panel pnl = v.Get<Panel>("pnlMainSetting");
                v.Click("btnOpenSetting");
                Assert.True(pnl.Visible);
                // the boxes start from the first file's first and last X
                Assert.Equal(0.01m, v.Get<NumericUpDown>("ntbRangeStart").Value);
                Assert.Equal(0.2m, v.Get<NumericUpDown>("ntbRangeLast").Value);

                // Both errors come back in one message: plot max 0 is refused, and a start equal
                // to the last value is an invalid range.
                v.Get<NumericUpDown>("ntbPlotMax").Value = 0;
                v.Get<NumericUpDown>("ntbRangeStart").Value = 0.1m;
                v.Get<NumericUpDown>("ntbRangeLast").Value = 0.1m;
                Assert.Equal(new[] { "- Please entry Plot max num.\r\n- Entry range value is invalid.\r\n" },
                             Ui.Answer(() => v.Click("btnSetSetting"), Ui.Ok));

                // A plot max of 2 puts two files on a page, so three files give two series here
                // and a Next label.
                v.Get<NumericUpDown>("ntbPlotMax").Value = 2;
                v.Get<NumericUpDown>("ntbRangeStart").Value = 0.05m;
                v.Get<NumericUpDown>("ntbRangeLast").Value = 0.1m;
                v.Click("btnSetSetting");
                Assert.False(pnl.Visible);
                Chart cht = v.Get<Chart>("chtMain");
                Assert.Equal(2, cht.Series.Count);
                Assert.Equal("0.05000 - 0.10000", v.Get<Label>("lblRangeX").Text);
                Assert.Equal("2", v.Get<Label>("lblPlotMax").Text);
                // NaN points are skipped, and every remaining point must lie within 0.05 to 0.1.
                Assert.All(cht.Series[0].Points.Where(p => !double.IsNaN(p.YValue)), p => Assert.InRange(p.XValue, 0.05, 0.1));

                // a page of two: Next shows the third file, Prev the first page again
                Label lblNext = v.Get<Label>("lblMainNext");
                Assert.True(lblNext.Visible);
                // Prev and Next share this handler, which tells them apart by the sender label.
                // The last page holds only the third file.
                v.Call("lblMainPrevNext_Click", lblNext, EventArgs.Empty);
                Assert.Equal("0003", v.Get<Label>("lblMainTitle").Text);
                Assert.Single(cht.Series);
                v.Call("lblMainPrevNext_Click", v.Get<Label>("lblMainPrev"), EventArgs.Empty);
                Assert.Equal("0001 - 0002", v.Get<Label>("lblMainTitle").Text);

                v.Click("btnOpenSetting");
                // Reset puts the range back to the first file's first X of 0.01.
                v.Click("btnResetRange");
                Assert.Equal(0.01m, v.Get<NumericUpDown>("ntbRangeStart").Value);
                // Closing the panel hides it and enables the open button again.
                v.Click("btnCloseSetting");
                Assert.False(pnl.Visible);
                Assert.True(v.Get<Button>("btnOpenSetting").Enabled);
            }
        }

        [Fact]
        public void LogScalesRedrawTheMainChart()
        {
            using (Viewer v = Opened("p01.dat"))
            {
                Chart cht = v.Get<Chart>("chtMain");
                // The redraw is checked only after Ui.Pump returns.
                v.Get<CheckBox>("ckbLogY").Checked = true;
                Ui.Pump();
                Assert.Contains(cht.Series[0].Points, p => Math.Abs(p.YValue - 2) < 1e-9);  // log10(100)
                v.Get<CheckBox>("ckbLogX").Checked = true;
                Ui.Pump();
                Assert.Contains(cht.Series[0].Points, p => Math.Abs(p.XValue + 2) < 1e-9);  // log10(0.01)
                // The log-X choice is also kept in m_bLogX.
                Assert.True(v.Get<bool>("m_bLogX"));
            }
        }

        [Fact]
        public void TiltButtonsRepeatFasterWhenHeldAndResetAndDragTurnTheChart()
        {
            using (Viewer v = Opened("p01.dat"))
            {
                ChartArea3DStyle st = v.Get<Chart>("chtMain").ChartAreas[0].Area3DStyle;
                Button btnLeft = v.Get<Button>("btnLeft"), btnUp = v.Get<Button>("btnUp");
                MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0);
                // A single press and release on Left turns the rotation up by one, from 9 to 10.
                v.Call("btnSlope_MouseDown", btnLeft, e);
                v.Call("btnSlope_MouseUp", btnLeft, e);
                Assert.Equal(10, st.Rotation);

                v.Call("btnSlope_MouseDown", btnUp, e);
                // The button is held until at least six timer ticks have passed. For example, with
                // six ticks the inclination is 8 - 1 - 4 - 5 * 2 = -7.
                Ui.WaitFor(() => v.Get<int>("m_iSlopeOnCount") >= 6);
                int iTicks = v.Get<int>("m_iSlopeOnCount");
                v.Call("btnSlope_MouseUp", btnUp, e);
                // one step at the press, one per tick, five per tick from the fifth tick on
                Assert.Equal(8 - 1 - 4 - 5 * (iTicks - 4), st.Inclination);
                Assert.Equal("Inc: " + st.Inclination, v.Get<Label>("lblInclination").Text);
                // After the release, 700 ms of pumping leaves the inclination unchanged, so the
                // repeat has stopped.
                Ui.Pump(700);
                Assert.Equal(8 - 1 - 4 - 5 * (iTicks - 4), st.Inclination);

                v.Click("btnReset");
                // Reset restores inclination 8 and rotation 9.
                Assert.Equal(new[] { 8, 9 }, new[] { st.Inclination, st.Rotation });
                Assert.Equal("Rot: 9", v.Get<Label>("lblRotation").Text);

                Chart cht = v.Get<Chart>("chtMain");
                // The drag moves 10 px right and 20 px down. The inclination rises by the Y move
                // (8 + 20 = 28) and the rotation falls by the X move (9 - 10 = -1).
                v.Call("chtMain_MouseDown", cht, new MouseEventArgs(MouseButtons.Left, 1, 100, 100, 0));
                v.Call("chtMain_MouseMove", cht, new MouseEventArgs(MouseButtons.Left, 0, 110, 120, 0));
                v.Call("chtMain_MouseUp", cht, new MouseEventArgs(MouseButtons.Left, 1, 110, 120, 0));
                Assert.Equal(new[] { 28, -1 }, new[] { st.Inclination, st.Rotation });
            }
        }

        [Fact]
        public void GraphSwitchHidesLinesAndTransmittanceNeedsAFileWithOne()
        {
            using (Viewer v = Opened("p01.dat", "p02.dat"))
            {
                Chart cht = v.Get<Chart>("chtPointPick");
                // The transmittance switch is enabled because p01 has a transmittance value.
                Assert.True(v.Get<CheckBox>("ckbSwitchTransmittance").Enabled);
                // Each switch removes or restores its own series and leaves the other series
                // alone.
                v.Get<CheckBox>("ckbSwitchPointPick").Checked = false;
                Assert.Equal(new[] { "Transmittance" }, cht.Series.Select(s => s.Name));
                v.Get<CheckBox>("ckbSwitchTransmittance").Checked = false;
                Assert.Empty(cht.Series);
                v.Get<CheckBox>("ckbSwitchPointPick").Checked = true;
                Assert.Equal(new[] { "PointPick" }, cht.Series.Select(s => s.Name));
            }
            // When p02 is the only file, there is no transmittance, so the switch is disabled and
            // unchecked and the label is hidden.
            using (Viewer v = Opened("p02.dat"))
            {
                Assert.False(v.Get<CheckBox>("ckbSwitchTransmittance").Enabled);
                Assert.False(v.Get<CheckBox>("ckbSwitchTransmittance").Checked);
                Assert.False(v.Get<Label>("lblTransmittance").Visible);
            }
        }

        [Fact]
        public void AFileMostlyWithoutIntensityIsListedInTheAttentionPanel()
        {
            // Only p03, whose intensity is mostly missing, is listed, and the attention panel
            // opens without being asked.
            using (Viewer v = Opened("p01.dat", "p03.dat"))
            {
                Panel pnl = v.Get<Panel>("pnlAtention");
                Assert.True(pnl.Visible);
                DataGridView dgv = v.Get<DataGridView>("dgvAtentionItem");
                Assert.Equal(new object[] { Ui.Data("p03.dat") }, dgv.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
                v.Click("btnAtentionClose");
                Assert.False(pnl.Visible);
            }
        }

        [Fact]
        public void DebugModeListsTheColourTable()
        {
            // The "Debug=true" argument makes the colour table grid show 35 rows, with R, G and B
            // as strings in cells 1 to 3.
            using (Viewer v = new Viewer("Debug=true"))
            {
                DataGridView dgv = v.Get<DataGridView>("dgvColorTable");
                Assert.Equal(35, dgv.Rows.Count);
                Assert.Equal(new object[] { "255", "255", "0" }, new[] { dgv.Rows[0].Cells[1].Value, dgv.Rows[0].Cells[2].Value, dgv.Rows[0].Cells[3].Value });
                Assert.Equal(new object[] { "100", "100", "100" }, new[] { dgv.Rows[34].Cells[1].Value, dgv.Rows[34].Cells[2].Value, dgv.Rows[34].Cells[3].Value });
            }
        }
    }
}
