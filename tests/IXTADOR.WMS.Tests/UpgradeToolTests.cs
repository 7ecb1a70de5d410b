using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace IXTADOR.WMS.Tests
{
    public class UpgradeToolTests
    {
        /// <summary>
        /// J02: UpgradeToolEx copies the files of Upgrade\ over the client's and restarts the client with
        /// the version id, which the client saves as its VID.
        /// </summary>
        [Fact]
        public void UpgradeReplacesClientFilesAndRestartsWithVersion()
        {
            string bin = Path.GetDirectoryName(typeof(UpgradeToolTests).Assembly.Location);
            string dir = Path.Combine(Path.GetTempPath(), "upgrade_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "Upgrade"));
            foreach (string file in Directory.GetFiles(bin))
            {
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            }
            File.WriteAllText(Path.Combine(dir, "Upgrade", "Settings.DLL"), "new settings");
            File.WriteAllText(Path.Combine(dir, "Upgrade", "Readme.txt"), "new file");
            Guid version = Guid.NewGuid();
            string client = Path.Combine(dir, "IXTADOR.WMS.App.exe");
            try
            {
                var psi = new ProcessStartInfo("mono", string.Format("\"{0}\" \"{1}\" 99999 \"{2}\"", Path.Combine(dir, "UpgradeToolEx.exe"), client, version))
                {
                    UseShellExecute = false,
                };
                using (Process tool = Process.Start(psi))
                {
                    Assert.True(tool.WaitForExit(30000));
                }
                Assert.Equal("new settings", File.ReadAllText(Path.Combine(dir, "Settings.DLL")));
                Assert.Equal("new file", File.ReadAllText(Path.Combine(dir, "Readme.txt")));
                Assert.Empty(Directory.GetFiles(Path.Combine(dir, "Upgrade")));

                // The restarted client saves the version id in its config before it says so.
                string config = client + ".config";
                DateTime until = DateTime.Now.AddSeconds(30);
                while (!File.ReadAllText(config).Contains(version.ToString()) && DateTime.Now < until)
                {
                    System.Threading.Thread.Sleep(200);
                }
                Assert.Contains(version.ToString(), File.ReadAllText(config));
            }
            finally
            {
                Process.Start("pkill", "-f " + dir).WaitForExit();
                Directory.Delete(dir, true);
            }
        }
    }
}
