/*
 * Declares a late-bound COM interface over a server-side array of 3D vectors, with indexed lookup,
 * add and remove members, all reached through IDispatch by DispId. DispIds 2 to 7 carry the same
 * member names as the tool path element list, but there is no AppendElements member.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Eureka
{
    [global::System.Runtime.InteropServices.TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [global::System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("C82A1595-93BF-4419-B5DF-C673D1052F2B")]
    public interface IEurekaVec3dArrayDisp
    {
        /// <summary>
        /// Item takes a VARIANT index whose type the caller chooses, while RemoveAt below always
        /// sends a plain int.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Item([MarshalAs(UnmanagedType.Struct)] object Index);

        [global::System.Runtime.InteropServices.DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RemoveAll();

        /// <summary>
        /// newElement is an untyped IDispatch pointer, so the compiler cannot check that it is a
        /// vector.
        /// </summary>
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
    }
}
