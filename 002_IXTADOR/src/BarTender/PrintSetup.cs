/*
 * Declares the print settings of a label template as a dispatch-only COM interface: the number of
 * identical copies per label and the number of serialized labels.
 */
using System.Runtime.InteropServices;

namespace BarTender
{
    /// <summary>
    /// 模板的打印设置（份数、序列号标签数）。接口标识不在本仓库的类型库中，此处为自定义值。
    /// </summary>
    [Guid("72080263-5F5F-4CDD-8328-D332DDDD41B8")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface PrintSetup
    {
        int IdenticalCopiesOfLabel { get; set; }

        int NumberSerializedLabels { get; set; }
    }
}
