using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xunit;

namespace SW_Tool.Tests
{
    // The shipped language files as Language_Manager.LanguageLoad reads them
    public class LanguageTests
    {
        // A manager as the program's own one, but with no text loaded yet
        private static Language_Manager NewManager()
        {
            // Shares the list of language files, but every text field stays null until
            // LanguageLoad runs.
            return new Language_Manager { availableLanguage = Program.languageMng.availableLanguage };
        }

        [Fact]
        public void ChoosingALanguageLoadsItsTexts()
        {
            TestEnvironment.Configure();
            // All private string fields, so that a text missing from a language file shows up as
            // null.
            FieldInfo[] fields = typeof(Language_Manager).GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                .Where(f => f.FieldType == typeof(string)).ToArray();
            string language = Program.configMng.language;
            // LanguageLoad also sets the configured language, so the finally block restores it for
            // other tests.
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
            TestEnvironment.Configure();
            Language_Manager texts = NewManager();
            texts.LanguageLoad("Deutsch");
            string[] days = texts.g11n_DaysOfWeek;
            // A value the failed load would overwrite if it got that far.
            Program.configMng.language = "English";

            Assert.Throws<KeyNotFoundException>(() => texts.LanguageLoad("Klingon"));
            // The same array instance shows that the texts were not replaced before the throw.
            Assert.Same(days, texts.g11n_DaysOfWeek);
            Assert.Equal("English", Program.configMng.language);
        }
    }
}
