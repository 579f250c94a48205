/*
 * Declares a late-bound COM interface for a tree node, with a pose setter, a query for nodes by an
 * int type, and setters for axis home position, limits and offset. Every call goes through
 * IDispatch by DispId.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Eureka
{
    [global::System.Runtime.InteropServices.Guid("3B13FA5E-8156-47DC-B97B-09F83F247466")]
    [global::System.Runtime.InteropServices.TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [global::System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [global::System.Runtime.InteropServices.ComImport]
    public interface IEurekaTreeNodeDisp
    {
        /// <summary>
        /// NewPose is an untyped IDispatch pointer, so the compiler accepts any COM object here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(11)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetPoseNoUpdate([MarshalAs(UnmanagedType.IDispatch)] object NewPose);

        /// <summary>
        /// Type is a plain int whose values are defined by the server. The result is the typed
        /// TreeNodes interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(12)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TreeNodes GetNodesByType(int Type);

        /// <summary>
        /// Each axis setter sends one double to the server. Nothing on the managed side checks the
        /// home position, lower limit and upper limit against one another.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(13)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetAxisHomePosition(double HomePos);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(14)]
        void SetAxisLowerLimit(double Min);

        [global::System.Runtime.InteropServices.DispId(15)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetAxisUpperLimit(double Max);

        /// <summary>
        /// No member here uses DispId 16, so this setter takes 17.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(17)]
        void SetAxisOffset(double Offset);
    }
}
