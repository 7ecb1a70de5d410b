/*
 * Loads local settings and the version ID from JSON files without throwing. A missing file, a
 * parse error or incomplete content gives a fallback result, flagged through the out parameter.
 * Exceptions from reading or parsing are swallowed, and the fallback is used instead.
 */
using System;
using System.IO;
using System.Text;
using IXTADOR.WMS.Entity;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace IXTADOR.WMS.Common
{
    /// <summary>
    /// 本地配置文件读取
    /// </summary>
    public static class ConfigHelper
    {
        /// <summary>
        /// 读取系统配置（JSON），文件不存在或无法读取时返回默认配置，isDefault 为 true
        /// </summary>
        public static SystemConfig GetSettings(string filePath, out bool isDefault)
        {
            try
            {
                if (File.Exists(filePath))
                {
                    SystemConfig config = JsonConvert.DeserializeObject<SystemConfig>(File.ReadAllText(filePath, Encoding.UTF8));
                    // A file that parses is accepted only if it has a UI section and a grid font
                    // size above zero; otherwise the defaults below are used.
                    if (config != null && config.UIConfig != null && config.UIConfig.FontSizeForGrid > 0)
                    {
                        isDefault = false;
                        return config;
                    }
                }
            }
            catch (Exception)
            {
            }
            isDefault = true;
            // The defaults are one print copy and grid font size 9; the balance config keeps its
            // constructor defaults.
            return new SystemConfig
            {
                BalanceConfigObj = new BalanceConfig(),
                PrinterConfigObj = new PrinterConfig { PrintCount = 1 },
                UIConfig = new UIConfig { FontSizeForGrid = 9 }
            };
        }

        /// <summary>
        /// 读取版本文件中的版本号（{"VID":"..."}），失败时 isOK 为 false
        /// </summary>
        public static string GetVersionID(string filePath, out bool isOK)
        {
            try
            {
                if (File.Exists(filePath))
                {
                    JObject obj = JObject.Parse(File.ReadAllText(filePath, Encoding.UTF8));
                    // A missing VID key or a JSON null gives null, so isOK is false; a root that
                    // is not an object throws in Parse and ends the same way.
                    string vid = (string)obj["VID"];
                    isOK = vid != null;
                    return vid;
                }
            }
            catch (Exception)
            {
            }
            isOK = false;
            return null;
        }
    }
}
