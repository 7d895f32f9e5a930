using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SW_Tool.Tests
{
    /// <summary>
    /// A stand-in server from stubs/, run as "python3 -u ARGUMENTS" in the repository's root until
    /// disposed. It is ready once it has printed its first line.
    /// </summary>
    internal sealed class StandIn : IDisposable
    {
        internal static readonly string Root = FindRoot(AppDomain.CurrentDomain.BaseDirectory);
        private readonly Process process;

        internal StandIn(string arguments)
        {
            process = Process.Start(new ProcessStartInfo("python3", "-u " + arguments) { WorkingDirectory = Root, UseShellExecute = false, RedirectStandardOutput = true });
            process.StandardOutput.ReadLine();
        }

        private static string FindRoot(string folder)
        {
            return Directory.Exists(Path.Combine(folder, "stubs")) ? folder : FindRoot(Path.GetDirectoryName(folder.TrimEnd(Path.DirectorySeparatorChar)));
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
        }
    }

    /// <summary>
    /// While a test shows a dialog modally, answers every message box with the given result
    /// (keeping its caption) and hands every other new form once to an action, run from the
    /// form's message queue.
    /// </summary>
    internal sealed class DialogAnswerer : IDisposable
    {
        internal readonly List<string> captions = new List<string>();
        private readonly HashSet<Form> seen = new HashSet<Form>();
        private readonly Timer timer = new Timer { Interval = 300 };

        internal DialogAnswerer(DialogResult answer, Action<Form> act = null)
        {
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        captions.Add(form.Text);
                        form.DialogResult = answer;
                    }
                    else if (act != null && seen.Add(form))
                    {
                        form.BeginInvoke(act, form);
                    }
                }
            };
            timer.Start();
        }

        // Clicks the named button of a form, if it has one.
        internal static void Click(Form form, string button)
        {
            (form.Controls[button] as Button)?.PerformClick();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
