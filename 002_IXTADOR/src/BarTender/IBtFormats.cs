/*
 * COM collection of documents that can be enumerated, and whose Open call returns a Format for the
 * named file.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace BarTender
{
    [Guid("66E43561-4379-11D2-B7D3-00104B639F6F")]
    [ComImport]
    [TypeLibType(4176)]
    public interface IBtFormats : IEnumerable
    {
        /// <summary>
        /// The optional parameters carry DefaultParameterValue, so callers may omit them and the
        /// marshaller still supplies values.
        /// </summary>
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [TypeLibFunc(1)]
        Format Open([In][MarshalAs(UnmanagedType.BStr)] string FileName, [In] [Optional] [DefaultParameterValue(false)] bool CloseOutFirstFormat, [In][Optional][DefaultParameterValue("")][MarshalAs(UnmanagedType.BStr)] string UsePrinter);

    }
}
