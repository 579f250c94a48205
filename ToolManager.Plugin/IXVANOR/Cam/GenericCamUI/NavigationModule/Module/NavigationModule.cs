/*
 * Prism module that loads at startup because OnDemand is false. Initialize registers
 * NavigationView with Unity as an object under its type name with a container-controlled lifetime.
 * It then resolves a NavigationView, adds it to the navigation region under that same name and
 * activates it.
 */
using Unity;
using Unity.Lifetime;
using Prism.Modularity;
using Prism.Regions;
using IXVANOR.Cam.GenericCamUI.NavigationModule.Views;
using IXVANOR.Cam.GenericCamUI.Constants;

namespace IXVANOR.Cam.GenericCamUI.NavigationModule.Module
{
    [Module(ModuleName = "NavigationModule", OnDemand = false)]
    public class NavigationModule : IModule
    {
        private readonly IUnityContainer _unityContainer;
        private readonly IRegionManager _regionManager;

        public NavigationModule(IUnityContainer unityContainer, IRegionManager regionManager)
        {
            _unityContainer = unityContainer;
            _regionManager = regionManager;
        }

        public void Initialize()
        {
            _unityContainer.RegisterType(typeof(object), typeof(NavigationView), typeof(NavigationView).Name, new ContainerControlledLifetimeManager());
            AddViewsRegion();
        }


        private void AddViewsRegion()
        {
            var view = _unityContainer.Resolve<NavigationView>();
            // The navigation region must already be known to the region manager when Initialize
            // runs, because the indexer only looks the region up and does not create it.
            var region = _regionManager.Regions[RegionNames.NavigationRegion];
            region.Add(view, nameof(NavigationView));
            region.Activate(view);
        }
    }
}
