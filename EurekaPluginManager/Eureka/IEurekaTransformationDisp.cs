/*
 * Declares a late-bound COM interface for a transformation, with members that take another
 * transformation, invert, read and write matrix elements by row and column, and apply the
 * transformation to vector objects. It can also be built from three points, three angles, four
 * quaternion values, direction components or a pick mode. Calls are routed by DispId, and the
 * numbers are not contiguous: 24 is unused. A new member must take its number from the server's
 * type library rather than by counting.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Eureka
{
    [global::System.Runtime.InteropServices.Guid("3B13FA5F-8156-47DC-B97B-09F83F247466")]
    [global::System.Runtime.InteropServices.TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [global::System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [global::System.Runtime.InteropServices.ComImport]
    public interface IEurekaTransformationDisp
    {
        /// <summary>
        /// T2 is a raw IDispatch pointer, so the compiler cannot check that it really is a
        /// transformation.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(10)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Concat([MarshalAs(UnmanagedType.IDispatch)] object T2);

        [global::System.Runtime.InteropServices.DispId(11)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Inverse();

        /// <summary>
        /// The input is an untyped IDispatch pointer, but the result is the typed EurekaVec3d,
        /// marshaled as a COM interface pointer. MulDir below uses the same pattern.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [global::System.Runtime.InteropServices.DispId(12)]
        EurekaVec3d MulVec([MarshalAs(UnmanagedType.IDispatch)] object v);

        /// <summary>
        /// row and col are plain ints with no check on the managed side, so out-of-range values
        /// reach the server unchanged.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(13)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetMatrixElem(int row, int col, double val);

        [global::System.Runtime.InteropServices.DispId(14)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        double GetMatrixElem(int row, int col);

        /// <summary>
        /// The three points are passed as untyped IDispatch pointers. The bool result is whatever
        /// the server returns.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(15)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool CreateBy3Points([MarshalAs(UnmanagedType.IDispatch)] object p1, [MarshalAs(UnmanagedType.IDispatch)] object p2, [MarshalAs(UnmanagedType.IDispatch)] object p3);

        /// <summary>
        /// In each three-angle builder, the parameter order follows the axis letters in the method
        /// name, for example CreateFromZYXAngles(rz, ry, rx). All the parameters are doubles, so
        /// swapping them still compiles but sends the values to the wrong axes.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(16)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool CreateFromXYZAngles(double rx, double ry, double rz);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(17)]
        bool CreateFromZYZAngles(double rz1, double ry, double rz2);

        [global::System.Runtime.InteropServices.DispId(18)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool CreateFromZYXAngles(double rz, double ry, double rx);

        /// <summary>
        /// The four quaternion components are passed as separate doubles in the order q1 to q4.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(19)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool CreateFromQuaternion(double q1, double q2, double q3, double q4);

        /// <summary>
        /// mode is a plain int whose meaning is defined only by the server.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(20)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool PickFrame(int mode);

        [global::System.Runtime.InteropServices.DispId(21)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        EurekaVec3d MulDir([MarshalAs(UnmanagedType.IDispatch)] object dir);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(22)]
        bool CreateFromZDir(double i, double j, double k);

        /// <summary>
        /// This overload takes the Z direction i, j, k and then a second direction xi, xj, xk, all
        /// as six loose doubles rather than vector objects.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(23)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool CreateFromZDirAndXRef(double i, double j, double k, double xi, double xj, double xk);

        [global::System.Runtime.InteropServices.DispId(25)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool CreateFromZXZAngles(double rz1, double rx, double rz2);
    }
}
