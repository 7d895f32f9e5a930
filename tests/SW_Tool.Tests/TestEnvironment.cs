using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SW_Tool.Tests
{
    /// <summary>
    /// Starts the program once per test run with the steps of its
    /// SingleInstanceController.OnCreateMainForm, without showing the window. The paths lie beside
    /// the test assembly, because under the test host Application.StartupPath is the host's folder.
    /// </summary>
    internal static class TestEnvironment
    {
        // Paths, error log, language and configuration managers
        internal static void Configure()
        {
            if (Program.configMng == null)
            {
                Program.localApplicationPath = Path.Combine(Path.GetTempPath(), "SW_Tool.Tests") + Path.DirectorySeparatorChar;
                Directory.CreateDirectory(Program.localApplicationPath);
                Program.applicationPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "conf") + Path.DirectorySeparatorChar;
                Program.imagesPath = Program.applicationPath + "Images" + Path.DirectorySeparatorChar;
                Program.fileEnding = ".txt";
                Program.customizationPath = Path.Combine(Program.applicationPath, File.ReadAllLines(Program.applicationPath + "custom.txt")[0]);
                Program.errorMng = new Error_Manager();
                Program.languageMng = new Language_Manager();
                Program.configMng = new ConfigurationManager();
            }
        }

        // The language and the main window, as at a start without a file argument
        internal static Dialog_MainDialog Start()
        {
            Configure();
            if (Program.mainDialog == null)
            {
                Program.languageMng.LanguageLoad(Program.configMng.language);
                Program.mainDialog = new Dialog_MainDialog();
                Program.mainDialog.CreatingEnviroment(string.Empty, false);
                // The Load handler, which a hidden window does not run, builds the holiday OFF
                // entry before it asks for the program.
                typeof(Dialog_MainDialog).GetField("holidayTS", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Program.mainDialog, new ToolStripMenuItem());
            }
            return Program.mainDialog;
        }
    }
}
