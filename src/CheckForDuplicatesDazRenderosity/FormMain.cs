/*
 * Main window: on load it prepares the program data, reads the settings and copies the
 * startup-check flag into the checkbox, then runs an automatic update check if the flag is set.
 * The button runs a manual check, and each checkbox change writes the flag back as "True" or
 * "False".
 */
using System;
using System.Windows.Forms;

namespace CheckForDuplicatesDazRenderosity
{
    /// <summary>
    /// Main window: prepares the program folders and settings on start and offers the update check
    /// </summary>
    public partial class FormMain : Form
    {
        public static string ProgramName = "Check For Duplicates DAZ Renderosity";
        public static string ThisVersion = "v100";

        public FormMain()
        {
            InitializeComponent();
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            Settings.CheckProgramData();
            Settings.LoadSettings();
            // Only the exact string "True" checks the box. Turning it on here raises
            // CheckedChanged, so the flag is saved back during load.
            chkCheckForUpdatesOnStartup.Checked = Settings.CheckForUpdatesOnStartup == "True";

            if (chkCheckForUpdatesOnStartup.Checked)
            {
                FormUpdates.CheckForUpdate("auto");
            }
        }

        private void btnCheckForUpdates_Click(object sender, EventArgs e)
        {
            FormUpdates.CheckForUpdate("manual");
        }

        private void chkCheckForUpdatesOnStartup_CheckedChanged(object sender, EventArgs e)
        {
            Settings.SaveSettings("CheckForUpdatesOnStartup", chkCheckForUpdatesOnStartup.Checked ? "True" : "False");
        }
    }
}
