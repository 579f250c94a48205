/*
 * A minimal IEurekaPlugin: Init creates a SampleForm on the given application object and shows it,
 * and Dispose disposes the form and drops the reference. The Guid attribute sets the class id the
 * plug-in manager reports for it, which the tests expect in lower case with braces.
 */
using System.Runtime.InteropServices;
using EurekaPluginManager;

namespace SamplePlugin
{
    /// <summary>
    /// A sample plug-in: Init shows its window, Dispose closes it.
    /// </summary>
    [Guid("6B1F3E52-2C4D-4B7A-9E15-3D8A0C7F4E21")]
    public class SamplePlugin : IEurekaPlugin
    {
        private SampleForm _form;

        public string Name => "Sample plug-in";

        public string Description => "Shows a window inside the simulator";

        public void Init(Eureka.Application app)
        {
            _form = new SampleForm(app);
            _form.Show();
        }

        public void Dispose()
        {
            _form.Dispose();
            _form = null;
        }
    }

    public class SampleForm : EurekaPluginForm
    {
        public SampleForm(Eureka.Application app) : base(app)
        {
            Text = "Sample plug-in";
        }
    }
}
