/*
 * Assembles the tool manager inside a ToolManagerForm. Run uses a data repository set beforehand
 * or else creates one over files, maps four named regions onto the form's panels, and registers
 * the shared instances in one Unity container. It then resolves and initializes the four modules,
 * so Unity can inject those instances into them. A repository passed to SetCamDataRepository after
 * Run changes only the field, not the instance already registered. Dispose releases the container
 * and the form.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;
using CamDataServer;
using Infrastructure;
using IXVANOR.Cam.GenericCamUI.Constants;
using IXVANOR.Cam.GenericCamUI.Context;
using IXVANOR.Cam.GenericCamUI.Contracts;
using IXVANOR.Cam.GenericCamUI.Enums;
using IXVANOR.Cam.GenericCamUI.Helpers;
using IXVANOR.CamData.Repository.Contracts;
using IXVANOR.CamPlugIn.ToolSearch.Contracts;
using IXVANOR.External.Logger;
using IXVANOR.Mapping.Tool.DataContracts.Models;
using Prism.Events;
using Prism.Regions;
using Unity;

namespace IXVANOR.Cam.GenericCamUI
{
    /// <summary>
    /// Builds the tool manager into its shell: the container with the event aggregator, the
    /// regions, the shared context, the tool data repository and the import service, then the
    /// four modules that put their views into the regions.
    /// </summary>
    public class Bootstrapper : IDisposable
    {
        /// <summary>
        /// The form whose panels become the regions; Dispose disposes it, so the bootstrapper owns
        /// the form it is given.
        /// </summary>
        private readonly ToolManagerForm _shell;
        /// <summary>
        /// Given to AppSettingsHelper, and its directory is the base for the data folder and the
        /// tool classes file.
        /// </summary>
        private readonly string _pluginPath;
        /// <summary>
        /// Used only in Run's log message.
        /// </summary>
        private readonly CultureInfo _culture;
        /// <summary>
        /// Run fills this container, so a second Run registers every instance again and initializes
        /// the modules a second time.
        /// </summary>
        private readonly IUnityContainer _container = new UnityContainer();
        /// <summary>
        /// Null until SetCamDataRepository or Run assigns it, so GetCamDataRepository returns null
        /// before either.
        /// </summary>
        private ICamDataRepository _camDataRepository;

        public Bootstrapper(ToolManagerForm shell, string pluginPath, CultureInfo culture)
        {
            _shell = shell;
            _pluginPath = pluginPath;
            _culture = culture;
        }

        /// <summary>
        /// Imports a batch of tools into the simulator; set by the plug-in after Run.
        /// </summary>
        public Func<List<Tool>, bool> ImportSelectedToolsAtOnceHandler { get; set; }

        public ICamDataRepository GetCamDataRepository()
        {
            return _camDataRepository;
        }

        public void SetCamDataRepository(ICamDataRepository camDataRepository)
        {
            _camDataRepository = camDataRepository;
        }

        public void Run()
        {
            using (new ActivityScope(Logger.Source, "Bootstrapper: Run in culture " + _culture.Name))
            {
                var settings = new AppSettingsHelper(_pluginPath);
                var pluginFolder = Path.GetDirectoryName(_pluginPath);
                // A repository set before Run takes precedence. Example of the folder otherwise
                // used: with the plug-in at C:\Plugins\ToolManager.dll and a setting of CamData,
                // the folder is C:\Plugins\CamData; an absolute setting replaces the plug-in
                // folder, as Path.Combine does.
                if (_camDataRepository == null)
                    _camDataRepository = new FileCamDataRepository(Path.Combine(pluginFolder, settings.GetValue(StringConstants.CamDataFolderSettingsKey)));

                // The regions are registered before any module is resolved, so each region name
                // already maps to one of the shell's panels.
                var regionManager = new RegionManager();
                regionManager.Regions.Add(new Region(RegionNames.SearchToolsRegion, _shell.SearchToolsPanel));
                regionManager.Regions.Add(new Region(RegionNames.ResultsRegion, _shell.ResultsPanel));
                regionManager.Regions.Add(new Region(RegionNames.ToolDetailsRegion, _shell.ToolDetailsPanel));
                regionManager.Regions.Add(new Region(RegionNames.NavigationRegion, _shell.NavigationPanel));

                // Lets resolved types ask for IUnityContainer and get this same container.
                _container.RegisterInstance<IUnityContainer>(_container);
                _container.RegisterInstance<IEventAggregator>(new EventAggregator());
                _container.RegisterInstance<IRegionManager>(regionManager);
                _container.RegisterInstance(settings);
                // The context is built once and shared as a single instance. Run throws here if
                // the tool classes file is missing or does not deserialize.
                _container.RegisterInstance(CreateContext(settings, Path.Combine(pluginFolder, StringConstants.ToolClassesAndParametersFileName)));
                _container.RegisterInstance(_camDataRepository);
                // The lambda reads ImportSelectedToolsAtOnceHandler each time it is invoked, so a
                // handler set after Run still reaches the service; passing the property's value
                // here would hand over whatever it held at this point.
                _container.RegisterInstance<IImportToolService>(new ImportToolService(() => ImportSelectedToolsAtOnceHandler));

                // Every registration above must come before these Resolve calls, or Unity has
                // nothing registered to inject.
                _container.Resolve<SearchToolsModule.Module.SearchToolsModule>().Initialize();
                _container.Resolve<ResultsModule.ResultsModule>().Initialize();
                _container.Resolve<ToolDetailsModule.Module.ToolDetailsModule>().Initialize();
                _container.Resolve<NavigationModule.Module.NavigationModule>().Initialize();
            }
        }

        /// <summary>
        /// The context's starting values: the search from the plug-in's settings, the tool
        /// classes from ToolClassesAndParameters.xml.
        /// </summary>
        private static GenericCamContext CreateContext(AppSettingsHelper settings, string toolClassesPath)
        {
            // The stream stays open until the object initializer, including Deserialize, has
            // finished.
            using (var reader = File.OpenRead(toolClassesPath))
            {
                // The XmlRootAttribute is needed because XmlSerializer otherwise expects a list's
                // root element to be named ArrayOfToolClass.
                return new GenericCamContext
                {
                    ToolManagerSearchMode = settings.GetEnumValue<ToolManagerSearchMode>(StringConstants.ToolManagerSearchModeSettingsKey),
                    SelectedToolClass = settings.GetValue(StringConstants.SelectedToolClassSettingsKey),
                    ActiveToolListId = settings.GetValue(StringConstants.ActiveToolListIdSettingsKey),
                    LoadedToolClasses = (List<ToolClass>)new XmlSerializer(typeof(List<ToolClass>), new XmlRootAttribute("ToolClassesAndParameters")).Deserialize(reader)
                };
            }
        }

        public void Dispose()
        {
            _container.Dispose();
            _shell.Dispose();
        }
    }
}
