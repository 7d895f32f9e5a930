using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SW_Tool.Tests
{
    // The update check at start against a version file served like the update-server stand-in
    public class UpdateTests
    {
        [Theory]
        [InlineData("10203B", true)]   // the shipped version 10203A with a later suffix
        [InlineData("10203A", false)]  // the same version
        [InlineData("10202Z", false)]  // a lower number wins over a later suffix
        public void UpdateIsOfferedOnlyForANewerVersion(string served, bool offered)
        {
            TestEnvironment.Configure();
            string folder = Path.Combine(Path.GetTempPath(), "SW_Tool.Tests.update");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "version.xml"), "<ourfancyapp><version>" + served + "</version><url>http://127.0.0.1:9753/new.exe</url></ourfancyapp>");
            Program.configMng.URLForDownloading = string.Empty;
            using (new StandIn("-m http.server 9753 --bind 127.0.0.1 --directory " + folder))
            using (new DialogAnswerer(DialogResult.Yes))
            {
                Assert.Equal(offered, (bool)typeof(Program).GetMethod("CheckUpdates", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null));
            }
            Assert.Equal(offered ? "http://127.0.0.1:9753/new.exe" : string.Empty, Program.configMng.URLForDownloading);
        }
    }
}
