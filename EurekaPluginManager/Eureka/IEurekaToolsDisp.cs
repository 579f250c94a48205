/*
 * Declares a late-bound COM interface for a tool collection that offers only indexed lookup
 * through IDispatch.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Eureka
{
    [global::System.Runtime.InteropServices.Guid("F332FFF8-7144-4708-BDB3-6336D680CC1A")]
    [global::System.Runtime.InteropServices.TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [global::System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [global::System.Runtime.InteropServices.ComImport]
    public interface IEurekaToolsDisp
    {
        /// <summary>
        /// Index travels as a VARIANT, and the tool comes back as an untyped IDispatch object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Item([MarshalAs(UnmanagedType.Struct)] object Index);
    }
}
