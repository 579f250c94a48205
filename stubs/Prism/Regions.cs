// Stand-in for Prism's modules and regions (Prism is not served here): only the members the tool
// manager calls. A region is a WinForms container of the shell that shows its active view.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Prism.Modularity
{
    public interface IModule
    {
        void Initialize();
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ModuleAttribute : Attribute
    {
        public string ModuleName { get; set; }

        public bool OnDemand { get; set; }
    }
}

namespace Prism.Regions
{
    /// <summary>
    /// A view that hands out its view model.
    /// </summary>
    public interface IWinFormDataContext
    {
        object GetViewModel();
    }

    public interface IRegion
    {
        string Name { get; }

        void Add(object view, string viewName);

        void Activate(object view);
    }

    public interface IRegionCollection
    {
        IRegion this[string regionName] { get; }

        void Add(IRegion region);
    }

    public interface IRegionManager
    {
        IRegionCollection Regions { get; }
    }

    public class RegionManager : IRegionManager
    {
        public IRegionCollection Regions { get; } = new RegionCollection();

        private class RegionCollection : IRegionCollection
        {
            private readonly Dictionary<string, IRegion> _regions = new Dictionary<string, IRegion>();

            public IRegion this[string regionName] => _regions[regionName];

            public void Add(IRegion region)
            {
                _regions.Add(region.Name, region);
            }
        }
    }

    /// <summary>
    /// Views fill the host control; the active one is shown in front, the others are hidden.
    /// </summary>
    public class Region : IRegion
    {
        private readonly Control _host;

        public Region(string name, Control host)
        {
            Name = name;
            _host = host;
        }

        public string Name { get; }

        public void Add(object view, string viewName)
        {
            var control = (Control)view;
            control.Name = viewName;
            control.Dock = DockStyle.Fill;
            control.Visible = false;
            _host.Controls.Add(control);
        }

        public void Activate(object view)
        {
            foreach (Control control in _host.Controls)
                control.Visible = control == view;
            ((Control)view).BringToFront();
        }
    }
}
