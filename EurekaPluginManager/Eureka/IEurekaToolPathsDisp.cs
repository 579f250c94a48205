/*
 * Declares a late-bound COM interface over a server-side collection of tool paths, with lookup,
 * add, remove and clear members. All of them are invoked through IDispatch by DispId.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Eureka
{
    [global::System.Runtime.InteropServices.Guid("0B6A0DD6-98B3-47C4-91B5-2BDD1BD8FE5D")]
    [global::System.Runtime.InteropServices.TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [global::System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [global::System.Runtime.InteropServices.ComImport]
    public interface IEurekaToolPathsDisp
    {
        /// <summary>
        /// The parameter has the same name as the method. It travels as a VARIANT, so the caller
        /// chooses its type.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Item([MarshalAs(UnmanagedType.Struct)] object Item);

        /// <summary>
        /// Unlike the void removers in the other lists, Remove returns a value: an untyped
        /// IDispatch reference built by the server.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Remove([MarshalAs(UnmanagedType.Struct)] object Item);

        /// <summary>
        /// Path is an untyped IDispatch pointer, so the compiler cannot check what kind of object
        /// it is.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Add([MarshalAs(UnmanagedType.IDispatch)] object Path);

        [global::System.Runtime.InteropServices.DispId(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RemoveAll();
    }
}
