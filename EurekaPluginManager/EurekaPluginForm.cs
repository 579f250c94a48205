/*
 * Hosts a Windows Forms window inside the simulator's main window. On load it strips the frame
 * styles, marks itself as a child window and reparents itself under the host's main window handle.
 * A close request only hides it. The host object passed to the constructor is kept for the Load
 * handler and for derived forms, and is disposed with the form's components in Dispose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Eureka;
using System.Runtime.InteropServices;

namespace EurekaPluginManager
{
    [Guid("1321DDCC-BA4E-4B6C-A9E6-EED163097661")]
    public class EurekaPluginForm : System.Windows.Forms.Form
    {
        protected Eureka.Application _EurekaApp;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// If InitializeComponent throws, bClean stays false, and the finally releases the partly
        /// built form before the exception leaves the constructor.
        /// </summary>
        public EurekaPluginForm(Eureka.Application app)
        {
            bool bClean = false;
            try
            {
                _EurekaApp = app;
                InitializeComponent();
                bClean = true;
            }
            finally
            {
                if (!bClean)
                    base.Dispose(true);
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose(bool disposing)
        {
            // The host object is disposed only inside the components check. base.Dispose runs in
            // the finally even if a component's Dispose throws.
            if (disposing)
            {
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                        (_EurekaApp as IDisposable)?.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }

        #region Form overrides

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // EurekaPluginForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "EurekaPluginForm";
            this.Text = "EurekaPluginForm";
            this.Load += new System.EventHandler(this.EurekaPluginForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EurekaPluginForm_FormClosing);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Without a host, or with a zero main window handle, the form stays an ordinary top-level
        /// window.
        /// </summary>
        private void EurekaPluginForm_Load(object sender, System.EventArgs e)
        {
            if (_EurekaApp != null)
            {
                IntPtr hMainWnd = (IntPtr)_EurekaApp.MainWindowHandle;
                if (hMainWnd != IntPtr.Zero)
                {
                    // Prepare this window to be used as a child window.
                    Hide();
                    FormBorderStyle = FormBorderStyle.None;
                    // Only Location is specified, so the zero width and height are ignored and the
                    // form keeps its size while moving to 0,0 of its future parent.
                    SetBounds(0, 0, 0, 0, BoundsSpecified.Location);
                    // Reading Handle forces the native window to be created so its style can be
                    // changed.
                    IntPtr localHWnd = Handle;
                    //
                    // Change the parent and style after it's realized, all at once.
                    //
                    int nStyle = Module1.GetWindowLongA(localHWnd, -16 /*GWL_STYLE*/);
                    nStyle &= ~0x00800000;/*WS_BORDER*/
                    nStyle &= ~0x00400000;/*WS_DLGFRAME*/
                    nStyle &= ~0x00080000;/*WS_SYSMENU*/
                    nStyle &= ~0x00040000;/*WS_THICKFRAME*/
                    nStyle &= ~0x00020000;/*WS_MINIMIZEBOX*/
                    nStyle &= ~0x00010000;/*WS_MAXIMIZEBOX*/
                    nStyle |= 0x40000000;/*WS_CHILD*/
                    // The frame flags are cleared and the child flag set; the style is written before
                    // SetParent so the window is reparented in its final form.
                    Module1.SetWindowLongA(localHWnd, -16 /*GWL_STYLE*/, nStyle);
                    Module1.SetParent(localHWnd, hMainWnd);
                    Show();
                }
            }
        }

        /// <summary>
        /// Closing is turned into hiding. FormClosed is raised by hand so listeners still see a
        /// close, then the close is cancelled so the form and its native child window stay alive
        /// for the next Show.
        /// </summary>
        private void EurekaPluginForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            Hide();
            OnFormClosed(new System.Windows.Forms.FormClosedEventArgs(CloseReason.None));
            e.Cancel = true; // Cancel the event.
        }

        #endregion
    }
}
