/*
 * Declares a late-bound COM interface for a toolbar collection, reached through IDispatch by
 * DispId.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Eureka
{
    [global::System.Runtime.InteropServices.Guid("F332FFA7-7144-4708-BDB3-6336D680CC1A")]
    [global::System.Runtime.InteropServices.TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [global::System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [global::System.Runtime.InteropServices.ComImport]
    public interface IEurekaToolbars
    {
        [global::System.Runtime.InteropServices.DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Item([MarshalAs(UnmanagedType.Struct)] object Index);

        /// <summary>
        /// Name is marshaled as a BSTR, the COM string type. The result comes back as an untyped
        /// IDispatch reference, so callers must cast it to a matching interface to use it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Add([MarshalAs(UnmanagedType.BStr)] string Name);
    }
}
