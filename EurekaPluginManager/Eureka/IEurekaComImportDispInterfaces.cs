/*
 * Declares managed views of a COM component's dispatch interfaces so .NET code can call it
 * late-bound through IDispatch. Each interface carries a fixed interface GUID, and each method
 * carries a DispId. At run time the runtime wrapper sends a call by that DispId through
 * IDispatch::Invoke, marshalling strings as BSTR and object parameters as VARIANT. The methods
 * have no managed bodies. Results such as operations or collection items come back as COM objects
 * held by runtime wrappers.
 */
namespace Eureka
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The GUID must match the component's interface ID, because casting a COM object to this
    /// interface queries the object for that ID and fails if it is not exposed.
    /// </summary>
    [Guid("C282FEED-23B2-453D-8381-65143DEC7920"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface IEurekaCamOperationsLibraryDisp
    {
        /// <summary>
        /// Only Name is required. For each Optional object argument the caller leaves out, the C#
        /// compiler passes Type.Missing, which reaches the component as a VARIANT marked as not
        /// supplied.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CamOperation AddOperation([MarshalAs(UnmanagedType.BStr)] string Name, [MarshalAs(UnmanagedType.Struct), Optional] object TypeName, [MarshalAs(UnmanagedType.Struct), Optional] object HtmlFile, [MarshalAs(UnmanagedType.Struct), Optional] object OutputTemplateFile, [MarshalAs(UnmanagedType.Struct), Optional] object IconFile, [MarshalAs(UnmanagedType.Struct), Optional] object ImageFile);
        /// <summary>
        /// Takes the same arguments as AddOperation, with a required LocaleName BSTR added second,
        /// so positional callers must shift every optional argument one place to the right.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CamOperation AddOperation2([MarshalAs(UnmanagedType.BStr)] string Name, [MarshalAs(UnmanagedType.BStr)] string LocaleName, [MarshalAs(UnmanagedType.Struct), Optional] object TypeName, [MarshalAs(UnmanagedType.Struct), Optional] object HtmlFile, [MarshalAs(UnmanagedType.Struct), Optional] object OutputTemplateFile, [MarshalAs(UnmanagedType.Struct), Optional] object IconFile, [MarshalAs(UnmanagedType.Struct), Optional] object ImageFile);
    }

    [Guid("26092A1A-EDD2-40D3-BB72-569686E7B9F7"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface IEurekaCamProgramDisp
    {
        /// <summary>
        /// Calls are dispatched on DispId, not on the method name. Renaming a method here is
        /// harmless, but changing a DispId or the parameter order routes the call to another member
        /// or makes it fail.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(6)]
        bool WriteOutputFile();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(7)]
        int Show();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        void Hide();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(9)]
        CamOperation AddOperation([MarshalAs(UnmanagedType.BStr)] string Name);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(10)]
        string WriteXml();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(11)]
        bool ReadFromFile([MarshalAs(UnmanagedType.BStr)] string FilePath);
        /// <summary>
        /// Pos goes to the component unchecked as a 32-bit int, so its base and valid range are
        /// whatever the component enforces.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(14)]
        CamOperation InsertOperationAt([MarshalAs(UnmanagedType.BStr)] string Name, int Pos);
    }

    [Guid("26092A1C-EDD2-40D3-BB72-569686E7B9F7"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface IEurekaCamProgramsDisp
    {
        /// <summary>
        /// Both the key and the result are loosely typed. The key goes as a VARIANT of whatever
        /// managed type is passed. The result is an IDispatch object that callers must cast to a
        /// concrete interface, and that cast queries the object for the interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(2)]
        object Item([MarshalAs(UnmanagedType.Struct)] object Item);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        void RemoveAll();
        /// <summary>
        /// Takes the same VARIANT-typed key as Item, so a key that works for Item can be passed
        /// here unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Remove([MarshalAs(UnmanagedType.Struct)] object Item);
    }

    [Guid("BD3F6EC9-5E10-4166-85CC-B4134980ECEB"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface IEurekaCircle3dDisp
    {
        /// <summary>
        /// Each point is marshalled as IDispatch, so every argument must be an object the
        /// marshaller can expose through IDispatch. The bool result comes straight back from the
        /// dispatch call.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        bool CreateBy3Points([MarshalAs(UnmanagedType.IDispatch)] object p1, [MarshalAs(UnmanagedType.IDispatch)] object p2, [MarshalAs(UnmanagedType.IDispatch)] object p3);
    }

    [Guid("19975824-CB70-4176-B690-B021C0C82169"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface IEurekaCollisionsDisp
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(2)]
        object Item([MarshalAs(UnmanagedType.Struct)] object Index);
    }

    [Guid("7E75154F-45EC-42C2-A2FC-FD5D15439260"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface IEurekaControllerAxesDisp
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(2)]
        object Item([MarshalAs(UnmanagedType.Struct)] object Index);
    }

    [Guid("7F4CE219-F5BC-4A1C-A3C7-EB585679061A"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface IEurekaControllerAxisDisp
    {
        /// <summary>
        /// The axis value is addressed by the pair offsetType (a VARIANT) and OffsetNumber.
        /// SetAxisOffset takes the same pair, so a value read here can be written back with the
        /// same two keys.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        double GetAxisOffset([MarshalAs(UnmanagedType.Struct)] object offsetType, int OffsetNumber);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        void SetAxisOffset([MarshalAs(UnmanagedType.Struct)] object offsetType, int OffsetNumber, double NewValue);
    }
}
