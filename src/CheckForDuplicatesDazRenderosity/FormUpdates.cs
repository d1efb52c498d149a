/*
 * Checks a remote server for a newer program version and offers ways to get it. The static
 * CheckForUpdate clears old update files from the upd folder, downloads an HTML info file there,
 * reads the version, file names and sizes from a marker comment, and opens this form when the
 * remote version is higher. It keeps those names and sizes in static fields, which the button
 * handlers later use to download the zip or the update tool, compare its length with the expected
 * size and then end the process. Every download waits by polling while pumping UI messages.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Threading;
using System.Diagnostics;

namespace CheckForDuplicatesDazRenderosity
{
    /// <summary>
    /// Checks for updates by downloading the update info file from the update server.
    /// If update is found it shows the update info and gives options to download the program zip file and install it manually.
    /// It can also directly close the program and update the program automatically - this requires additionally tool rs.exe
    /// </summary>
    public partial class FormUpdates : Form
    {
        /// <summary>
        /// Base folder for the upd subfolder and for the downloaded zip or update tool.
        /// </summary>
        private static readonly string strAppPath = Application.StartupPath;
        /// <summary>
        /// Falls back to a built-in server when the settings gave no UpdateServer line, since
        /// LoadSettings leaves that field null then. This and updateUri are recomputed on each
        /// access, so a later settings load takes effect.
        /// </summary>
        private static string updateServer => Settings.UpdateServer ?? "https://updates.example";
        private static string updateUri => updateServer + "/freeware/3d-related/chk-dup-daz-rr/updates/";
        /// <summary>
        /// Not readonly: CheckForUpdate switches it to the test page when Shift is held, and the
        /// Load handler and View in Browser then use the switched name.
        /// </summary>
        private static string updateInfoFile = "updates.html";
        /// <summary>
        /// Filled by CheckForUpdate from the info file's marker line; the button handlers read
        /// these four values, so they only hold data after a check has parsed that line.
        /// </summary>
        private static string fileNameUpdateZip;
        private static long updateZipSize;
        private static string fileNameUpdateExe;
        private static long updateExeSize;

        public FormUpdates()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the info file that CheckForUpdate just saved to the upd folder; if it is absent,
        /// the browser stays blank.
        /// </summary>
        private void FormUpdates_Load(object sender, EventArgs e)
        {
            if (File.Exists(strAppPath + @"\" + "upd" + @"\" + updateInfoFile))
            {
                webBrowserUpdates.Navigate(strAppPath + @"\" + "upd" + @"\" + updateInfoFile);
            }
        }

        /// <summary>
        /// select is compared only to "manual": any other value hides the up-to-date message, so
        /// such a check stays silent unless an update exists.
        /// </summary>
        public static void CheckForUpdate(string select)
        {
            // CHECK IF URL INFO PAGE IS REACHABLE
            if (CheckIfUrlIsAccessible.IsReachableUri(updateServer) == false)
            {
                MessageBox.Show("Could not access Update Server...", FormMain.ProgramName);
                return;
            }

            string line;
            string thisVersion = FormMain.ThisVersion;

            //to check updates_test page, click Check For Updates while holding Shift key
            if (ModifierKeys == Keys.Shift)
            {
                updateInfoFile = "updates_test.html";
            }

            // CLEAR FILES FROM UPDATE FOLDER
            try
            {
                // Removes every file whose name starts with update, including old info pages, so a
                // failed download below cannot leave a stale copy that passes the existence check.
                foreach (string f in Directory.GetFiles(strAppPath + @"\" + "upd" + @"\", "update*", SearchOption.TopDirectoryOnly))
                {
                    File.Delete(f);
                }
            }
            catch (Exception ex)
            {
                // A failed delete is only shown; the check goes on.
                MessageBox.Show(ex.ToString());
            }

            // RUN UPDATE - DOWNLOAD INFO FILE
            Uri link1 = new Uri(updateUri + updateInfoFile);
            WebClient client1 = new WebClient();
            try
            {
                // The asynchronous download is polled every 500 ms with DoEvents so the window
                // keeps repainting; the catch covers only errors raised when starting it, while a
                // failed transfer shows up as a missing or empty file checked below.
                client1.DownloadFileAsync(link1, strAppPath + @"\" + "upd\\" + updateInfoFile);
                while (client1.IsBusy)
                {
                    Thread.Sleep(500);
                    Application.DoEvents();
                }
            }
            catch (Exception)
            {
            }
            client1.Dispose();

            // READ REMOTE INFO FILE
            if (File.Exists(strAppPath + @"\" + "upd" + @"\" + updateInfoFile))
            {
                FileInfo fInfo1 = new FileInfo(strAppPath + @"\" + "upd" + @"\" + updateInfoFile);
                // An empty file is treated as a failed download.
                if (fInfo1.Length == 0)
                {
                    MessageBox.Show("Error: Update Check failed.\r\n\r\nPlease report this issue if it continues.", FormMain.ProgramName);
                    return;
                }

                StreamReader sr1 = new StreamReader(strAppPath + @"\" + "upd\\" + updateInfoFile);
                while (sr1.Peek() >= 0)
                {
                    line = sr1.ReadLine();
                    // Lines of 30 characters or fewer are skipped, which also keeps the
                    // 21-character Substring below in range.
                    if (line.Length > 30)
                    {
                        if (line.Substring(0, 21) == "<!-- current version:")
                        {
                            // Expected form, split on single spaces: <!-- current version: v125
                            // name.zip 1000 name.exe 2000 -->, giving token 3 as the version, 4
                            // and 5 as the zip name and size, and 6 and 7 as the tool name and
                            // size.
                            string[] splitContent = line.Split(' ');
                            // Drops the first character of both versions and compares the rest as
                            // integers: remote v125 against local v124 gives 125 - 124 = 1, which
                            // opens the form, while 0 or less counts as current. A non-numeric
                            // rest makes Convert throw.
                            string remoteVersion = splitContent[3].Trim().Substring(1, splitContent[3].Trim().Length - 1);
                            thisVersion = thisVersion.Substring(1, thisVersion.Length - 1);
                            int versionDif = Convert.ToInt32(remoteVersion) - Convert.ToInt32(thisVersion);

                            fileNameUpdateZip = splitContent[4].Trim();
                            fileNameUpdateExe = splitContent[6].Trim();
                            updateZipSize = Convert.ToInt64(splitContent[5].Trim());
                            updateExeSize = Convert.ToInt64(splitContent[7].Trim());

                            if (versionDif >= 1)
                            {
                                // The break stops the scan after the first marker that reports an
                                // update; a marker that reports none lets the scan go on.
                                sr1.Close();
                                FormUpdates frmUpdates = new FormUpdates();
                                frmUpdates.ShowDialog();
                                break;
                            }
                            else
                            {
                                if (select == "manual")
                                {
                                    MessageBox.Show("You're using the latest version...", FormMain.ProgramName);
                                }
                            }
                        }
                    }
                }
                sr1.Close();
            }
            else
            {
                MessageBox.Show("Update Info File is missing...", FormMain.ProgramName);
            }
        }

        /// <summary>
        /// Start download update zip file
        /// If file downloaded exits program and opens program path in explorer
        /// Option to unzip downloaded file to desired path and copy files there manually and restart program
        /// </summary>
        private void btnDownloadUpdate_Click(object sender, EventArgs e)
        {
            // The zip is saved in the program folder itself, not in upd, under the server's file
            // name.
            string downloadFile = strAppPath + @"\" + fileNameUpdateZip;
            Uri link1 = new Uri(updateUri + fileNameUpdateZip);
            WebClient client1 = new WebClient();
            client1.DownloadFileAsync(link1, downloadFile);

            while (client1.IsBusy)
            {
                Thread.Sleep(500);
                Application.DoEvents();
            }
            client1.Dispose();

            if (File.Exists(downloadFile) == true)
            {
                FileInfo fi1 = new FileInfo(downloadFile);
                // Only an exact byte length match with the size from the info file counts as
                // success; a mismatch returns and leaves the program running.
                if (fi1.Length == updateZipSize)
                {
                    MessageBox.Show("File successfully downloaded to current program folder.\r\n\r\nClick OK to close program and open program folder.", FormMain.ProgramName);
                }
                else
                {
                    MessageBox.Show("Error - file appears to be corrupted - please try again.\r\n\r\nIf the problem continues, please contact support...", FormMain.ProgramName);
                    return;
                }

                if (Directory.Exists(strAppPath))
                {
                    // Opens the program folder so the user can unpack the zip by hand.
                    Process.Start(DesktopStartInfo(strAppPath));
                }
            }
            else
            {
                MessageBox.Show("There was a problem downloading the file, please restart program and try again." + "\r\n\r\nIf problems continues, please contact support." + "\r\n\r\nClick OK to close program.", FormMain.ProgramName);
            }
            // Reached after success or a missing file, so the program ends in both cases; only the
            // size mismatch above returns.
            Environment.Exit(0);
        }

        /// <summary>
        /// Start download and run the update tool
        /// </summary>
        private void btnAutoInstall_Click(object sender, EventArgs e)
        {
            // Same wait and size check as the zip download, but for the update tool named in the
            // info file.
            string downloadFile = strAppPath + @"\" + fileNameUpdateExe;
            Uri link1 = new Uri(updateUri + fileNameUpdateExe);
            WebClient client1 = new WebClient();
            client1.DownloadFileAsync(link1, downloadFile);

            while (client1.IsBusy)
            {
                Thread.Sleep(500);
                Application.DoEvents();
            }
            client1.Dispose();

            if (File.Exists(downloadFile) == true)
            {
                FileInfo fi1 = new FileInfo(downloadFile);
                if (fi1.Length == updateExeSize)
                {
                    // Starts rs.exe from the program folder with the downloaded file name and a
                    // program name as arguments; the process then exits at the end of this method,
                    // whatever the outcome.
                    Process.Start(strAppPath + @"\" + @"rs.exe", fileNameUpdateExe + " ProductBrowserDAZ.exe...");
                }
                else
                {
                    MessageBox.Show("Error: file appears to be corrupted - please try again.\r\n\r\nIf the problem continues, please contact support...", FormMain.ProgramName);
                }
            }
            else
            {
                MessageBox.Show("There was a problem downloading the file, please restart program and try again." + "\r\n\r\nIf problems continues, please contact support." + "\r\n\r\nClick OK to close program.", FormMain.ProgramName);
            }
            Environment.Exit(0);
        }

        private void btnSkipUpdate_Click(object sender, EventArgs e)
        {
            // Closes only this dialog, after which CheckForUpdate returns.
            Close();
        }

        private void btnViewInBrowser_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the remote info page, not the local copy; a failure to start a handler is
                // ignored.
                Process.Start(DesktopStartInfo(updateUri + updateInfoFile));
            }
            catch
            {
                // no browser found
            }
        }

        /// <summary>
        /// Hands a folder or an address to the desktop: Mono on Linux does not hand it on to xdg-open by itself
        /// </summary>
        private static ProcessStartInfo DesktopStartInfo(string target)
        {
            // On Unix the target is quoted so that a path with spaces reaches xdg-open as one
            // argument; elsewhere the target itself is started and left to the shell.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                return new ProcessStartInfo("xdg-open", "\"" + target + "\"");
            }
            return new ProcessStartInfo(target);
        }
    }
}
