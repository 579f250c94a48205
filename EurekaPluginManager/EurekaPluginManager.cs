/*
 * Loads .NET plug-in assemblies from a Plugins folder beside this assembly and keeps them in a
 * list that a native host reads by index through the wrappers in Module1. InitManager must run
 * first: it looks the running simulator up in the COM Running Object Table, creates the lists and
 * passes each DLL to LoadPlugin. LoadPlugin finds a type through GetPlugin, rejects a second
 * plug-in with the same GUID, calls Init with the host object and adds the plug-in to the list.
 * Plug-ins are named to the host by their GUID attribute in braced form, and UnloadPlugin disposes
 * and removes the one whose GUID string matches.
 */
using Eureka;
using EurekaPluginManager;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

/// <summary>
/// The single shared manager, created when Globals is first touched; every Module1 entry point goes
/// through it.
/// </summary>
public class Globals {
    public static EurekaPluginManager.EurekaPluginManager thePluginManager = new EurekaPluginManager.EurekaPluginManager();
}

namespace EurekaPluginManager
{
    public class EurekaPluginManager
    {
		private Eureka.Application _app;
		private string _plugin_path;
		private string _plugin_regkey;
		
		/// <summary>
		/// Holds only plug-ins whose Init succeeded; indexes used by the Get methods shift down
		/// when UnloadPlugin removes an earlier entry.
		/// </summary>
		private List<IEurekaPlugin> _plugins;
		/// <summary>
		/// One flag per DLL file found, in file order, true when that file yielded a loaded
		/// plug-in; it is not indexed like _plugins.
		/// </summary>
		private List<bool> _enabled_plugins;

		/// <summary>
		/// Walks the Running Object Table and returns the first registered object whose moniker
		/// display name equals moniker_name exactly, cast to the host application type. A missing
		/// table, no match, a failed GetObject or a failed cast all give null.
		/// </summary>
		private static Eureka.Application GetEurekaByMoniker( string moniker_name)
		{
			System.Runtime.InteropServices.ComTypes.IRunningObjectTable rot_table = null;
			System.Runtime.InteropServices.ComTypes.IEnumMoniker @enum = null;
			System.Runtime.InteropServices.ComTypes.IBindCtx bctx = null;
			System.Runtime.InteropServices.ComTypes.IMoniker[] mon_list = new System.Runtime.InteropServices.ComTypes.IMoniker[1];
			System.Runtime.InteropServices.ComTypes.IMoniker pmk = null;

			object _unk = null;

			IntPtr cElt;
			int r;
			string pszName = null;

			try
			{
				r = Module1.GetRunningObjectTable(0, ref rot_table);

				if (r != 0)
					return null;

				rot_table.EnumRunning(out @enum);
				if (@enum == null)
					return null;

				@enum.Reset();

				cElt = IntPtr.Zero;

				while (@enum.Next(1, mon_list, cElt) == 0)
				{
					// Each moniker is released once the next one is fetched; the finally releases
					// the last one.
					if (pmk != null)
						Marshal.ReleaseComObject(pmk);
					pmk = mon_list[0];

					bctx = null;
					// A fresh bind context is needed for GetDisplayName on each moniker and is
					// released right after.
					Module1.CreateBindCtx(0, ref bctx);

					if (bctx == null)
						continue;

					mon_list[0].GetDisplayName(bctx, null, out pszName);
					Marshal.ReleaseComObject(bctx);

					if (pszName == moniker_name)
					{
						r = rot_table.GetObject(mon_list[0], out _unk);

						if (r != 0)
							_unk=null;

						return (Eureka.Application)_unk;
					}
				}
			}
			catch (System.Exception)
			{
				// Проблемы
				return null;
			}
			finally
			{
				// The table, its enumerator and the last moniker are released on every path.
				if (pmk != null)
					Marshal.ReleaseComObject(pmk);
				if (@enum != null)
					Marshal.ReleaseComObject(@enum);
				if (rot_table != null)
					Marshal.ReleaseComObject(rot_table);
			}
			return null;
		}
		
        public EurekaPluginManager()
        {
            _app = null;
            _plugins = null;
            _plugin_path = _plugin_regkey = "";
        }

        /// <summary>
        /// Finds the simulator registered under monikerName, then loads every plug-in assembly of
        /// the Plugins folder beside this assembly. Old-style (native) plug-ins are the host's own
        /// to load. Returns 0, or 1 when the manager could not start.
        /// </summary>
        public int InitManager(string monikerName, int loadOldStyleDlls)
        {
            try
            {
                // Where no simulator is registered, the manager goes on without a host object.
                _app = GetEurekaByMoniker(monikerName);
                _plugins = new List<IEurekaPlugin>();
                _enabled_plugins = new List<bool>();
                _plugin_path = Path.Combine(Path.GetDirectoryName(typeof(EurekaPluginManager).Assembly.Location), "Plugins");

                if (Directory.Exists(_plugin_path))
                {
                    // A file that yields no plug-in is recorded as false and loading goes on; only
                    // an exception outside LoadPlugin, such as an unreadable folder, makes
                    // InitManager return 1.
                    foreach (string assemblyPath in Directory.GetFiles(_plugin_path, "*.dll"))
                        _enabled_plugins.Add(LoadPlugin(assemblyPath).Length != 0);
                }
                return 0;
            }
            catch (System.Exception)
            {
                return 1;
            }
        }

        /// <summary>
        /// Resolves the file path, then loads the assembly from its bytes rather than from the
        /// path, so the file is not held open by the load. The first type in module order that
        /// implements an interface named IEurekaPlugin is created with its parameterless
        /// constructor. Any failure is shown in a message box and gives null.
        /// </summary>
        public IEurekaPlugin GetPlugin(string assemblyPath, string assemblyName)
        {
			FileStream fileIn = null;
			string path;
			string interface_name = "IEurekaPlugin";
			Type plugin_type = null;

			try
			{
				if (assemblyPath.Length != 0)
					path = Path.Combine(assemblyPath, assemblyName);
				else
					path = assemblyName;

				// Accepts a plain absolute path or a file URI; a relative path makes Uri throw,
				// which ends in the message box and null.
				path = new Uri(path).LocalPath;

				fileIn = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
				byte[] file_block = new byte[fileIn.Length];
				fileIn.Read(file_block, 0, (int)fileIn.Length);
				fileIn.Close();
				fileIn = null;

				Assembly plugin_assembly = Assembly.Load(file_block);
				Module[] list =plugin_assembly.GetModules();

				for (int i = 0; i < list.Length && plugin_type == null; ++i)
				{
					Type []all_module_types = list[i].GetTypes();

					for(int j=0; j<all_module_types.Length && plugin_type == null; ++j)
					{
						Type []all_implemented_interfaces=all_module_types[j].GetInterfaces();
		
						for(int k=0; k<all_implemented_interfaces.Length; ++k)
						{
							// Only the interface's simple name is compared, so an IEurekaPlugin
							// from any namespace or assembly matches; the cast below then throws
							// unless it is this manager's interface.
							if (all_implemented_interfaces[k].Name.Equals(interface_name))
							{
								plugin_type = all_module_types[j];
								// Leaves the interface loop; the type and module loops stop once a
								// type is found, so the first matching type is kept.
								break;
							}
						}
					}
				}

				// [1.2]Если не нашли, возвращаем NULL
				if (plugin_type == null)
					return null;

				// [2]Возвращаем экземпляр класса
				return (IEurekaPlugin)System.Activator.CreateInstance(plugin_type);
			}
			catch(System.Reflection.ReflectionTypeLoadException rtle)
			{
				System.Windows.Forms.MessageBox.Show(rtle.Message);
				if(rtle.InnerException!=null) System.Windows.Forms.MessageBox.Show(rtle.InnerException.Message);
			}
			catch (System.Exception exc)
			{
				System.Windows.Forms.MessageBox.Show(exc.Message);
				if(exc.InnerException!=null) System.Windows.Forms.MessageBox.Show(exc.InnerException.Message);
			}


			return null;

		}

        public string GetPluginName(int i)
        {
            string out_str = "";

            if (i >= 0 && i < _plugins.Count)
                out_str = _plugins[i].Name;

            return out_str;
        }

        public int GetPluginCount()
        {
            return _plugins.Count;
        }

        public string GetPluginDescription(int i)
        {
            string out_str = "";

            if (i >= 0 && i < _plugins.Count)
                out_str = _plugins[i].Description;

            return out_str;
        }

        /// <summary>
        /// Requires the plug-in class to carry a GuidAttribute. Guid.ToString gives lower-case
        /// hyphenated hex, so the attribute on EurekaPluginForm would read
        /// {1321ddcc-ba4e-4b6c-a9e6-eed163097661}, and callers comparing CLSIDs must use this form.
        /// </summary>
        public string GetPluginCLSID(int i)
        {
            if (i >= 0 && i < _plugins.Count)
            {
                Guid g = new Guid( ( (System.Runtime.InteropServices.GuidAttribute)Attribute.GetCustomAttribute(_plugins[i].GetType(), typeof(System.Runtime.InteropServices.GuidAttribute))).Value );
                return "{" + g.ToString() + "}";
            }
            return "";
        }

        /// <summary>
        /// Returns the new plug-in's braced GUID string. It returns an empty string when the path
        /// is empty, no plug-in type is found, the GUID is already loaded, Init throws, or any
        /// other error is reported.
        /// </summary>
        public string LoadPlugin(string assemblyPath)
        {
            string ret_val = "";

            try
            {
                if (!string.IsNullOrEmpty(assemblyPath))
                {
                    // [1]пытаемся найти подходящий для CLR класс
                    IEurekaPlugin plugin = GetPlugin("", assemblyPath);

                    // если нашли, то загрузим объект

                    if (plugin != null)
                    {
                        Guid g = new Guid( ( (System.Runtime.InteropServices.GuidAttribute)Attribute.GetCustomAttribute(plugin.GetType(), typeof(System.Runtime.InteropServices.GuidAttribute))).Value );

                        string cls_id = "{" + g.ToString() + "}";

                        // GetPluginCLSID formats each loaded plug-in the same way as cls_id, so
                        // the string comparison detects a second assembly carrying the same GUID.
                        for (int i = 0; i < _plugins.Count; ++i)
                        {
                            if (GetPluginCLSID(i) == cls_id)
                            {
                                // [2.1]Plugin уже загружен
                                ret_val = "Can not load project plugin <" + assemblyPath;
                                ret_val +=": conflict with existing application plugin (name= "+GetPluginName(i)+")";
                                System.Windows.Forms.MessageBox.Show(ret_val);
                                return "";
                            }
                        }

                        // [2.2]Инициализация

                        try
                        {

                            // Init receives the host object found by InitManager, which is null
                            // when no simulator was registered; the plug-in is listed only after
                            // Init returns.
                            plugin.Init(_app);
                            _plugins.Add(plugin);

                            return cls_id;

                        }
                        catch (System.Exception exc_plugin)
                        {
                            string msg = "Plugin <" + assemblyPath + "> can not be loaded:" + exc_plugin.Message;
                            _app.ShowMessage(msg, "Error", 0, 16 /*MB_ICONSTOP*/, null);
                        }
                    }
                }
            }
            catch (System.Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(exc.Message);
            }

            return "";

        }

        /// <summary>
        /// Returns 0 when the plug-in was disposed and removed or when InitManager has not run, and
        /// 1 when no loaded plug-in has that CLSID or an error was shown. The match is an exact,
        /// case-sensitive string comparison.
        /// </summary>
        public int UnloadPlugin(string clsid)
        {
            try
            {
                if (_plugins == null)
                    return 0;

                for (int i = 0; i < GetPluginCount(); ++i)
                {
                    if (GetPluginCLSID(i) == clsid)
                    {
                        IEurekaPlugin plugin = _plugins[i];
                        if (plugin != null)
                            plugin.Dispose();
                        _plugins[i] = null;
                        _plugins.RemoveAt(i);
                        return 0;
                    }
                }
            }
            catch (System.Reflection.ReflectionTypeLoadException rtle)
            {
                System.Windows.Forms.MessageBox.Show(rtle.Message);
                if (rtle.InnerException != null) System.Windows.Forms.MessageBox.Show(rtle.InnerException.Message);
            }
            catch (System.Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(exc.Message);
                if (exc.InnerException != null) System.Windows.Forms.MessageBox.Show(exc.InnerException.Message);
            }

            return 1;
        }
    }
}
