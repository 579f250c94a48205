/*
 * Declares the Win32 and COM calls used to reparent the plug-in form and to read the Running
 * Object Table. Also provides flat entry points that expose the shared plug-in manager to a native
 * host through byte-string pointers and integer status codes.
 */
using System;
using System.Runtime.InteropServices;

internal class Module1
{
	[DllImport("user32.dll", EntryPoint = "SetParent", SetLastError = true)]
	public static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

	[DllImport("user32.dll", EntryPoint = "GetWindowLongA")]
	public static extern int GetWindowLongA(IntPtr hWnd, int nIndex);

	[DllImport("user32.dll", EntryPoint = "SetWindowLongA")]
	public static extern int SetWindowLongA(IntPtr hWnd, int nIndex, int dwNewLong);

	[DllImport("ole32.dll", EntryPoint = "CreateBindCtx")]
	public static extern int CreateBindCtx(int reserved, [In, Out] ref System.Runtime.InteropServices.ComTypes.IBindCtx ppbc);

	[DllImport("ole32.dll", EntryPoint = "GetRunningObjectTable")]
	public static extern int GetRunningObjectTable(int reserved, [In, Out] ref System.Runtime.InteropServices.ComTypes.IRunningObjectTable prot);

	/// <summary>
	/// Takes a null-terminated byte string; any exception, including one from the string
	/// conversion, gives 1, matching InitManager's failure code.
	/// </summary>
	internal static unsafe int EurekaPluginManager_Init(sbyte* eureka_moniker_name, int bLoadOldStyleDlls)
	{
		try
		{
			string moniker_name_str = new string(eureka_moniker_name);
			return Globals.thePluginManager.InitManager(moniker_name_str, bLoadOldStyleDlls);
		}
		catch (System.Exception)
		{
			// An exception has occurred
		}
		return 1;
	}

	/// <summary>
	/// Gives 0 when the manager throws, such as before InitManager has created the list.
	/// </summary>
	internal static int EurekaPluginManager_GetPluginCount()
	{
		try
		{
			return Globals.thePluginManager.GetPluginCount();
		}
		catch (System.Exception)
		{
			// An exception has occurred
		}
		return 0;
	}

	internal static unsafe int EurekaPluginManager_UnloadPlugin(sbyte* clsid)
	{
		try
		{
			string clsid_str = new string(clsid);
			return Globals.thePluginManager.UnloadPlugin(clsid_str);
		}
		catch (System.Exception)
		{
			// An exception has occurred
		}
		return 1;
	}

	/// <summary>
	/// Each string entry point allocates a new unmanaged ANSI copy with StringToHGlobalAnsi that
	/// the caller owns and must free with the matching global-memory release; an out-of-range index
	/// yields an empty string.
	/// </summary>
	internal static unsafe sbyte* EurekaPluginManager_GetPluginCLSID(int i)
	{
		return (sbyte*)(Marshal.StringToHGlobalAnsi(Globals.thePluginManager.GetPluginCLSID(i))).ToPointer();
	}

	internal static unsafe sbyte* EurekaPluginManager_GetPluginName(int i)
	{
		return (sbyte*)(Marshal.StringToHGlobalAnsi(Globals.thePluginManager.GetPluginName(i))).ToPointer();
	}

	internal static unsafe sbyte* EurekaPluginManager_GetPluginDescription(int i)
	{
		return (sbyte*)(Marshal.StringToHGlobalAnsi(Globals.thePluginManager.GetPluginDescription(i))).ToPointer();
	}
}
