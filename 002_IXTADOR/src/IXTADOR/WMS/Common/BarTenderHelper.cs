/*
 * Prints BarTender labels over COM. Each public print method first refuses to run under Mono, then
 * creates a BarTender application from its CLSID and opens the given .btw template. It then fills
 * named substrings from key/value pairs, sets the copy counts and prints. The second Print
 * overload prints once per set of values through the same open template. Every method then closes
 * the template without saving, quits BarTender and releases both COM objects through NAR in its
 * finally block, whether printing succeeded or not.
 */
using System;
using System.Collections.Generic;
using BarTender;
using IXTADOR.WMS.Entity;

namespace IXTADOR.WMS.Common
{
    public class BarTenderHelper
    {
        /// <summary>
        /// 打印指定模板 同一模板 打印相同的数据 指定不同数据打印多份
        /// </summary>
        /// <param name="btwFileName">模板名称 名称内有空格等时添加""如 "模板 1.btw"</param>
        /// <param name="dataArr">没有固定顺序</param> 
        public static void Print(string btwFileName, IList<KVPairEx<string, string>> dataArr, int printCount = 1)
        {
            // Declared outside the try so the finally block can tell which COM objects were
            // actually created and release only those.
            Application btApp = null;
            Format btFormat = null;
            try
            {
                Guid btAppClsid = new Guid("B9425246-4131-11D2-BE48-004005A04EDF");  

                RefuseWithoutCom();
                // The application object is created from the CLSID in btAppClsid and cast to the
                // BarTender interop type; if this throws, btApp stays null and cleanup skips it.
                btApp = (BarTender.Application)System.Activator.CreateInstance(Type.GetTypeFromCLSID(btAppClsid));
                btFormat = btApp.Formats.Open(btwFileName, false, string.Empty);

                //设置打印数据
                foreach (var d in dataArr)
                {
                    // Each pair sets the named substring whose name equals its key; order only
                    // matters when a key repeats, and then the last value wins.
                    btFormat.SetNamedSubStringValue(d.Key, d.Value);
                }

                /// 整体份数，当打印多模板数据 该值设置为1，打印多模板数据且多份 设置对应的值
                btFormat.PrintSetup.IdenticalCopiesOfLabel = printCount;

                // One print job; with printCount 3 the label comes out as three identical copies.
                btFormat.PrintOut(false, false);
            }
            catch
            {
                throw;
            }
            finally
            {
                // Cleanup errors are swallowed so they cannot replace an exception already
                // propagating from the try block.
                try
                {
                    if (btFormat != null)
                    {
                        // Closing without saving leaves the template file on disk unchanged,
                        // whatever values were set; the format is closed and released before the
                        // application quits.
                        btFormat.Close(BarTender.BtSaveOptions.btDoNotSaveChanges);
                        NAR(btFormat);
                    }

                    if (btApp != null)
                    {
                        btApp.Quit(BarTender.BtSaveOptions.btPromptSave);
                        NAR(btApp);
                    }
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// 打印指定模板 每个模板数据不同 相同模板打印多份   
        /// </summary>
        /// <param name="btwFileName"></param>
        /// <param name="dataArr"></param>
        /// <param name="copyCount"></param>
        public static void Print(string btwFileName, IList<IList<KVPairEx<string, string>>> dataArr, int copyCount = 1)
        {
            Application btApp = null;
            Format btFormat = null;
            try
            {
                Guid btAppClsid = new Guid("B9425246-4131-11D2-BE48-004005A04EDF");

                RefuseWithoutCom();
                btApp = (BarTender.Application)System.Activator.CreateInstance(Type.GetTypeFromCLSID(btAppClsid));
                btFormat = btApp.Formats.Open(btwFileName, false, string.Empty);

                // Each non-null inner list becomes one print job on the same open template, so
                // three lists with copyCount 2 give three jobs of two copies each. Named values
                // are not cleared between lists, so a name missing from a later list keeps the
                // last value set on the format.
                foreach (var data in dataArr)
                {
                    // A null list is skipped without printing, and null pairs inside a list are
                    // skipped too.
                    if (data != null)
                    {
                        foreach (var d in data)
                        {
                            if (d != null)
                            {
                                btFormat.SetNamedSubStringValue(d.Key, d.Value);
                            }
                        }
                        btFormat.PrintSetup.IdenticalCopiesOfLabel = copyCount;  
                        btFormat.PrintOut(false, false);
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                try
                {
                    if (btFormat != null)
                    {
                        btFormat.Close(BarTender.BtSaveOptions.btDoNotSaveChanges);
                        NAR(btFormat);
                    }

                    if (btApp != null)
                    {
                        btApp.Quit(BarTender.BtSaveOptions.btPromptSave);
                        NAR(btApp);
                    }
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// 打印流文件使用
        ///  一次打印N个 
        /// </summary>
        /// <param name="btwFileName"></param>
        /// <param name="dataArr">没有固定顺序</param>
        /// <param name="snCount">多模板打印时使用</param>
        /// <param name="copyCount">多模板打印时使用</param>
        public static void PrintMultiInSinglePaper(string btwFileName, IList<KVPairEx<string, string>> dataArr, int snCount = 1, int copyCount = 1)
        {
            Application btApp = null;
            Format btFormat = null;
            try
            {
                Guid btAppClsid = new Guid("B9425246-4131-11D2-BE48-004005A04EDF");

                RefuseWithoutCom();
                btApp = (BarTender.Application)System.Activator.CreateInstance(Type.GetTypeFromCLSID(btAppClsid));
                btFormat = btApp.Formats.Open(btwFileName, false, string.Empty);

                //设置打印数据
                foreach (var d in dataArr)
                {
                    // Unlike the first Print overload, null pairs are skipped here.
                    if (d != null)
                    {
                        btFormat.SetNamedSubStringValue(d.Key, d.Value);
                    }
                }

                /// ************** 重要：含有打印SN个数参数 ***************
                #region 设置打印多模板模式 snCount,copyCount
                /// BarTender需要判断多模板打印模式
                /// 只有存在了数据库参数PrinterSN且大于0 多模板打印起作用
                /// value小于等于0无效
                /// 整体份数，当打印多模板数据 该值设置为1，打印多模板数据且多份 设置对应的值
                /// 只打印贴纸一份 矩阵二维码数量 PrintSetup.NumberSerializedLabels >1  PrintSetup.IdenticalCopiesOfLabel = 1
                /// 打印贴纸多份 每张贴纸上共N个矩阵二维码       PrintSetup.NumberSerializedLabels >1  PrintSetup.IdenticalCopiesOfLabel >0 
                btFormat.PrintSetup.NumberSerializedLabels = snCount;
                // Both counts go into a single print job. For example, snCount 4 with copyCount 2
                // asks for four serialized labels and two identical copies of each.
                btFormat.PrintSetup.IdenticalCopiesOfLabel = copyCount;

                #endregion

                btFormat.PrintOut(false, false);
            }
            catch
            {
                throw;
            }
            finally
            {
                try
                {
                    if (btFormat != null)
                    {
                        btFormat.Close(BarTender.BtSaveOptions.btDoNotSaveChanges);
                        NAR(btFormat);
                    }

                    if (btApp != null)
                    {
                        btApp.Quit(BarTender.BtSaveOptions.btPromptSave);
                        NAR(btApp);
                    }
                }
                catch
                {

                }
            }
        }


        /// <summary>
        /// Mono has no COM, and creating a COM object there aborts the whole process, so printing
        /// fails with an error instead.
        /// </summary>
        private static void RefuseWithoutCom()
        {
            // Only Mono defines the type Mono.Runtime. The check runs before any COM object
            // exists, leaving nothing for the finally blocks to release.
            if (Type.GetType("Mono.Runtime") != null)
                throw new PlatformNotSupportedException("COM (BarTender) is not available under Mono");
        }

        /// <summary>
        /// FinalReleaseComObject drops the wrapper's reference count to zero at once. Any
        /// exception, such as for an object that is not a COM wrapper, is ignored so cleanup
        /// continues.
        /// </summary>
        public static void NAR(object comObj)
        {
            try
            {
                System.Runtime.InteropServices.Marshal.FinalReleaseComObject(comObj);
            }
            catch
            {
            }
            finally
            {
                comObj = null;
            }
        }
    }
}
