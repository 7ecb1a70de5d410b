using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Xunit;

namespace IXTADOR.WMS.Tests
{
    [Collection("db")]
    public class UpgradeToolTests
    {
        /// <summary>
        /// J01/J02: a start of the client's build output that finds a newer UT_CEVersion writes its files to
        /// Upgrade\ and starts UpgradeToolEx beside it, which copies them over the client's files and restarts
        /// the client with the version id, which the client saves as its VID.
        /// </summary>
        [Fact]
        public void NewerVersionIsInstalledByTheUpgradeToolAndSavedByTheRestartedClient()
        {
            Guid version = Guid.NewGuid();
            TestEnv.Sql("INSERT INTO UT_CEVersion (VersionID, ClientType, PubTime) VALUES (@v, 1, GETDATE())", "@v", version);
            TestEnv.Sql("INSERT INTO UT_CEFile (VersionID, FileName, BIN) VALUES (@v, 'Readme.txt', @bin)", "@v", version, "@bin", Encoding.UTF8.GetBytes("new file"));
            string bin = Path.Combine(TestEnv.RepoRoot, "001_IXTADORWMSApp", "bin", "Debug", "net48");
            string dir = Path.Combine(Path.GetTempPath(), "upgrade_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string file in Directory.GetFiles(bin))
            {
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            }
            File.WriteAllText(Path.Combine(dir, "Readme.txt"), "old file");
            string config = Path.Combine(dir, "IXTADOR.WMS.App.exe.config");
            XDocument xml = XDocument.Load(config);
            xml.Descendants("add").First(a => (string)a.Attribute("name") == "DBCONN")
                .SetAttributeValue("connectionString", ConfigurationManager.ConnectionStrings["DBCONN"].ConnectionString);
            xml.Save(config);
            try
            {
                using (Process client = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "IXTADOR.WMS.App.exe") + "\"") { UseShellExecute = false }))
                {
                    Assert.True(client.WaitForExit(30000));
                }
                // The restarted client saves the version id in its config before it says so.
                DateTime until = DateTime.Now.AddSeconds(30);
                while (!File.ReadAllText(config).Contains(version.ToString()) && DateTime.Now < until)
                {
                    System.Threading.Thread.Sleep(200);
                }
                Assert.Contains(version.ToString(), File.ReadAllText(config));
                Assert.Equal("new file", File.ReadAllText(Path.Combine(dir, "Readme.txt")));
                Assert.Empty(Directory.GetFiles(Path.Combine(dir, "Upgrade")));
            }
            finally
            {
                Process.Start("pkill", "-f " + dir).WaitForExit();
                TestEnv.Sql("DELETE FROM UT_CEFile WHERE VersionID = @v; DELETE FROM UT_CEVersion WHERE VersionID = @v", "@v", version);
                Directory.Delete(dir, true);
            }
        }
    }
}
