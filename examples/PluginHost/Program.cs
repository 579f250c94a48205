using System;
using System.Runtime.InteropServices;

namespace PluginHost
{
    /// <summary>
    /// Does with the plug-in manager what the simulator does: starts it, lists its plug-ins,
    /// unloads one and then an unknown id, printing each result.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static unsafe void Main()
        {
            IntPtr moniker = Marshal.StringToHGlobalAnsi("!Eureka.Application");
            Console.WriteLine("Init " + Module1.EurekaPluginManager_Init((sbyte*)moniker, 0));
            Marshal.FreeHGlobal(moniker);

            int count = Module1.EurekaPluginManager_GetPluginCount();
            Console.WriteLine("Count " + count);
            string firstId = null;
            for (int i = 0; i < count; ++i)
            {
                Console.WriteLine("Name " + Take(Module1.EurekaPluginManager_GetPluginName(i)));
                Console.WriteLine("Description " + Take(Module1.EurekaPluginManager_GetPluginDescription(i)));
                string id = Take(Module1.EurekaPluginManager_GetPluginCLSID(i));
                Console.WriteLine("CLSID " + id);
                firstId = firstId ?? id;
            }

            if (firstId != null)
                Console.WriteLine("Unload " + Unload(firstId));
            Console.WriteLine("Count " + Module1.EurekaPluginManager_GetPluginCount());
            Console.WriteLine("Unload unknown " + Unload("{00000000-0000-0000-0000-000000000000}"));
        }

        private static unsafe int Unload(string clsid)
        {
            IntPtr text = Marshal.StringToHGlobalAnsi(clsid);
            try
            {
                return Module1.EurekaPluginManager_UnloadPlugin((sbyte*)text);
            }
            finally
            {
                Marshal.FreeHGlobal(text);
            }
        }

        /// <summary>
        /// Reads a string the manager returned and frees it, as its caller must.
        /// </summary>
        private static unsafe string Take(sbyte* text)
        {
            string value = new string(text);
            Marshal.FreeHGlobal((IntPtr)text);
            return value;
        }
    }
}
