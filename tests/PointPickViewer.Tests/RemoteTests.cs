/*
 * Exercises the viewer as a remotely controlled process. Commands arrive over IPC from
 * clsRemoteTraceClient or from the separate RemoteTraceSend executable; folder monitoring picks up
 * new files; and the debug panel starts a server and feeds commands down the same receive path.
 * Every test takes a fresh process name from Unique and uses it as both the IPC port name and the
 * marshal name, so the channels of different tests never share a name. Commands sent from a worker
 * thread complete while the test thread keeps pumping the viewer's messages.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using RemoteTrace;
using RemoteTrace.Component.Client;
using Xunit;

namespace PointPickViewer.Tests
{
    /// <summary>
    /// Remote control over IPC, the debug panel and folder monitoring.
    /// </summary>
    public class RemoteTests
    {
        private static string Unique(string sName)
        {
            // Appends the first 8 characters of a new GUID in "N" form (hex digits with no
            // hyphens), for example "ppv" followed by 8 hex digits.
            return sName + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        // Sends one command from another thread, as a controlling program does, and pumps the viewer meanwhile
        // (a process name is used once in a test run, as its marshal name too)
        private static void Send(string sProcess, emRemoteTraceCommand emCommand, double dPoint = 0, params string[] arrFile)
        {
            // The call runs on a pool thread. WaitFor pumps the UI until it finishes, and
            // task.Wait then rethrows any failure from Send, wrapped in an AggregateException.
            Task task = Task.Run(() => new clsRemoteTraceClient(sProcess, sProcess).Send((int)emCommand, dPoint, arrFile));
            Ui.WaitFor(() => task.IsCompleted);
            task.Wait();
        }

        private static int Rows(Viewer v)
        {
            // The row count of the file list is the evidence of how many files were taken in.
            return v.Get<DataGridView>("dgvFileList").Rows.Count;
        }

        [Fact]
        public void TheReadmeSenderDrivesAnExternallyStartedViewer()
        {
            string sProcess = Unique("ppv");
            // External=true makes the viewer start its own server under these names. Interval=1
            // keeps the draw delay short.
            using (Viewer v = new Viewer("External=true", "Process=" + sProcess, "Marshal=" + sProcess, "Location=100,50", "Interval=1", "Debug=true"))
            {
                Assert.Equal("ipc://" + sProcess + "/" + sProcess, v.Get<Label>("lblProcessUri").Text);
                Assert.True(v.Get<Label>("lblProcessUri").Visible);

                string sExe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RemoteTraceSend.exe");
                // A real second OS process, run under mono, sends DataSet with point 0.052 and two
                // files, so this covers a cross-process call.
                Process p = Process.Start(new ProcessStartInfo("mono", string.Join(" ", sExe, sProcess, sProcess, "DataSet", "0.052", Ui.Data("p01.dat"), Ui.Data("p02.dat"))) { UseShellExecute = false });
                // The sender's call is served while the viewer pumps messages, so the wait must
                // pump rather than block.
                Ui.WaitFor(() => p.HasExited);
                Assert.Equal(0, p.ExitCode);

                Assert.Contains("[Monitor]", v.Form.Text);
                // In monitor mode, output and the open menu are disabled while the title carries
                // "[Monitor]".
                Assert.False(v.Get<Button>("btnOutput").Enabled);
                Assert.False(v.Get<ToolStripMenuItem>("openToolStripMenuItem").Enabled);
                // Drawing happens later, on the draw timer, so the test waits for the rows.
                Ui.WaitFor(() => Rows(v) == 2);
                Series sr = v.Get<Chart>("chtPointPick").Series[0];
                // The plotted values 140 and 180 are the same intensities that the point-pick
                // output writes for these files.
                Assert.Equal(new double[] { 140, 180 }, sr.Points.Select(x => x.YValue));
                Assert.Contains("OnTrace --> Cmd=DataSet, Pt=0.052, File=2", v.Log);
            }
        }

        [Fact]
        public void RemoteCommandsDrawStopStartOutputCloseAndShow()
        {
            string sProcess = Unique("ppv");
            // Interval=100 keeps the draw delay long. There is no using block because the
            // ViewerClose command closes the window.
            Viewer v = new Viewer("External=true", "Process=" + sProcess, "Marshal=" + sProcess, "Interval=100");
            // the log is written on the UI thread, not on the IPC thread the command arrives on
            v.Get<TextBox>("txtLog").TextChanged += (s, e) => Assert.False(v.Get<TextBox>("txtLog").InvokeRequired);
            Send(sProcess, emRemoteTraceCommand.DataSet, 0.052, Ui.Data("p01.dat"), Ui.Data("p02.dat"));
            Assert.Contains("[Monitor]", v.Form.Text);
            Ui.Pump(300);
            // After 300 ms of pumping, the data set has still not been drawn.
            Assert.Equal(0, Rows(v));

            // DrawImg draws at once
            Send(sProcess, emRemoteTraceCommand.DrawImg);
            Assert.Equal(2, Rows(v));

            // RemoteEnd leaves monitor mode: the plain title returns and output is enabled again.
            Send(sProcess, emRemoteTraceCommand.RemoteEnd);
            Assert.Equal("PointPickViewer 1.0.8", v.Form.Text);
            Assert.True(v.Get<Button>("btnOutput").Enabled);
            Send(sProcess, emRemoteTraceCommand.RemoteStart);
            Assert.Contains("[Monitor]", v.Form.Text);
            // RemoteStart restores the monitor title and restarts the draw timer.
            Assert.True(v.Get<Timer>("tmDraw").Enabled);

            // An undefined command number is still delivered. Its enum value formats as digits, so
            // the log shows "Cmd=99".
            Send(sProcess, (emRemoteTraceCommand)99);
            Assert.Contains("OnTrace --> Cmd=99, Pt=0, File=0", v.Log);

            string sFile = Path.Combine(Ui.TempDir(), "remote.dat");
            // ViewerOutput asks the same save question as closing does, and Yes continues into the
            // save dialog.
            Assert.Equal(new[] { "Do you want to save it?\r\n\r\n- Last output: none\r\n", "Save average point pick data", "The output was completed." },
                         Ui.Answer(() => Send(sProcess, emRemoteTraceCommand.ViewerOutput), Ui.Yes, Ui.FileName(sFile), Ui.Ok));
            // Index 10 is the first data row: the date line and nine header lines come before it.
            Assert.Equal("0001\t140\t0.85000", File.ReadAllLines(sFile)[10]);

            v.Form.Hide();
            // ViewerOpen shows a hidden window again.
            Send(sProcess, emRemoteTraceCommand.ViewerOpen);
            Assert.True(v.Form.Visible);

            // ViewerClose asks to save; No closes without writing a file.
            Ui.Answer(() => Send(sProcess, emRemoteTraceCommand.ViewerClose), Ui.No);
            Assert.True(v.Form.IsDisposed || !v.Form.Visible);
            v.Dispose();
        }

        [Fact]
        public void MonitoringDrawsTheMatchingFilesOfTheFolder()
        {
            string sProcess = Unique("ppv"), sDir = Ui.TempDir();
            // Of the three copies, only s1.dat matches both prefix "s" and extension "dat". x1.dat
            // fails the prefix and s1.txt fails the extension.
            File.Copy(Ui.Data("p01.dat"), Path.Combine(sDir, "s1.dat"));
            File.Copy(Ui.Data("p01.dat"), Path.Combine(sDir, "x1.dat"));
            File.Copy(Ui.Data("p01.dat"), Path.Combine(sDir, "s1.txt"));
            using (Viewer v = new Viewer("External=true", "Process=" + sProcess, "Marshal=" + sProcess, "Interval=1",
                                         "MonitorPath=" + sDir, "Extension=dat", "Prefix=s"))
            {
                // Monitoring of the folder begins only with RemoteStart.
                Send(sProcess, emRemoteTraceCommand.RemoteStart);
                Ui.WaitFor(() => Rows(v) == 1);
                // Cell 1 of a row holds the full path of the file.
                Assert.Equal(Path.Combine(sDir, "s1.dat"), v.Get<DataGridView>("dgvFileList").Rows[0].Cells[1].Value);

                // A newly arriving matching file adds a row. The extra 1.5 s of pumping then
                // checks that later ticks do not add the same files again.
                File.Copy(Ui.Data("p02.dat"), Path.Combine(sDir, "s2.dat"));
                Ui.WaitFor(() => Rows(v) == 2);
                Ui.Pump(1500);
                Assert.Equal(2, Rows(v));
                Assert.Contains(" -MonitorFile: 2", v.Log);
                // Monitoring is ended before the viewer is disposed.
                Send(sProcess, emRemoteTraceCommand.RemoteEnd);
            }
        }

        [Fact]
        public void DebugPanelStartsTheServerAndSendsDataSetDownTheReceivePath()
        {
            string sProcess = Unique("dbg");
            // Debug=true without External=true: no server exists until the panel's "Trace Start"
            // command is sent.
            using (Viewer v = new Viewer("Debug=true", "Interval=1", "Process=" + sProcess, "Marshal=" + sProcess))
            {
                ComboBox cmb = v.Get<ComboBox>("cmbDebugCommand");
                cmb.SelectedItem = "Trace Start";
                v.Click("btnDebugSend");
                // The private server field is set once the command has run.
                Assert.NotNull(v.Get<object>("CLS_SERVER"));

                // the server answers the controlling program
                Send(sProcess, emRemoteTraceCommand.Debug_AddLog);
                Assert.Contains("OnTrace --> Cmd=Debug_AddLog, Pt=0, File=0", v.Log);

                DataGridView dgv = v.Get<DataGridView>("dgvDebugSendData");
                string[] arrFile = { Ui.Data("p02.dat"), Ui.Data("note.txt"), Ui.Data("p01.dat") };
                // The debug grid's drop handler is called directly. note.txt is left out, and the
                // two .dat files come out in name order even though p02 was dropped first.
                v.Call("dgvDebugSendData_DragDrop", dgv, new DragEventArgs(new DataObject(DataFormats.FileDrop, arrFile), 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
                Assert.Equal(new object[] { Ui.Data("p01.dat"), Ui.Data("p02.dat") }, dgv.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value));
                // The label counts only the accepted files.
                Assert.Equal("File: 2", v.Get<Label>("lblDebugFileNum").Text);

                cmb.SelectedItem = "Debug_Resend";
                v.Click("btnDebugSend");
                Assert.Contains("OnTrace --> Cmd=Debug_Resend, Pt=0, File=0", v.Log);
                // Debug_Resend is logged and leaves the draw timer off.
                Assert.False(v.Get<Timer>("tmDraw").Enabled);

                // DataSet from the panel carries the panel's point and its listed files down the
                // same receive path as a remote command, which switches on monitor mode and draws
                // both files.
                v.Get<NumericUpDown>("ntbDebugPoint").Value = 0.052m;
                cmb.SelectedItem = "DataSet";
                v.Click("btnDebugSend");
                Assert.Contains("[Monitor]", v.Form.Text);
                Ui.WaitFor(() => Rows(v) == 2);
                Assert.Equal(new double[] { 140, 180 }, v.Get<Chart>("chtPointPick").Series[0].Points.Select(x => x.YValue));
                // Monitoring is ended through the private method before the viewer is disposed.
                v.Call("MonitorStop");
            }
        }
    }
}
