/*
 * Declares the IDispatch interfaces that managed code uses to reach a project, its simulation and
 * its views in the host COM library. Every property get or set and every method call is dispatched
 * late-bound by the DispId on it. With TypeIdentifier and a Guid, each interface is matched by
 * that Guid to the same interface declared in other assemblies, not by assembly name. Members
 * typed as other interfaces return further objects of this library, such as controllers, views and
 * cutting data.
 */
namespace Eureka
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// The DefaultMember names _Name, whose DispId 0 is the dispatch default value, so reading the
    /// project's default value yields its name.
    /// </summary>
    [ComImport, TypeIdentifier, DefaultMember("_Name"), 
     InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("1061E73E-1E31-46FB-8454-7641E5273906")]
    public interface IEurekaProjectDisp
    {
        /// <summary>
        /// The getter and setter share DispId 4 with the property; dispatch tells them apart by
        /// property-get versus property-put, so the accessor ids must stay equal to the property's.
        /// </summary>
        [DispId(4)]
        bool CollisionDetection { 
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; 
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] set; 
        }
        [DispId(26)]
        int ErrorCount { 
            [MethodImpl(MethodImplOptions.InternalCall), DispId(26)] get; 
            [MethodImpl(MethodImplOptions.InternalCall), DispId(26)] set; 
        }
        [DispId(27)]
        int WarningCount { 
            [MethodImpl(MethodImplOptions.InternalCall), DispId(27)] get; 
            [MethodImpl(MethodImplOptions.InternalCall), DispId(27)] set; 
        }
        [DispId(28)]
        string ProjectDirectory { 
            // The BStr marshaling converts the string to and from a COM BSTR on each call, in both
            // directions.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(28)] [return: MarshalAs(UnmanagedType.BStr)] get; 
            [MethodImpl(MethodImplOptions.InternalCall), DispId(28)] [param: MarshalAs(UnmanagedType.BStr)] set; 
        }
        /// <summary>
        /// From here on the DispIds are written in hex, so 0x77 is 119 and 0x7c is 124.
        /// </summary>
        [DispId(0x77)]
        CuttingData CuttingData { 
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x77)] [return: MarshalAs(UnmanagedType.Interface)] get; 
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x77)] [param: MarshalAs(UnmanagedType.Interface)] set; 
        }
        [DispId(0x7c)]
        CutCondOptimizer CutCondOptimizer { 
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7c)] [return: MarshalAs(UnmanagedType.Interface)] get; 
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7c)] [param: MarshalAs(UnmanagedType.Interface)] set; 
        }
        [DispId(0)]
        string _Name { 
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; 
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [param: MarshalAs(UnmanagedType.BStr)] set; 
        }
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x37)]
        int SaveLogs([MarshalAs(UnmanagedType.BStr)] string szFullPathName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x3b)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Controller GetControllerByIndex(int ControllerIndex);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x3e)]
        int GetControllerCount();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x41)]
        void SetErrorConfig(int ErrorType, int action);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x44)]
        [return: MarshalAs(UnmanagedType.Interface)]
        view GetView([Optional, MarshalAs(UnmanagedType.Struct)] object view);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x73)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ExportReport([MarshalAs(UnmanagedType.BStr)] string ReportName, [MarshalAs(UnmanagedType.BStr)] string ReportFolder, [MarshalAs(UnmanagedType.BStr)] string ReportFileName, [Optional, MarshalAs(UnmanagedType.Struct)] object Options);
    }

    [ComImport, Guid("8F9CACFC-CAAD-4E64-AB14-B6FC81DD80D6"), 
     InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeIdentifier]
    public interface IEurekaSimulationDisp
    {
        [DispId(5)]
        int Speed { 
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; 
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] set; 
        }
        [DispId(8)]
        SimRecorder Recorder { 
            [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.Interface)] get; 
            [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [param: MarshalAs(UnmanagedType.Interface)] set; 
        }
        /// <summary>
        /// All three arguments are optional VARIANTs, and the @ prefix lets the keyword async be
        /// used as a parameter name.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        void Start([Optional, MarshalAs(UnmanagedType.Struct)] object mode, [Optional, MarshalAs(UnmanagedType.Struct)] object @async, [Optional, MarshalAs(UnmanagedType.Struct)] object options_flags);
    }


    [ComImport, Guid("275415E8-BAB7-4313-AFAA-7E67AE975B51"), 
     InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeIdentifier]
    public interface IEurekaViewDisp
    {
        /// <summary>
        /// The node goes as an interface pointer and Options as an optional VARIANT, while the
        /// remaining values are passed through as plain ints, bools and BSTRs.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x20)]
        bool NodeSnapShot([MarshalAs(UnmanagedType.Interface)] TreeNode Node, int ViewPlane, bool AddFrame, [MarshalAs(UnmanagedType.BStr)] string FilePath, int Width, int Height, [MarshalAs(UnmanagedType.BStr)] string FileType, [Optional, MarshalAs(UnmanagedType.Struct)] object Options);
    }
}
