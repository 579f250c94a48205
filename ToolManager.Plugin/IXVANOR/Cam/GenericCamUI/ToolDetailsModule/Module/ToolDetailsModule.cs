/*
 * Prism module that registers ToolDetailsView in the Unity container under its type name with a
 * container-controlled lifetime, then places a resolved view in the tool-details region. The
 * region must already exist in the region manager when Initialize runs, because AddViewsToRegion
 * looks it up by name.
 */
namespace IXVANOR.Cam.GenericCamUI.ToolDetailsModule.Module
{
    using Unity;
    using Unity.Lifetime;

    using Prism.Modularity;
    using Prism.Regions;

    using IXVANOR.Cam.GenericCamUI.Constants;
    using IXVANOR.Cam.GenericCamUI.ToolDetailsModule.Views;

    [Module(ModuleName = "ToolDetailsModule")]
    public class ToolDetailsModule : IModule
    {
        private readonly IUnityContainer _unityContainer;
        private readonly IRegionManager _regionManager;

        public ToolDetailsModule(IUnityContainer unityContainer, IRegionManager regionManager)
        {
            _unityContainer = unityContainer;
            _regionManager = regionManager;
        }

        public void Initialize()
        {
            _unityContainer.RegisterType<object, ToolDetailsView>(typeof(ToolDetailsView).Name, new ContainerControlledLifetimeManager());
            AddViewsToRegion();
        }

        public void AddViewsToRegion()
        {
            var toolDetailsView = _unityContainer.Resolve<ToolDetailsView>();
            var region = _regionManager.Regions[RegionNames.ToolDetailsRegion];
            // The view is added under the name "ToolDetailsView" and then activated so it is the
            // one shown in the region.
            region.Add(toolDetailsView, "ToolDetailsView");
            region.Activate(toolDetailsView);
        }
    }
}
