using System.Runtime.InteropServices;

namespace Eureka
{
    /// <summary>
    /// The coclass interfaces: each stands for its class wrapper and takes its members from the
    /// dispatch interface it extends. None carries a Guid, since the interop files give none for
    /// them. There is no COM on this machine, so nothing creates them; a host hands them in.
    /// </summary>
    public interface Breakpoints : IEurekaBreakpointsDisp { }
    public interface Cad2d : IEurekaCad2dDisp { }
    public interface CamOperation : IEurekaCamOperationDisp { }
    public interface CamOperations : IEurekaCamOperationsDisp { }
    public interface CamOperationsLibrary : IEurekaCamOperationsLibraryDisp { }
    public interface CamProgram : IEurekaCamProgramDisp { }
    public interface CamPrograms : IEurekaCamProgramsDisp { }
    public interface Circle3d : IEurekaCircle3dDisp { }
    public interface Collisions : IEurekaCollisionsDisp { }
    public interface ControllerAxes : IEurekaControllerAxesDisp { }
    public interface ControllerAxis : IEurekaControllerAxisDisp { }
    public interface Additive : IEurekaAdditiveDisp { }
    public interface EurekaTransformation : IEurekaTransformationDisp { }
    public interface EurekaVec3d : IEurekaVec3dDisp { }
    public interface HtmlForm : IEurekaHtmlFormDisp { }
    public interface TreeNode : IEurekaTreeNodeDisp { }
    public interface TreeNodes : IEurekaTreeNodesDisp { }
    public interface view : IEurekaViewDisp { }
    public interface Parameters { }
    public interface CuttingData { }
    public interface CutCondOptimizer { }
    public interface Controller { }
    public interface SimRecorder { }

    /// <summary>
    /// The simulator's application object, as the plug-in manager and the plug-in windows use it.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Application
    {
        /// <summary>
        /// The handle of the simulator's main window, zero while it has none.
        /// </summary>
        int MainWindowHandle { get; }

        /// <summary>
        /// Shows a message in the simulator; the ints are the MessageBox button and icon flags.
        /// </summary>
        int ShowMessage([MarshalAs(UnmanagedType.BStr)] string Message, [MarshalAs(UnmanagedType.BStr)] string Caption, int Buttons, int Icon, [Optional, MarshalAs(UnmanagedType.Struct)] object Options);
    }
}
