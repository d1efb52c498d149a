/*
 * Tests that start the whole program through ProgramRun against the real application folder. One
 * covers a first start from nothing; the other checks that the startup-check switch carries over
 * to the next run.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace CheckForDuplicatesDazRenderosity.Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstStart_MakesFoldersAndSettingsFile_AndStartupCheckFindsNoServer()
        {
            // Removing all three folders makes the run behave like a first start.
            foreach (string folder in new[] { "csv", "settings", "upd" })
            {
                if (Directory.Exists(Path.Combine(ProgramRun.AppPath, folder)))
                {
                    Directory.Delete(Path.Combine(ProgramRun.AppPath, folder), true);
                }
            }

            ProgramRun.Result result = ProgramRun.Start();

            Assert.True(Directory.Exists(Path.Combine(ProgramRun.AppPath, "csv")));
            Assert.True(Directory.Exists(Path.Combine(ProgramRun.AppPath, "upd")));
            // The settings file written on first start holds only this one line.
            Assert.Equal(new[] { "CheckForUpdatesOnStartup=True" }, File.ReadAllLines(ProgramRun.SettingsFile));
            // The automatic check ends with exactly this one message box.
            Assert.Equal(new[] { "Could not access Update Server..." }, result.Messages);
        }

        [Fact]
        public void StartupCheckSwitch_IsSavedAndReadBackByTheNextStart()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(ProgramRun.SettingsFile));
            // The first start still runs the startup check against this address; its messages are
            // not asserted.
            File.WriteAllText(ProgramRun.SettingsFile, "CheckForUpdatesOnStartup=True\r\nUpdateServer=http://127.0.0.1:1\r\n");

            // Unchecking the box raises CheckedChanged, which saves "False".
            ProgramRun.Start(main => ((CheckBox)main.Controls["chkCheckForUpdatesOnStartup"]).Checked = false);
            Assert.Contains("CheckForUpdatesOnStartup=False", File.ReadAllLines(ProgramRun.SettingsFile));

            bool checkedOnNextStart = true;
            ProgramRun.Result nextStart = ProgramRun.Start(main => checkedOnNextStart = ((CheckBox)main.Controls["chkCheckForUpdatesOnStartup"]).Checked);
            Assert.False(checkedOnNextStart);
            // With the switch off, no check runs on the second start, so no message box appears.
            Assert.Empty(nextStart.Messages);
        }
    }
}
