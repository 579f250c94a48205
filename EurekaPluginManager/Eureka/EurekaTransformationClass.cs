/*
 * Wraps a COM coordinate-transformation object for .NET. Because the class is imported by its
 * GUID, constructing it makes the runtime create the registered COM object, and each extern method
 * is forwarded to that object's implementation. The managed class holds no fields, so any state
 * lives in the COM object: earlier setter and Create calls shape what later getter and multiply
 * calls return. Object arguments cross as IDispatch pointers, so callers must pass COM objects.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Eureka
{
    /// <summary>
    /// Coordinate frame transformation
    /// </summary>
    [ComImport]
    [Guid("3DAFA060-833F-4065-A62B-EA7B1878DFB2")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class EurekaTransformationClass : IEurekaTransformationDisp, EurekaTransformation
    {
        /// <summary>
        /// Each DispId identifies its member for late-bound IDispatch calls and has to match the
        /// COM type library, because changing a number would send dispatch callers to a different
        /// member.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern void Concat([MarshalAs(UnmanagedType.IDispatch)] object T2);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern void Inverse();

        /// <summary>
        /// The returned interface pointer is wrapped by the runtime as an EurekaVec3d, and its
        /// lifetime follows COM reference counting through that wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern EurekaVec3d MulVec([MarshalAs(UnmanagedType.IDispatch)] object v);

        /// <summary>
        /// row, col and val go to the COM object without any checks. The valid index range and base
        /// are decided by the COM implementation alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern void SetMatrixElem(int row, int col, double val);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern double GetMatrixElem(int row, int col);

        /// <summary>
        /// The three points are marshaled as IDispatch pointers. The bool comes straight from the
        /// COM method, and this class does not interpret it.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern bool CreateBy3Points([MarshalAs(UnmanagedType.IDispatch)] object p1, [MarshalAs(UnmanagedType.IDispatch)] object p2, [MarshalAs(UnmanagedType.IDispatch)] object p3);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(16)]
        public virtual extern bool CreateFromXYZAngles(double rx, double ry, double rz);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(17)]
        public virtual extern bool CreateFromZYZAngles(double rz1, double ry, double rz2);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(18)]
        public virtual extern bool CreateFromZYXAngles(double rz, double ry, double rx);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(19)]
        public virtual extern bool CreateFromQuaternion(double q1, double q2, double q3, double q4);

        /// <summary>
        /// mode passes through as a plain int, so what each value means is set by the COM
        /// implementation.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(20)]
        public virtual extern bool PickFrame(int mode);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(21)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern EurekaVec3d MulDir([MarshalAs(UnmanagedType.IDispatch)] object dir);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(22)]
        public virtual extern bool CreateFromZDir(double i, double j, double k);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(23)]
        public virtual extern bool CreateFromZDirAndXRef(double i, double j, double k, double xi, double xj, double xk);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(25)]
        public virtual extern bool CreateFromZXZAngles(double rz1, double rx, double rz2);
    }
}
