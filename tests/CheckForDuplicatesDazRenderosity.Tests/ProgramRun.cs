using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CheckForDuplicatesDazRenderosity.Tests
{
    /// <summary>
    /// Runs the main window as Program.Main does and answers what it opens: each message box is read and closed,
    /// each update dialog is counted and handed to onDialog (by default "Not this time" is clicked).
    /// Mono's message box keeps its text in the field msgbox_text.
    /// onShown runs once the main window shows; the main window is closed after it.
    /// A window still open after 30 seconds is closed and reported as a message.
    /// </summary>
    static class ProgramRun
    {
        public static string AppPath => Application.StartupPath;
        public static string SettingsFile => Path.Combine(AppPath, "settings", "settings.ini");

        public class Result
        {
            public List<string> Messages = new List<string>();
            public int Dialogs;
        }

        public static Result Start(Action<FormMain> onShown = null, Action<FormUpdates> onDialog = null)
        {
            var result = new Result();
            var seen = new HashSet<Form>();
            var main = new FormMain();
            var watch = Stopwatch.StartNew();
            // A Forms timer ticks on the UI thread, and it keeps ticking inside the modal loops of
            // message boxes and dialogs.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f != main).ToArray())
                    {
                        // A form seen before has already been answered. It is only closed once the
                        // 30 seconds are over.
                        if (!seen.Add(form))
                        {
                            if (watch.Elapsed.TotalSeconds > 30)
                            {
                                result.Messages.Add("left open: " + form.Name);
                                form.Close();
                            }
                            continue;
                        }
                        if (form is FormUpdates dialog)
                        {
                            result.Dialogs++;
                            // Deferred so the handler runs inside the dialog's own modal loop, not
                            // inside this tick.
                            dialog.BeginInvoke(new Action(() => (onDialog ?? (d => Click(d, "btnSkipUpdate")))(dialog)));
                        }
                        else
                        {
                            result.Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form));
                            form.Close();
                        }
                    }
                };
                // Shown comes after Load, so any startup check has finished before onShown runs.
                main.Shown += (s, e) => main.BeginInvoke(new Action(() =>
                {
                    onShown?.Invoke(main);
                    main.Close();
                }));
                timer.Start();
                Application.Run(main);
            }
            return result;
        }

        public static void Click(Control form, string name)
        {
            ((Button)form.Controls[name]).PerformClick();
        }
    }
}
