using System.Reflection;

namespace SW_Tool.Tests
{
    /// <summary>
    /// Starts the program once per test run as mono SW_Tool.exe does, through its own
    /// SingleInstanceController.OnCreateMainForm (paths, error log, language, configuration and
    /// the main window), without showing the window.
    /// </summary>
    internal static class TestEnvironment
    {
        private static Dialog_MainDialog mainDialog;

        internal static Dialog_MainDialog Start()
        {
            if (mainDialog == null)
            {
                typeof(Program).GetField("argts", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new string[0]);
                Program.SingleInstanceController controller = new Program.SingleInstanceController();
                typeof(Program.SingleInstanceController).GetMethod("OnCreateMainForm", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(controller, null);
                mainDialog = Program.mainDialog;
            }
            return mainDialog;
        }
    }
}
