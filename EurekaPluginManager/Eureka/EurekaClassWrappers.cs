/*
 * Declares COM-imported wrapper classes. Each one is marked creatable, is bound to a fixed class
 * GUID, and exposes no generated class interface, so callers reach the native objects only through
 * the interfaces each class lists. Every method is an extern stub with no managed body. The
 * runtime sends each call to the COM object under its DispId, passing strings as BSTRs, general
 * arguments as VARIANTs, and object results as interface or IDispatch pointers. The collection
 * classes share an Item lookup that takes a VARIANT. The program, operation and library classes
 * create, clone and insert CamOperation objects. PreserveSig keeps each declared signature exactly
 * as written, so every return value comes straight from the native side.
 */
namespace Eureka
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    

    /// <summary>
    /// Class wrapper for Eureka.BreakpointsClass
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("F85F350D-AB66-498C-BC86-E4562C4295E7")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class BreakpointsClass : IEurekaBreakpointsDisp, Breakpoints
    {
        
        // Methods
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public extern virtual object Item([MarshalAs(UnmanagedType.Struct)] object Index);
    }
    /// <summary>
    /// Class wrapper for Eureka.Cad2dClass
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("BD04C5E0-9F9E-4F36-A9CC-6451F3B4DB5F")]
    [ComImport()]
    public class Cad2dClass : IEurekaCad2dDisp, Cad2d
    {
        
        // Methods
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        public extern virtual int Edit([MarshalAs(UnmanagedType.BStr)] string WindowTitle, int flags);
    }
    /// <summary>
    /// Class wrapper for Eureka.CamOperationClass
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("F7A0B77A-C060-41A6-B3D1-6FA70FC2A4CE")]
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class CamOperationClass : IEurekaCamOperationDisp, CamOperation
    {
        
        // Methods
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(14)]
        public extern virtual int Edit();
        
        /// <summary>
        /// Because PreserveSig keeps the declared signature, a failure status reaches the caller
        /// only as this int and is not raised as an exception. Callers must inspect the value
        /// instead of relying on try/catch.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(15)]
        public extern virtual int GenerateOutput();
        
        /// <summary>
        /// The copy comes back as a COM interface pointer typed as CamOperation, the same type
        /// Clone is declared on, so it can be cloned again or given its own PresetAction.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(16)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual CamOperation Clone();
        
        /// <summary>
        /// The count is whatever int the native object reports; the wrapper adds no logic. The
        /// DispIds jump from 16 to 26 here, so late-bound callers must use these exact ids rather
        /// than assume a sequence.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(26)]
        public extern virtual int GetRefCount();
        
        /// <summary>
        /// actionName is sent as a BSTR and Options as an interface pointer to a Parameters object.
        /// A null Options arrives on the native side as a null pointer, and any handling of that
        /// case belongs to the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(27)]
        public extern virtual int PresetAction([MarshalAs(UnmanagedType.BStr)] string actionName, [MarshalAs(UnmanagedType.Interface)] Parameters Options);
    }
    /// <summary>
    /// Class wrapper for CamOperationsClass
    /// </summary>
    [Guid("BBA6776B-673E-4810-BF0D-C11ECEFE588B")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport()]
    public class CamOperationsClass : IEurekaCamOperationsDisp, CamOperations
    {
        
        // Methods
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public extern virtual object Item([MarshalAs(UnmanagedType.Struct)] object Item);
        
        /// <summary>
        /// Index is passed as a VARIANT, so the compiler places no limit on what kind of value is
        /// sent. Which kinds the native collection accepts, and what happens when none matches, is
        /// settled entirely on the COM side.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        public extern virtual void Remove([MarshalAs(UnmanagedType.Struct)] object Index);
        
        /// <summary>
        /// RemoveAll returns void under PreserveSig, so no status from the native call reaches the
        /// caller. Callers learn nothing from this call about whether the collection was actually
        /// emptied.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        public extern virtual void RemoveAll();
    }
    /// <summary>
    /// Class wrapper for CamOperationsLibraryClass
    /// </summary>
    [Guid("C282FEEC-23B2-453D-8381-65143DEC7920")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class CamOperationsLibraryClass : IEurekaCamOperationsLibraryDisp, CamOperationsLibrary
    {
        
        // Methods
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(2)]
        public extern virtual CamOperation AddOperation([MarshalAs(UnmanagedType.BStr)] string Name, [Optional(), MarshalAs(UnmanagedType.Struct)] object TypeName, [Optional(), MarshalAs(UnmanagedType.Struct)] object HtmlFile, [Optional(), MarshalAs(UnmanagedType.Struct)] object OutputTemplateFile, [Optional(), MarshalAs(UnmanagedType.Struct)] object IconFile, [Optional(), MarshalAs(UnmanagedType.Struct)] object ImageFile);
        
        /// <summary>
        /// AddOperation2 differs from AddOperation only by a required LocaleName BSTR in second
        /// position. That shifts every optional VARIANT one place to the right, so positional calls
        /// written for AddOperation cannot be reused unchanged; named arguments avoid the mismatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual CamOperation AddOperation2([MarshalAs(UnmanagedType.BStr)] string Name, [MarshalAs(UnmanagedType.BStr)] string LocaleName, [Optional(), MarshalAs(UnmanagedType.Struct)] object TypeName, [Optional(), MarshalAs(UnmanagedType.Struct)] object HtmlFile, [Optional(), MarshalAs(UnmanagedType.Struct)] object OutputTemplateFile, [Optional(), MarshalAs(UnmanagedType.Struct)] object IconFile, [Optional(), MarshalAs(UnmanagedType.Struct)] object ImageFile);
    }
    /// <summary>
    /// Class wrapper for Eureka.CamProgramClass
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("26092A1B-EDD2-40D3-BB72-569686E7B9F7")]
    [ComImport()]
    public class CamProgramClass : IEurekaCamProgramDisp, CamProgram
    {
        
        // Methods
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(6)]
        public extern virtual bool WriteOutputFile();
        
        /// <summary>
        /// Show returns the native int unchanged, while Hide at DispId 8 returns nothing. Only Show
        /// gives the caller a result to inspect.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(7)]
        public extern virtual int Show();
        
        /// <summary>
        /// With a void return and PreserveSig, any status the native Hide reports is dropped.
        /// Callers cannot tell from this call alone whether it took effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        public extern virtual void Hide();
        
        /// <summary>
        /// Unlike the library's AddOperation, this one takes only a Name BSTR and no optional file
        /// arguments. The result is marshaled as a CamOperation interface pointer, which is null if
        /// the native side returns none.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual CamOperation AddOperation([MarshalAs(UnmanagedType.BStr)] string Name);
        
        /// <summary>
        /// The result comes back as a BSTR, which interop copies into a .NET string and frees. The
        /// caller therefore holds an ordinary managed string with no native memory to release.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string WriteXml();
        
        /// <summary>
        /// FilePath is sent as a BSTR, and the bool is the native answer converted by interop.
        /// Under PreserveSig a false result carries no exception or reason, so callers must treat
        /// false as the only failure signal.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(11)]
        public extern virtual bool ReadFromFile([MarshalAs(UnmanagedType.BStr)] string FilePath);
        
        /// <summary>
        /// Pos is passed as a plain int with no managed check. Its base, its valid range, and what
        /// happens when it is out of range are all decided by the native program.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(14)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual CamOperation InsertOperationAt([MarshalAs(UnmanagedType.BStr)] string Name, int Pos);
    }
    /// <summary>
    /// Class wrapper for CamProgramsClass
    /// </summary>
    [Guid("26092A1D-EDD2-40D3-BB72-569686E7B9F7")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport()]
    public class CamProgramsClass : IEurekaCamProgramsDisp, CamPrograms
    {
        
        // Methods
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public extern virtual object Item([MarshalAs(UnmanagedType.Struct)] object Item);
        
        /// <summary>
        /// CamPrograms puts RemoveAll at DispId 3 and Remove at DispId 4, the reverse of
        /// CamOperations. Late-bound code must therefore look up ids per class rather than share
        /// them.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        public extern virtual void RemoveAll();
        
        /// <summary>
        /// The parameter here is named Item, the same as the Item method, and is sent as a VARIANT.
        /// Callers using named arguments must write Item:, not Index: as on CamOperations.Remove.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        public extern virtual void Remove([MarshalAs(UnmanagedType.Struct)] object Item);
    }
    /// <summary>
    /// Class wrapper for Eureka.Circle3dClass
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("BD3F6EC8-5E10-4166-85CC-B4134980ECEB")]
    [ComImport()]
    public class Circle3dClass : IEurekaCircle3dDisp, Circle3d
    {
        
        // Methods
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        public extern virtual bool CreateBy3Points([MarshalAs(UnmanagedType.IDispatch)] object p1, [MarshalAs(UnmanagedType.IDispatch)] object p2, [MarshalAs(UnmanagedType.IDispatch)] object p3);
    }
    /// <summary>
    /// Class wrapper for Eureka.CollisionsClass
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("19975823-CB70-4176-B690-B021C0C82169")]
    [ComImport()]
    public class CollisionsClass : IEurekaCollisionsDisp, Collisions
    {
        
        // Methods
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public extern virtual object Item([MarshalAs(UnmanagedType.Struct)] object Index);
    }
    /// <summary>
    /// Class wrapper for Eureka.ControllerAxesClass
    /// </summary>
    [Guid("9BFF3DD8-B55A-4CB7-9C89-A5337B3AA4FA")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport()]
    public class ControllerAxesClass : IEurekaControllerAxesDisp, ControllerAxes
    {
        
        // Methods
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public extern virtual object Item([MarshalAs(UnmanagedType.Struct)] object Index);
    }
    /// <summary>
    /// Class wrapper for ControllerAxisClass
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("2FC88C08-2A5A-424C-899C-8724F8D96081")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport()]
    public class ControllerAxisClass : IEurekaControllerAxisDisp, ControllerAxis
    {
        
        // Methods
        
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        public extern virtual double GetAxisOffset([MarshalAs(UnmanagedType.Struct)] object offsetType, int OffsetNumber);
        
        /// <summary>
        /// SetAxisOffset takes the same offsetType VARIANT and OffsetNumber int as GetAxisOffset at
        /// DispId 8, plus the double to store. Neither method checks its arguments in managed code,
        /// since both are extern.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        public extern virtual void SetAxisOffset([MarshalAs(UnmanagedType.Struct)] object offsetType, int OffsetNumber, double NewValue);
    }
}
