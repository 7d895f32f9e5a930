using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace SW_Tool.Tests
{
    // The shipped language files as Language_Manager.LanguageLoad reads them
    public class LanguageTests
    {
        // The steps of OnCreateMainForm up to the language load (paths, error log, language and
        // configuration managers), unless they ran already. TestEnvironment.Start() cannot be used
        // yet: under the test host Application.StartupPath is the host's folder, which has no conf.
        private static void Start()
        {
            if (Program.configMng == null)
            {
                Program.applicationPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "conf") + Path.DirectorySeparatorChar;
                Program.fileEnding = ".txt";
                Program.customizationPath = Program.applicationPath + File.ReadAllLines(Program.applicationPath + "custom.txt")[0];
                Program.languageMng = new Language_Manager();
                Program.configMng = new ConfigurationManager();
            }
            if (Program.errorMng == null)
            {
                Program.localApplicationPath = Path.GetTempPath();
                Program.errorMng = new Error_Manager();
            }
        }

        // A manager as the program's own one, but with no text loaded yet
        private static Language_Manager NewManager()
        {
            return new Language_Manager { availableLanguage = Program.languageMng.availableLanguage };
        }

        [Fact]
        public void ChoosingALanguageLoadsItsTexts()
        {
            Start();
            FieldInfo[] fields = typeof(Language_Manager).GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                .Where(f => f.FieldType == typeof(string)).ToArray();
            string language = Program.configMng.language;
            try
            {
                foreach (var (name, save, monday) in new[] { ("English", "&Save", "Monday"), ("Deutsch", "&Speichern", "Montag") })
                {
                    Language_Manager texts = NewManager();
                    texts.LanguageLoad(name);

                    Assert.Equal(save, texts.mainDialog_saveToolStripMenuItem);
                    Assert.Equal(monday, texts.g11n_DaysOfWeek[0]);
                    Assert.Equal(name, Program.configMng.language);
                    // The file sets every text the screens read.
                    Assert.DoesNotContain(null, fields.Select(f => (string)f.GetValue(texts)).Concat(texts.g11n_DaysOfWeek));
                }
            }
            finally
            {
                Program.configMng.language = language;
            }
        }

        [Fact]
        public void UnknownLanguageIsRejectedBeforeAnythingChanges()
        {
            Start();
            Language_Manager texts = NewManager();
            texts.LanguageLoad("Deutsch");
            string[] days = texts.g11n_DaysOfWeek;
            Program.configMng.language = "English";

            Assert.Throws<KeyNotFoundException>(() => texts.LanguageLoad("Klingon"));
            Assert.Same(days, texts.g11n_DaysOfWeek);
            Assert.Equal("English", Program.configMng.language);
        }
    }
}
