/*
 * Tests of the update check. xUnit creates a fresh instance per test, so each test gets its own
 * TestUpdateServer and a settings file pointing at it. Each test runs the program via ProgramRun,
 * then checks the message box texts, the number of update dialogs and the files left in the
 * application folder. Dispose closes the server after each test.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace CheckForDuplicatesDazRenderosity.Tests
{
    public class UpdateCheckTests : IDisposable
    {
        private readonly TestUpdateServer server = new TestUpdateServer();
        /// <summary>
        /// Next version after this one: for example, "v100" drops the "v", becomes 100 + 1, and
        /// gives "v101".
        /// </summary>
        private readonly string newerVersion = "v" + (Convert.ToInt32(FormMain.ThisVersion.Substring(1)) + 1);

        public UpdateCheckTests()
        {
            // Each test starts with the startup check on and UpdateServer set to this test's
            // server.
            WriteSettings(true);
        }

        public void Dispose()
        {
            server.Dispose();
        }

        private void WriteSettings(bool checkOnStartup)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(ProgramRun.SettingsFile));
            // A bool concatenates as "True" or "False", the strings FormMain compares and saves.
            File.WriteAllText(ProgramRun.SettingsFile, "CheckForUpdatesOnStartup=" + checkOnStartup + "\r\nUpdateServer=" + server.Address + "\r\n");
        }

        private static ProgramRun.Result CheckByHand()
        {
            // The click runs from onShown, so the manual check happens while the main window is
            // up.
            return ProgramRun.Start(main => ProgramRun.Click(main, "btnCheckForUpdates"));
        }

        [Fact]
        public void StartupCheck_NewerVersion_DownloadsInfoFileAndOpensUpdateDialog_UntilNotThisTime()
        {
            server.SetInfoFile(newerVersion);

            ProgramRun.Result result = ProgramRun.Start();

            // The default onDialog clicks "Not this time" (btnSkipUpdate), which closes the one
            // dialog.
            Assert.Equal(1, result.Dialogs);
            Assert.Empty(result.Messages);
            // The downloaded info file is kept as upd/updates.html.
            Assert.Contains("current version: " + newerVersion, File.ReadAllText(Path.Combine(ProgramRun.AppPath, "upd", "updates.html")));
        }

        [Fact]
        public void UpToDate_StartupCheckIsSilent_CheckByHandSaysLatestVersion()
        {
            server.SetInfoFile(FormMain.ThisVersion);

            ProgramRun.Result startup = ProgramRun.Start();
            Assert.Empty(startup.Messages);
            Assert.Equal(0, startup.Dialogs);

            // The startup check is turned off, so the second run shows only the manual check's
            // result.
            WriteSettings(false);
            ProgramRun.Result byHand = CheckByHand();
            Assert.Equal(new[] { "You're using the latest version..." }, byHand.Messages);
            Assert.Equal(0, byHand.Dialogs);
        }

        [Fact]
        public void CheckByHand_EmptyInfoFile_SaysUpdateCheckFailed()
        {
            WriteSettings(false);
            // The server answers with status 200 but an empty body.
            server.Files[TestUpdateServer.UpdatesPath + "updates.html"] = new byte[0];

            Assert.Equal(new[] { "Error: Update Check failed.\r\n\r\nPlease report this issue if it continues." }, CheckByHand().Messages);
        }

        [Fact]
        public void CheckByHand_NoInfoFile_SaysInfoFileIsMissing()
        {
            WriteSettings(false);

            ProgramRun.Result result = ProgramRun.Start(main =>
            {
                // Deleting upd after start-up but before the click means the check finds no info
                // file. Only the last message is asserted.
                Directory.Delete(Path.Combine(ProgramRun.AppPath, "upd"), true);
                ProgramRun.Click(main, "btnCheckForUpdates");
            });

            Assert.Equal("Update Info File is missing...", result.Messages.Last());
        }

        [Fact]
        public void ViewInBrowser_HandsUpdatePageAddressToDesktop()
        {
            server.SetInfoFile(newerVersion);
            string desktop = Path.Combine(Path.GetTempPath(), "desktop-" + Guid.NewGuid());
            Directory.CreateDirectory(desktop);
            // A fake xdg-open placed first on PATH writes its arguments to a file, so the test can
            // read what the dialog hands to the desktop. This needs a Unix shell and chmod.
            File.WriteAllText(Path.Combine(desktop, "xdg-open"), "#!/bin/sh\necho \"$@\" > " + desktop + "/opened\n");
            Process.Start("chmod", "+x " + desktop + "/xdg-open").WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", desktop + ":" + path);
            try
            {
                ProgramRun.Start(onDialog: dialog =>
                {
                    ProgramRun.Click(dialog, "btnViewInBrowser");
                    ProgramRun.Click(dialog, "btnSkipUpdate");
                });
            }
            finally
            {
                // PATH is restored even if the run throws.
                Environment.SetEnvironmentVariable("PATH", path);
            }
            // The opener may finish after Start returns, so the file is polled for up to 50 × 100
            // ms = 5 s.
            for (int wait = 0; wait < 50 && !File.Exists(desktop + "/opened"); wait++)
            {
                System.Threading.Thread.Sleep(100);
            }
            Assert.Equal(server.Address + TestUpdateServer.UpdatesPath + "updates.html", File.ReadAllText(desktop + "/opened").Trim());
        }

        [Fact]
        public void DownloadZip_SizeDiffersFromInfoFile_SaysCorrupted()
        {
            server.SetInfoFile(newerVersion);
            // One byte short of the 191 bytes the info file states.
            server.Files[TestUpdateServer.UpdatesPath + TestUpdateServer.ZipName] = new byte[TestUpdateServer.ZipSize - 1];

            ProgramRun.Result result = ProgramRun.Start(onDialog: dialog =>
            {
                ProgramRun.Click(dialog, "btnDownloadUpdate");
                ProgramRun.Click(dialog, "btnSkipUpdate");
            });

            Assert.Equal(new[] { "Error - file appears to be corrupted - please try again.\r\n\r\nIf the problem continues, please contact support..." }, result.Messages);
            // The short download is still left next to the program, at 190 bytes.
            Assert.Equal(TestUpdateServer.ZipSize - 1, new FileInfo(Path.Combine(ProgramRun.AppPath, TestUpdateServer.ZipName)).Length);
        }
    }
}
