/*
 * Declares a late-bound COM interface over a server-side list of tool path elements, for fetching,
 * adding, appending and removing elements. Each call goes through IDispatch and is routed by its
 * DispId number, not by method name or slot order. Each number must therefore match the server's
 * type library.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Eureka
{
    /// <summary>
    /// The Guid identifies the interface to COM, and ComImport means instances come only from the
    /// COM server.
    /// </summary>
    [global::System.Runtime.InteropServices.Guid("F6BA02D9-F147-4511-842E-E95CD4EAEE0D")]
    [global::System.Runtime.InteropServices.TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [global::System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [global::System.Runtime.InteropServices.ComImport]
    public interface IEurekaToolPathElementsDisp
    {
        /// <summary>
        /// Index is marshaled as a VARIANT, so the caller picks its type. The element comes back as
        /// an untyped IDispatch reference, and the caller has to cast it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Item([MarshalAs(UnmanagedType.Struct)] object Index);

        [global::System.Runtime.InteropServices.DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RemoveAll();

        [global::System.Runtime.InteropServices.DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Add([MarshalAs(UnmanagedType.IDispatch)] object newElement);

        [global::System.Runtime.InteropServices.DispId(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RemoveLast();

        [global::System.Runtime.InteropServices.DispId(6)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RemoveFirst();

        [global::System.Runtime.InteropServices.DispId(7)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RemoveAt(int Index);

        /// <summary>
        /// Elements is passed as a raw IDispatch pointer, so the compiler accepts any COM object
        /// here and cannot check it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(8)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AppendElements([MarshalAs(UnmanagedType.IDispatch)] object Elements);
    }
}
