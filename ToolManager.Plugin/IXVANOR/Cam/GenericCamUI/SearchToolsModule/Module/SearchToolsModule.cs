/*
 * Registers the search-tools view with the Unity container and, when Prism initializes the module,
 * resolves it and shows it in the search-tools region. Initialize registers first and only then
 * places the view, so the registration always comes before the view is resolved.
 */
using System.Reflection;
using IXVANOR.Cam.GenericCamUI.Constants;
using IXVANOR.Cam.GenericCamUI.SearchToolsModule.Views;
using Prism.Modularity;
using Prism.Regions;
using Unity;
using Unity.Lifetime;

namespace IXVANOR.Cam.GenericCamUI.SearchToolsModule.Module
{
    [Module(ModuleName = "SearchToolsModule")]
    public class SearchToolsModule : IModule
    {
        #region members

        private readonly IUnityContainer _unityContainer;
        private readonly IRegionManager _regionManager;

        #endregion

        public SearchToolsModule(IUnityContainer unityContainer, IRegionManager regionManager)
        {
            _unityContainer = unityContainer;
            _regionManager = regionManager;
        }

        public void Initialize()
        {
            _unityContainer.RegisterType<object, SearchToolsView>(typeof(SearchToolsView).Name,
                new ContainerControlledLifetimeManager());

            AddViewsToRegion();
        }

        private void AddViewsToRegion()
        {
            var view = _unityContainer.Resolve<SearchToolsView>();
            var region = _regionManager.Regions[RegionNames.SearchToolsRegion];
            // The region must already exist in the region manager; the view is added under the key
            // SearchToolsView and activated so it becomes the view the region displays.
            region.Add(view, "SearchToolsView");
            region.Activate(view);
        }
    }
}
