/*
 * COM dual interface to the application object, called through the dispatch IDs on each member, so
 * those numbers must match the server's type library.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace BarTender
{
    [Guid("75248841-42D0-11D2-B7D3-00104B639F6F")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface IBtApplication
    {
        [DispId(3)]
        Formats Formats { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] [DispId(3)] get; }

        /// <summary>
        /// When the caller omits the argument, btPromptSave (value 0) is sent.
        /// </summary>
        [DispId(9)]
        [TypeLibFunc(1)]
        void Quit([In] BtSaveOptions SaveChanges = BtSaveOptions.btPromptSave);

    }
}
