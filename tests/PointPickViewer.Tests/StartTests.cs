/*
 * Covers start-up: the window and log with no options, the parsing of Key=Value options passed to
 * the Viewer constructor, and the log panel's toggle. The expected log text fixes the exact format
 * the viewer writes for each option.
 */
using System.Windows.Forms;
using Xunit;

namespace PointPickViewer.Tests
{
    /// <summary>
    /// Start-up, options and the log column.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void NoOptionsOpensTitledWindowAndClosesWithoutPrompt()
        {
            // No using block, so that closing can be checked before Dispose.
            Viewer v = new Viewer();
            Assert.True(v.Form.Visible);
            Assert.Equal("PointPickViewer 1.0.8", v.Form.Text);
            Assert.Contains("Start --> \r\n -External=False", v.Log);
            // The default interval of 10 and the debug group disabled show the defaults.
            Assert.Contains(" -Intarval=10, Debug=False", v.Log);
            Assert.False(v.Get<GroupBox>("grpDebug").Enabled);

            // nothing loaded: closing asks nothing
            Assert.Empty(Ui.Answer(() => v.Form.Close()));
            Assert.True(v.Form.IsDisposed || !v.Form.Visible);
            v.Dispose();
        }

        [Fact]
        public void OptionsAreParsedAndLogged()
        {
            // The Debug value matches TRUE regardless of case, and Extension takes a comma list.
            using (Viewer v = new Viewer("Debug=TRUE", "Interval=2", "MonitorPath=/tmp/watch", "Extension=dat,txt", "Prefix=s", "external=true"))
            {
                Assert.EndsWith(" - DEBUG", v.Form.Text);
                Assert.True(v.Get<GroupBox>("grpDebug").Enabled);
                // The window stays sizable with these options.
                Assert.Equal(FormBorderStyle.Sizable, v.Form.FormBorderStyle);
                Assert.Contains(" -MonitorPath=/tmp/watch\r\n -Extension=dat,txt, Prefix=s\r\n -Intarval=2, Debug=True", v.Log);
                // the key is case-sensitive: "external=" is not External=
                Assert.Contains("-External=False", v.Log);
            }
            using (Viewer v = new Viewer("Interval=abc", "Location=100"))
            {
                // An Interval that does not parse is logged as -1.
                Assert.Contains(" -Intarval=-1, Debug=False", v.Log);
                // A Location with one number gets Y = 0.
                Assert.Contains("Location={X=100,Y=0}", v.Log);
                Assert.Equal("PointPickViewer 1.0.8", v.Form.Text);
            }
        }

        [Fact]
        public void LogButtonHidesAndShowsTheLogAndClearEmptiesIt()
        {
            using (Viewer v = new Viewer())
            {
                int iWide = v.Form.Width;
                // With the log shown at start, the window is wider than 820.
                Assert.True(iWide > 820);
                v.Click("btnLog");
                // Hiding the log collapses the window to exactly 820 and disables Clear; a second
                // click restores the earlier width.
                Assert.Equal(820, v.Form.Width);
                Assert.False(v.Get<Button>("btnLogClear").Enabled);
                v.Click("btnLog");
                Assert.Equal(iWide, v.Form.Width);

                Assert.NotEqual("", v.Log);
                v.Click("btnLogClear");
                // Clear empties the log completely.
                Assert.Equal("", v.Log);
            }
        }
    }
}
