/*
 * Checks a local version ID against the latest server version for a client type, and when they
 * differ, downloads that version's files into an Upgrade folder beside the executable. Upgrade
 * keeps the local ID in the exe's appSettings under VID, and the caller must record the new ID
 * afterwards through SaveVersion. UpgradeNew keeps the ID as JSON in a VR.DLL file in the startup
 * folder and writes it itself right after downloading. Both use GetUpgradeFilePath so every file
 * is written inside the Upgrade folder.
 */
using IXTADOR.WMS.Common;
using IXTADOR.WMS.Entity;
using IXTADOR.WMS.Entity.Version;
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;

namespace IXTADOR.WMS.Data.Version
{
    public class _Upgrade
    {
        /// <summary>
        /// appSettings key that holds the local version ID for Upgrade and SaveVersion.
        /// </summary>
        public const string version_id_key = "VID";
        /// <summary>
        /// 系统版本升级
        /// </summary>
        /// <param name="exeLocation">启动执行的exe位置</param>
        /// <param name="clientType">客户端类型</param>
        /// <param name="ver">返回最新的版本号</param>
        /// <returns></returns>
        public static bool Upgrade(string exeLocation, int clientType, out Guid ver)
        {
            bool RFConfigOK;
            Guid ver_id;
            // On first run the key is added with an empty Guid and the section is refreshed, so
            // the read below sees the new value instead of a cached one.
            if (!ConfigurationManager.AppSettings.AllKeys.Any(p => p == version_id_key))
            {
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                config.AppSettings.Settings.Add(version_id_key, Guid.Empty.ToString());
                config.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection("appSettings");
            }
            // If the stored text is not a valid Guid, TryParse leaves ver_id as Guid.Empty, and
            // any real server version then counts as newer.
            Guid.TryParse(ConfigurationManager.AppSettings[version_id_key], out ver_id);
            try
            {
                CEVersion version = new CEVersionDAL().GetLatestVersion(clientType, out RFConfigOK);
                // Files are downloaded only when the server lookup reports success and the IDs
                // differ. Otherwise the method returns false with ver set to Guid.Empty.
                if (RFConfigOK && ver_id != version.VersionID)
                {
                    // The folder sits beside the executable, for example "C:\App\Upgrade\" for
                    // "C:\App\Run.exe".
                    string savelocation = System.IO.Path.GetDirectoryName(exeLocation) + @"\Upgrade\";
                    if (!System.IO.Directory.Exists(savelocation))
                    {
                        System.IO.Directory.CreateDirectory(savelocation);
                    }
                    CEFileDAL fileDAL = new CEFileDAL();
                    foreach (var file in fileDAL.GetFiles(version.VersionID))
                    {
                        // FileMode.Create replaces a file of the same name left by an earlier
                        // download.
                        using (System.IO.FileStream fs = new System.IO.FileStream(GetUpgradeFilePath(savelocation, file.FileName), System.IO.FileMode.Create))
                        {
                            fs.Write(file.BIN, 0, file.BIN.Length);
                        }
                    }
                    // The new ID is only returned here, not saved. The caller has to pass it to
                    // SaveVersion, or the next call will download the same version again.
                    ver = version.VersionID;
                    return true;
                }
                else
                {
                    ver = Guid.Empty;
                    return false;
                }
            }
            catch (Exception)
            {
                // Any failure, including a rejected file name, returns false. Files already
                // written before the failure stay in the Upgrade folder.
                ver = Guid.Empty;
                return false;
            }
        }

        /// <summary>
        /// 保存版本号
        /// </summary>
        /// <param name="versionID"></param>
        public static void SaveVersion(Guid versionID)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Expects the VID entry to exist already, which Upgrade ensures by adding it when
            // absent.
            config.AppSettings.Settings[version_id_key].Value = versionID.ToString();
            config.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
        }

        public static bool UpgradeNew(string exeLocation, int clientType, out Guid ver)
        {
            //此方法更改为当前系统运行的版本，首先读取当前目录VR.DLL文件获取本地版本，如果读取不到，产生一个空版本
            //如果vr.dll本地文件不存在，在产生一个vr.dll的文件
            Guid ver_id;
            // The local ID is read from VR.DLL. An unreadable or invalid value gives Guid.Empty.
            Guid.TryParse(ConfigHelper.GetVersionID($@"{System.Windows.Forms.Application.StartupPath}\VR.DLL", out bool istrue), out ver_id);
            try
            {
                CEVersion version = new CEVersionDAL().GetLatestVersion(clientType, out bool RFConfigOK);
                if (RFConfigOK && ver_id != version.VersionID)
                {
                    string savelocation = System.IO.Path.GetDirectoryName(exeLocation) + @"\Upgrade\";
                    if (!System.IO.Directory.Exists(savelocation))
                    {
                        System.IO.Directory.CreateDirectory(savelocation);
                    }
                    CEFileDAL fileDAL = new CEFileDAL();
                    foreach (var file in fileDAL.GetFiles(version.VersionID))
                    {
                        using (System.IO.FileStream fs = new System.IO.FileStream(GetUpgradeFilePath(savelocation, file.FileName), System.IO.FileMode.Create))
                        {
                            fs.Write(file.BIN, 0, file.BIN.Length);
                        }
                    }
                    // Unlike Upgrade, this records the new ID right after all files are written,
                    // so the caller does not need to save it.
                    SaveVersionToDLL(version.VersionID);
                    ver = version.VersionID;
                    return true;
                }
                else
                {
                    ver = Guid.Empty;
                    return false;
                }
            }
            catch (Exception)
            {
                ver = Guid.Empty;
                return false;
            }
        }

        private static string GetUpgradeFilePath(string savelocation, string fileName)
        {
            string basePath = System.IO.Path.GetFullPath(savelocation);
            string fullPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(basePath, fileName));
            // Resolving the path collapses ".." segments before the prefix test. With base
            // "C:\App\Upgrade\", "a.dll" gives "C:\App\Upgrade\a.dll" and passes, while "..\a.dll"
            // gives "C:\App\a.dll" and throws. A name that resolves to the folder itself also
            // throws, because its length is not greater than the base.
            if (fullPath.Length <= basePath.Length || !fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidDataException("Upgrade file name is outside the upgrade folder: " + fileName);
            }
            return fullPath;
        }

        public static void SaveVersionToDLL(Guid versionID)
        {
            string aPath = $@"{System.Windows.Forms.Application.StartupPath}\VR.DLL";
            // The file holds UTF-8 JSON of a VIDInfo object, not a binary library, despite its
            // extension.
            string json = Newtonsoft.Json.JsonConvert.SerializeObject(new VIDInfo { VID = versionID });
            byte[] info = Encoding.UTF8.GetBytes(json);
            //覆盖原有文件
            try
            {
                // FileMode.Create truncates any earlier content. Write errors are swallowed, so a
                // failed save leaves the old ID, and the next check may download the same version
                // again.
                using (FileStream fs = System.IO.File.Open(aPath, FileMode.Create, FileAccess.ReadWrite))
                {
                    fs.Write(info, 0, info.Length);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
