using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using Microsoft.VisualBasic.ApplicationServices;
using System.Xml;

namespace SW_Tool
{
    static class Program
    {
        //Necessary functions of the Windows-API too bring an already opened window into the focus again
		private const int SW_HIDE = 0;
        private const int SW_SHOWNORMAL = 1;
        private const int SW_SHOWMINIMIZED = 2;
        private const int SW_SHOWMAXIMIZED = 3;
        private const int SW_SHOWNOACTIVATE = 4;
        private const int SW_RESTORE = 9;
        private const int SW_SHOWDEFAULT = 10;

        //Global Variables and Objects for the Configuration 
        public static String localApplicationPath, applicationPath, customizationPath, imagesPath;
        private static string[] argts;

        //Global Variable for the File Operations (just for changing the file ending in the future)
        public static string fileEnding;

        //Global access to the Error-Manager in the Error-Handling
        public static WelnodexTimer usedTimer;
        public static Error_Manager errorMng;
        public static ConfigurationManager configMng;
        public static Language_Manager languageMng;
        public static Dialog_MainDialog mainDialog;


        /// <summary>
        // Imported functions of the Windows-API too bring an already opened window into the focus again
        /// </summary>
        [DllImport("user32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);
        [DllImport("user32.dll")]
        static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);
        [DllImport("user32.dll")]
        static extern bool IsIconic(IntPtr hWnd);

        /// <summary>
        /// The Main-Method which is immediate started by executing the compiled application
        /// </summary>
        /// <param name="arguments">Command line argument (f.e.Absolute file path to the image)/param>
        [STAThread]
        static void Main(string[] arguments)
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // Kept because OnCreateMainForm reads the startup arguments from this field, not
                // from Run.
                argts = arguments;
                SingleInstanceController controller = new SingleInstanceController();
                controller.Run(arguments);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.ToString());
            }
        }

        /// <summary>
        /// Class for the capsulation of the Singleton Instance Controller
        /// Inproves the performance of the application because the program loading code is resident in memory
        /// </summary>
        public class SingleInstanceController : WindowsFormsApplicationBase
        {
            /// <summary>
            /// Sets the single-instance mode and adds the startup-eventhandler to the construtor of the the super-class
            /// </summary>
            public SingleInstanceController()
            {
                // A second launch does not start a new process. Its arguments arrive in
                // this_StartupNextInstance of the running instance.
                IsSingleInstance = true;
                StartupNextInstance += new StartupNextInstanceEventHandler(this_StartupNextInstance);
            }

            /// <summary>
            /// Method for waking up the existing programm instance and loading the configuration file given as command-line argument
            /// </summary>
            private void this_StartupNextInstance(object sender, StartupNextInstanceEventArgs e)
            {
                Dialog_MainDialog mainForm  = Program.mainDialog;
                MainForm                    = Program.mainDialog;

                //If a command was given
                if (e.CommandLine.Count > 0)
                {
                    //If (Not) saving was acknowledged or file was not changed
                    if (!DialogResult.Cancel.Equals(mainForm.SaveToFile(!Program.mainDialog.fileSaved, Program.languageMng.mainDialog_saveToolStripMenuItem.Replace("&", ""), false)))
                    {
                        // Save the current fileSaved status before writing a new mainDialog => fileSaved will always be set TRUE when opening a new configuration
                        // => Threfore is a temporary save of the fileSaved necessary in the case that the new configuration could not be loaded 
                        //            (the fileSaved will afterwards point to the configuration before this one . . .)
                        bool tempFileSaved = Program.mainDialog.fileSaved;
                        // Only the first argument of the new launch is opened; any further
                        // arguments are ignored.
                        if( !mainForm.CreatingEnviroment(e.CommandLine[0], true ) )
                        {
                            Program.mainDialog.fileSaved = tempFileSaved;
                        }
                    }
                }
            }

            /// <summary>
            /// Shutdown method to save the configuration of the tool
            /// </summary>
            protected override void OnShutdown()
            {
                // Saved before base shutdown so the settings are written while the managers still
                // exist.
                Program.configMng.SaveConfiguration();
                base.OnShutdown(); 
            } 

            /// <summary>
            /// Create the Main-Method and the files necessary during the application-instance
            /// </summary>
            protected override void OnCreateMainForm()
            {
                //Define and create the local path for the errorlog
                localApplicationPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)+Path.DirectorySeparatorChar+Application.ProductName + Path.DirectorySeparatorChar;
                if (!Directory.Exists(localApplicationPath))
                {
                    Directory.CreateDirectory(localApplicationPath);
                }

                //Define the path for the pre-configurated config folder
                applicationPath         = Application.StartupPath + Path.DirectorySeparatorChar + "conf" + Path.DirectorySeparatorChar;
                imagesPath              = Application.StartupPath + Path.DirectorySeparatorChar + "conf" + Path.DirectorySeparatorChar + "Images" + Path.DirectorySeparatorChar;

                //Define the file ending for the configurationfile; see the comment of this variable
                fileEnding = ".txt";

                //Reading the xml of the app defining the relative path for the used customization
                StreamReader file = new StreamReader(Path.Combine(applicationPath, ("custom" + fileEnding)));
                // The first line of custom.txt is a path relative to the conf folder. If the file
                // is empty, ReadLine returns null.
                customizationPath = Path.Combine(applicationPath, file.ReadLine());
                file.Close();

                //Instantiate the singleton instances: ErrorManager; Language Manager; and the Configuration Manager
                errorMng = new Error_Manager();
                languageMng = new Language_Manager();
                // The configuration must exist before LanguageLoad, which reads its language
                // setting.
                configMng = new ConfigurationManager();

                //Delete the app after update
                File.Delete(localApplicationPath + Program.configMng.applicationName + ".exe");



                //Translate the forms and the messages to the selected language
                languageMng.LanguageLoad(configMng.language);

                //Instantiate the mainDialog as long as it is not defined yet, if the command argument is set to "nothing", change the mainDialog with the arguments
                mainDialog = new Dialog_MainDialog();
                if (argts.Length > 0)
                {
                    // If set to nothing (easter egg) or the command argument is not existing the application remains a hidden process not ending
                    if(!mainDialog.CreatingEnviroment(argts[0], true) && !mainDialog.Visible)
                        mainDialog = new Dialog_MainDialog();
                }
                else
                {
                    mainDialog.CreatingEnviroment(string.Empty, false); 
                }

                // Start the Application
                MainForm = mainDialog;

                // Search for updates
                if (configMng.autoUpdate)
                {
                    // The check runs off the UI thread. Invoke moves the download banner and exit
                    // onto the thread that owns mainDialog.
                    BackgroundWorker updateChecker = new BackgroundWorker();
                    updateChecker.DoWork += new DoWorkEventHandler(delegate(Object o, DoWorkEventArgs args)
                    {
                        if (CheckUpdates())
                        {
                            mainDialog.Invoke(closeAppDelegate);
                        }
                    });
                    updateChecker.RunWorkerAsync();
                }
			}
		}

        //Delegate for downloading the new version and closing the application
        delegate void CloseApp();

        //Create Instance of the delegate
        static CloseApp closeAppDelegate = new CloseApp(closeAppNow);

        /// <summary>
        /// Runs on the UI thread through Invoke. The application exits only when the banner reports
        /// OK.
        /// </summary>
        static void closeAppNow()
        {
            //Start the banner
            BannerForDownloading banner = new BannerForDownloading(Program.configMng.appIconName, string.Empty);
            DialogResult res = banner.ShowDialog();

            //if the program exited
            if (DialogResult.OK == res)
            {
                //close mainform
                Application.Exit();
            }
            else
            {
                //error
                MessageBox.Show(Program.languageMng.messages_DownloadFailed);
            }
        }

        /// <summary>
        /// Checks if the updates are available
        /// </summary>
        /// <returns>true if there is a newer version</returns>
        private static bool CheckUpdates()
        {
            bool avail = false;
            string newVersion = null;
            string downloadURL = string.Empty;

            XmlTextReader reader = null;
            try
            {
                // Download the xml file
                reader = new XmlTextReader(configMng.xmlURL);
                // No external resources such as DTDs are fetched while reading the downloaded
                // file.
                reader.XmlResolver = null;

                // Set white space handling
                reader.WhitespaceHandling = WhitespaceHandling.Significant;
                reader.MoveToContent();

                //parse the xml data
                string elementName = string.Empty; ;
                // Nothing is parsed unless the root element has this exact name. newVersion then
                // stays null.
                if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "ourfancyapp"))
                {
                    while (reader.Read())
                    {
                        if (reader.NodeType.Equals(XmlNodeType.Element))
                        {
                            elementName = reader.Name;
                        }
                        else if (reader.NodeType.Equals(XmlNodeType.Text) && reader.HasValue)
                        {
                            // Text is assigned to the most recently opened element. If an element
                            // repeats, the later value wins.
                            switch (elementName)
                            {
                                case "version":
                                    newVersion = reader.Value;
                                    break;
                                case "url":
                                    downloadURL = reader.Value;
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                errorMng.WriteLog("App_version.xml not found");
                return false;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }

            //Format is like 00.00.00.00A
            string applicationsVersion = configMng.version;
            string applicationsSuffix = string.Empty;
            int number1, number2;

            // Trailing characters are moved into the suffix until the rest parses as Int32. For
            // example, "12A" gives 12 and suffix "A".
            while( !Int32.TryParse( applicationsVersion, out number1 ))
            {
                applicationsSuffix = applicationsVersion.Substring(applicationsVersion.Length - 1) + applicationsSuffix;
                applicationsVersion = applicationsVersion.Substring(0, applicationsVersion.Length - 1);
            }

            string newSuffix = string.Empty;

            while( !Int32.TryParse( newVersion, out number2 ))
            {
                newSuffix = newVersion.Substring(newVersion.Length - 1) + newSuffix;
                newVersion = newVersion.Substring(0, newVersion.Length - 1);
            }

            //to check if there is a new version compare the numbers, then the suffixes
            if(number1 < number2 || (number1 == number2 && applicationsSuffix.CompareTo(newSuffix) < 0))
            {
                string headline = "New version detected.";
                string question = "Download the new version?";
                // A 1×1 form that is not shown in the taskbar serves as the owner, so the question
                // appears in front even before the main window is visible.
                Form entryPoint = new Form();
                entryPoint.Size = new System.Drawing.Size(1, 1);
                entryPoint.StartPosition = FormStartPosition.Manual;

                // Properties of the small window far away from the main window at the lower-right corner
                Rectangle screenSize;
                screenSize = SystemInformation.VirtualScreen;
                entryPoint.Location = new Point((screenSize.Bottom + 10), (screenSize.Right + 10));
                entryPoint.ShowInTaskbar = false;

                // Open this window to prevent the opening of the mainwindow
                entryPoint.Show();
                entryPoint.Focus();
                entryPoint.BringToFront();
                entryPoint.TopMost = true;

                if (DialogResult.Yes == MessageBox.Show(entryPoint, question, headline, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    avail = true;
                    Program.configMng.URLForDownloading = downloadURL;
                }
                // Disposed on both answers; the download URL is stored only after Yes.
                entryPoint.Dispose();
            }

            return avail;
        }

        /// <summary>
        /// Copy whole directories with subdirs with System.IO
        /// using System.IO;
        /// </summary>
        /// <param name="sourceDirName"></param>
        /// <param name="destDirName"></param>
        /// <param name="copySubDirs"></param>
        private static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);

            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException(
                    "Source directory does not exist or could not be found: "
                    + sourceDirName);
            }
            // Subfolders are listed before the destination is created. A destination inside the
            // source is therefore not copied into itself.
            DirectoryInfo[] dirs = dir.GetDirectories();

            // If the destination directory doesn't exist, create it.
            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }

            // Get the files in the directory and copy them to the new location.
            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                string temppath = System.IO.Path.Combine(destDirName, file.Name);
                // Files that fail to copy are skipped silently, so the copy may be incomplete.
                // Existing files are overwritten.
                try
                {
                    file.CopyTo(temppath, true); // overwrite always!!!
                }
                catch(Exception)
                {
                    //. may be in use
                }
            }

            // If copying subdirectories, copy them and their contents to new location.
            if (copySubDirs)
            {
                foreach (DirectoryInfo subdir in dirs)
                {
                    string temppath = System.IO.Path.Combine(destDirName, subdir.Name);
                    // The flag is passed on, so the whole tree below is copied.
                    DirectoryCopy(subdir.FullName, temppath, copySubDirs);
                }
            }
        }
    }
}
