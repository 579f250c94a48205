/*
 * Declares late-bound views of Eureka COM objects. Each interface is IDispatch-only, so a call on
 * a member goes through IDispatch::Invoke with that member's DispId, and the number, not the name,
 * picks the method on the object. The MarshalAs attributes set the variant types the object
 * receives: BStr for strings, Struct for a VARIANT, and Interface or IDispatch for object
 * references.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Eureka
{
    /// <summary>
    /// Dispatch interfaces whose type library GUIDs the interop files do not give, so they carry no
    /// Guid and no ComImport. The members and DispIds are those their class wrappers declare.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IEurekaBreakpointsDisp
    {
        /// <summary>
        /// Index is passed as a VARIANT holding whatever value the caller boxes. The item comes
        /// back as an IDispatch pointer wrapped in an object, to be cast or called late-bound.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Item([MarshalAs(UnmanagedType.Struct)] object Index);
    }

    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IEurekaCad2dDisp
    {
        /// <summary>
        /// WindowTitle goes as a BSTR and flags as a plain 32-bit integer.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int Edit([MarshalAs(UnmanagedType.BStr)] string WindowTitle, int flags);
    }

    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IEurekaCamOperationDisp
    {
        [DispId(14)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int Edit();

        [DispId(15)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int GenerateOutput();

        /// <summary>
        /// The result is marshalled as an interface pointer and typed as CamOperation, so callers
        /// get that type and not a bare object.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CamOperation Clone();

        [DispId(26)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int GetRefCount();

        /// <summary>
        /// actionName goes as a BSTR and Options as an interface pointer to a Parameters object.
        /// </summary>
        [DispId(27)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int PresetAction([MarshalAs(UnmanagedType.BStr)] string actionName, [MarshalAs(UnmanagedType.Interface)] Parameters Options);
    }

    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IEurekaCamOperationsDisp
    {
        /// <summary>
        /// The parameter named Item carries the index as a VARIANT, the same way Index does in the
        /// other collections.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Item([MarshalAs(UnmanagedType.Struct)] object Item);

        /// <summary>
        /// Remove takes its index as a VARIANT, like Item.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Remove([MarshalAs(UnmanagedType.Struct)] object Index);

        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void RemoveAll();
    }

    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IEurekaHtmlFormDisp
    {
        [DispId(9)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SetParamValue([MarshalAs(UnmanagedType.BStr)] string ParamName, [MarshalAs(UnmanagedType.BStr)] string ParamValue);

        /// <summary>
        /// Names and values travel as BSTRs in both directions.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParamValue([MarshalAs(UnmanagedType.BStr)] string ParamName);

        [DispId(11)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int Show();

        /// <summary>
        /// style goes to the object as a plain int.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int ShowModeless(int style);

        [DispId(13)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool Close();
    }
}
