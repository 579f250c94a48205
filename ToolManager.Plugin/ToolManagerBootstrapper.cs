/*
 * Plugin entry point that sets the thread culture, builds the inner bootstrapper once, and wires
 * its import handler to a modal progress dialog. Dispatch and QueryToolByCamClass each call
 * Initialize first, so every entry reapplies the culture while the setup after the guard runs only
 * on the first call. The data repository is either read from the inner bootstrapper after it runs
 * or handed to it before it runs. The configuration opened from the plugin's own config file is
 * passed to each import.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using EurekaAccess;
using Infrastructure;
using IXVANOR.Cam.DataService.Contracts;
using IXVANOR.Cam.GenericCamUI;
using IXVANOR.External.Logger;
using IXVANOR.Mapping.Tool.DataContracts.Models;

namespace ToolManager.Plugin
{
    public class ToolManagerBootstrapper : BootstrapperBase
    {
        #region Attribute Definitions
        ImportToolHelper _importToolHelper;
        private Configuration _config;
        private IXVANOR2EurekaAccess _eurekaAccess;
        #endregion Attribute Definitions
        private string cultureName = null;
        public void SetCultureName(string name)
        {
            this.cultureName = name;
        }

        #region Overrides of BootstrapperBase
        public override void Initialize()
        {
            _eurekaAccess = new IXVANOR2EurekaAccess(_config, cultureName);
            var culture = _eurekaAccess.GetCamInterfaceLanguage();
            Thread.CurrentThread.CurrentUICulture = culture;
            Thread.CurrentThread.CurrentCulture = culture;
            // Everything below runs once; later calls only reapply the culture set above.
            if (ToolManagerBootstrapper != null) return;
            var pluginPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\ToolManager.Plugin.dll";
            if (!File.Exists(pluginPath + ".config"))
                Logger.WriteLine(TraceEventType.Error,
                    "ToolListExport.Plugin.dll.config does not exist in directory " + pluginPath + ".config");
            ToolManagerBootstrapper = new Bootstrapper(ToolManagerForm, pluginPath, System.Threading.Thread.CurrentThread.CurrentUICulture);
            // A user close is cancelled and the form is only hidden, so the same form instance can
            // be shown again by Dispatch.
            ToolManagerForm.FormClosing += (sender, e) =>
            {
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    if (ToolManagerForm != null)
                        ToolManagerForm.Visible = false;
                }
            };

            _config = ConfigurationManager.OpenExeConfiguration(pluginPath);
            try
            {
                // An existing repository must be set before Run; otherwise Run comes first and the
                // repository is read from the bootstrapper afterwards.
                if (CamDataRepository == null)
                {
                    ToolManagerBootstrapper.Run();
                    CamDataRepository = ToolManagerBootstrapper.GetCamDataRepository();
                }
                else
                {
                    ToolManagerBootstrapper.SetCamDataRepository(CamDataRepository);
                    ToolManagerBootstrapper.Run();
                }

            }
            catch (Exception e)
            {
                Logger.WriteLine(TraceEventType.Error, "Failed to Run ToolManagerBootstrapper \n " + e.Message);
            }
            try
            {
                _importToolHelper = new ImportToolHelper(ToolManagerBootstrapper.GetCamDataRepository());
                // The handler shows the dialog modally and then disposes it; it returns true even
                // when the dialog throws, because that error is only logged.
                ToolManagerBootstrapper.ImportSelectedToolsAtOnceHandler = tools =>
                {
                    try
                    {
                        var exportTool = new ExportTool(tools, _importToolHelper, _config);
                        exportTool.ShowDialog();
                        exportTool.Dispose();
                    }
                    catch (Exception e)
                    {
                        Logger.WriteLine(TraceEventType.Error, "Failed to Run ExportTool \n " + e.Message);
                    }
                    return true;
                };
            }
            catch (Exception e)
            {
                Logger.WriteLine(TraceEventType.Error, "Failed to Run ToolManagerBootstrapper.ImportHandler \n " + e.Message);
            }
        }

        public override void Dispatch()
        {
            Initialize();
            try
            {
                // Since a user close only hides the form, it is shown again only when it is not
                // already visible.
                if (!ToolManagerForm.Visible)
                {
                    ToolManagerForm.ShowDialog();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Unexpected Error: " + e.Message);
            }
        }

        public override void UnLoad()
        {
            // Disposes the inner bootstrapper that the first Initialize call created.
            ToolManagerBootstrapper.Dispose();
        }

        /// <summary>
        /// QueryToolByCamClass : query access through CamClass
        /// </summary>
        /// <param name="requestFilter"> conditions</param>
        /// <returns>Tool list</returns>
        public List<string> QueryToolByCamClass(RequestFilter requestFilter)
        {
            Initialize();

            var toolIds = new List<string>();

            try
            {
                // Result blocks until the query finishes, and a failure arrives wrapped in an
                // AggregateException; the catch then returns the ids collected so far, an empty
                // list if the query itself failed.
                var tools = Task.Run(()=>  CamDataRepository.GetTools(requestFilter)).Result;
                foreach (var tool in tools)
                {
                    toolIds.Add(tool.Id);
                }
            }
            catch (Exception e)
            {
                Logger.WriteLine(TraceEventType.Error, "Failed to Run QueryToolByCamClass \n " + e.Message);
            }
            return toolIds;
        }
        #endregion Overrides of BootstrapperBase
    }
}
