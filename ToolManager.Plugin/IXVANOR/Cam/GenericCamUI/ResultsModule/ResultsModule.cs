/*
 * Prism module that, when initialized, registers ResultsView in the Unity container with a
 * container-controlled lifetime, resolves the view, adds it to the results region under its type
 * name and activates it there.
 */
using Unity;
using Unity.Lifetime;
using Prism.Modularity;
using Prism.Regions;
using IXVANOR.Cam.GenericCamUI.Constants;
using IXVANOR.Cam.GenericCamUI.ResultsModule.Views;

namespace IXVANOR.Cam.GenericCamUI.ResultsModule
{
    [Module(ModuleName = "ResultsModule", OnDemand = false)]
    public class ResultsModule : IModule
    {
        private readonly IUnityContainer _unityContainer;
        private readonly IRegionManager _regionManager;
        public ResultsModule(IUnityContainer unityContainer, IRegionManager regionManager)
        {
            _unityContainer = unityContainer;
            _regionManager = regionManager;
        }

        public void Initialize()
        {
            // Registered as object under the view's type name, with one instance kept for the
            // container's lifetime.
            _unityContainer.RegisterType<object, ResultsView>(typeof(ResultsView).Name, new ContainerControlledLifetimeManager());

            AddViewsToRegion();
        }

        public void AddViewsToRegion()
        {
            var view = _unityContainer.Resolve<ResultsView>();

            var region = _regionManager.Regions[RegionNames.ResultsRegion];
            region.Add(view, nameof(ResultsView));
            // Activation makes this view the active one in the region right after it is added.
            region.Activate(view);
        }
    }
}
