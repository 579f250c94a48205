/*
 * Declares a late-bound COM interface for a tree node collection that offers only indexed lookup
 * through IDispatch.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Eureka
{
    [global::System.Runtime.InteropServices.Guid("C69E8DAD-B0C4-4D87-B8C5-C322E1DA6177")]
    [global::System.Runtime.InteropServices.TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [global::System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [global::System.Runtime.InteropServices.ComImport]
    public interface IEurekaTreeNodesDisp
    {
        /// <summary>
        /// Index is sent as a VARIANT, and the node comes back as an untyped IDispatch object for
        /// the caller to cast.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Item([MarshalAs(UnmanagedType.Struct)] object Index);
    }
}
