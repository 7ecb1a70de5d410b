/*
 * COM interface for one open document: its text values are set, then it is printed and closed,
 * each call going through its fixed dispatch ID.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace BarTender
{
    [Guid("A27F12A1-4305-11D2-BE48-004005A04EDF")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface IBtFormat
    {
        [DispId(5)]
        [TypeLibFunc(1)]
        void Close(BtSaveOptions SaveChanges = BtSaveOptions.btPromptSave);

        [DispId(17)]
        [TypeLibFunc(1)]
        int PrintOut([In] bool ShowStatusWindow = false, [In] bool ShowPrintDialog = false);

        [TypeLibFunc(1)]
        [DispId(18)]
        void SetNamedSubStringValue([In][MarshalAs(UnmanagedType.BStr)] string SubStringName, [In][MarshalAs(UnmanagedType.BStr)] string Value);

        [DispId(38)]
        PrintSetup PrintSetup { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(38)] get; }
    }
}
