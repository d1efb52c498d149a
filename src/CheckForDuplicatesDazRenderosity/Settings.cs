/*
 * Keeps program settings as key=value lines in settings.ini under the startup folder and copies
 * the recognised values into static fields. CheckProgramData creates the csv, settings and upd
 * folders and a default file, and must run before LoadSettings or SaveSettings, which read the
 * file without checking that it exists.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;

namespace CheckForDuplicatesDazRenderosity
{
    class Settings
    {
        /// <summary>
        /// These paths are derived once, at type initialisation, from the startup folder.
        /// </summary>
        public static string AppPath = Application.StartupPath;
        public static string SettingsFolder = AppPath + @"\settings";
        public static string SettingsFile = SettingsFolder + @"\" + "settings.ini";

        /// <summary>
        /// Stored as raw text, such as "True", not parsed; both stay null when their key is absent.
        /// </summary>
        public static string CheckForUpdatesOnStartup;
        public static string UpdateServer;

        public static void CheckProgramData()
        {
            if (!Directory.Exists(Application.StartupPath + @"\csv"))
            {
                Directory.CreateDirectory(Application.StartupPath + @"\csv");
            }

            if (!Directory.Exists(SettingsFolder))
            {
                Directory.CreateDirectory(SettingsFolder);
            }

            if (!Directory.Exists(Application.StartupPath + @"\upd"))
            {
                Directory.CreateDirectory(Application.StartupPath + @"\upd");
            }

            if (!File.Exists(SettingsFile))
            {
                CreateSettingsFile();
            }
        }

       

        /// <summary>
        /// The new file holds only the startup-check key, so UpdateServer stays null until such a
        /// line is added.
        /// </summary>
        public static void CreateSettingsFile()
        {
            using (var settingsFileStream = new StreamWriter(SettingsFile))
            {
               settingsFileStream.WriteLine("CheckForUpdatesOnStartup=True");
            }
        }

        public static void SaveSettings(string identifier, string data)
        {
            string file = File.ReadAllText(SettingsFile);
            // Without Multiline mode the dot stops at a line break, so only the rest of the key's
            // line is replaced: SaveSettings("CheckForUpdatesOnStartup", "False") turns =True into
            // =False. A missing key, or one with an empty value, leaves the file unchanged.
            string sPattern = identifier + "=.+";
            file = Regex.Replace(file, sPattern, identifier + "=" + data);
            File.WriteAllText(SettingsFile, file);
        }

        public static void LoadSettings()
        {
            string[] settings = File.ReadAllLines(SettingsFile);
            foreach (string appSetting in settings)
            {
                // Splits on every '=' and keeps only the second part; a later line with the same
                // key overwrites an earlier one.
                string[] split = appSetting.Split('=');

                if (split[0] == "CheckForUpdatesOnStartup")
                {
                    CheckForUpdatesOnStartup = split[1];
                }

                if (split[0] == "UpdateServer")
                {
                    UpdateServer = split[1];
                }
            }
        }
    }
}
