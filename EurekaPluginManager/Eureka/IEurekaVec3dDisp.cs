/*
 * Declares a late-bound COM interface for a 3D vector object with one member, reached through
 * IDispatch at DispId 4.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Eureka
{
    [global::System.Runtime.InteropServices.TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [global::System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("D0E2C64D-AE4B-48A6-A37B-E718C4CBE2F0")]
    public interface IEurekaVec3dDisp
    {
        /// <summary>
        /// Plane is an untyped IDispatch pointer, so the compiler cannot check that it is a plane
        /// object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ProjectOnPlane([MarshalAs(UnmanagedType.IDispatch)] object Plane);
    }
}
