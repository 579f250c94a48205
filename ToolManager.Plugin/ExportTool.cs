using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using IXVANOR.External.Logger;
using IXVANOR.Mapping.Tool.DataContracts.Models;

namespace ToolManager.Plugin
{
    /// <summary>
    /// Modal progress dialog that imports the given tools one after another on the UI thread and
    /// then closes itself; a failed import is logged, ends the imports and closes it with Abort.
    /// </summary>
    public class ExportTool : Form
    {
        private ImportToolHelper _importToolHelper;
        private List<Tool> _tools;
        private Configuration _config;

        public ExportTool(List<Tool> tools, ImportToolHelper importToolHelper, Configuration config)
        {
            this._tools = tools;
            this._importToolHelper = importToolHelper;
            this._config = config;
            InitializeComponent();

            progressBar1.Visible = true; // Make it visible here
            progressBar1.Minimum = 0; // Min value (start)
            // One PerformStep per tool fills the bar exactly: with three tools, Maximum is 3 and
            // each step adds one. With an empty list the bar stays at zero and the form closes as
            // soon as it is shown.
            progressBar1.Maximum = tools.Count(); // Max value (end)
            progressBar1.Value = 0;  // Current value
            progressBar1.Step = 1; // Increment Value
            this.UseWaitCursor = true;
        }

        /// <summary>
        /// The work runs in Shown, so the dialog is painted before the imports block the UI thread.
        /// The form closes only after the loop has finished or an import has thrown.
        /// </summary>
        private void ExportTool_Shown(object sender, System.EventArgs e)
        {
            try
            {
                foreach(var tool in _tools)
                {
                    progressBar1.PerformStep(); // increment progress bar
                    _importToolHelper.ImportTool(tool, _config);
                }

                // Setting the result ends the modal run and closes the dialog, under a window manager too.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception exception)
            {
                // A failed import ends the run as well, so the dialog without a control box closes.
                Logger.WriteLine(TraceEventType.Error, "Failed to import tool \n " + exception.Message);
                this.DialogResult = DialogResult.Abort;
            }
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            this.progressBar1.Location = new System.Drawing.Point(12, 35);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(379, 23);
            this.progressBar1.TabIndex = 0;
            this.progressBar1.UseWaitCursor = true;
            // 
            // ExportTool
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(402, 95);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ExportTool";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TopMost = true;
            this.UseWaitCursor = true;
            this.Shown += new System.EventHandler(this.ExportTool_Shown);
            this.ResumeLayout(false);

        }

        #endregion

        private ProgressBar progressBar1;
    }
}
