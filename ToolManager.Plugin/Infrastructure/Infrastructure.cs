using System.Drawing;
using System.Windows.Forms;
using IXVANOR.Cam.GenericCamUI;
using IXVANOR.CamData.Repository.Contracts;

namespace Infrastructure
{
    /// <summary>
    /// Base of the plug-in's entry point: the shell window, the GenericCamUI bootstrapper that
    /// fills it, and the tool data repository they share.
    /// </summary>
    public abstract class BootstrapperBase
    {
        protected BootstrapperBase()
        {
            ToolManagerForm = new ToolManagerForm();
        }

        public ToolManagerForm ToolManagerForm { get; protected set; }

        public Bootstrapper ToolManagerBootstrapper { get; protected set; }

        /// <summary>
        /// Set before Initialize to hand in a repository; else the bootstrapper's own is taken.
        /// </summary>
        public ICamDataRepository CamDataRepository { get; set; }

        public abstract void Initialize();

        /// <summary>
        /// Initializes and shows the shell until the user closes it.
        /// </summary>
        public abstract void Dispatch();

        public abstract void UnLoad();
    }

    /// <summary>
    /// The shell: the search button on top, the results and the tool details side by side, the
    /// import button at the bottom.
    /// </summary>
    public class ToolManagerForm : Form
    {
        public ToolManagerForm()
        {
            SearchToolsPanel = new Panel { Name = "SearchToolsPanel", Dock = DockStyle.Top, Height = 41 };
            NavigationPanel = new Panel { Name = "NavigationPanel", Dock = DockStyle.Bottom, Height = 41 };
            ToolDetailsPanel = new Panel { Name = "ToolDetailsPanel", Dock = DockStyle.Right, Width = 340 };
            ResultsPanel = new Panel { Name = "ResultsPanel", Dock = DockStyle.Fill };

            SuspendLayout();
            Text = "Tool Manager";
            BackColor = Color.White;
            ClientSize = new Size(1000, 560);
            StartPosition = FormStartPosition.CenterScreen;
            // Docking runs from the last control added to the first: top, bottom and right first,
            // the results fill what is left.
            Controls.Add(ResultsPanel);
            Controls.Add(ToolDetailsPanel);
            Controls.Add(NavigationPanel);
            Controls.Add(SearchToolsPanel);
            ResumeLayout(false);
        }

        public Panel SearchToolsPanel { get; }

        public Panel ResultsPanel { get; }

        public Panel ToolDetailsPanel { get; }

        public Panel NavigationPanel { get; }
    }
}
