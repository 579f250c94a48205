/*
 * Imports the COM vector class by GUID, so new instances are created by the registered COM server.
 * ProjectOnPlane forwards to that object and passes the plane argument as an IDispatch pointer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Eureka
{
    /// <summary>
    /// Three dimensional vector
    /// </summary>
    [ComImport]
    [Guid("D0E2C64E-AE4B-48A6-A37B-E718C4CBE2F0")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class EurekaVec3dClass : IEurekaVec3dDisp, EurekaVec3d
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void ProjectOnPlane([MarshalAs(UnmanagedType.IDispatch)] object Plane);
    }
}
