using IXVANOR.GenericCam.TranslationResources;
using System.ComponentModel;
using System.Windows.Forms;

namespace IXVANOR.Cam.GenericCamUI.SearchToolsModule.Views
{
    partial class SearchToolsView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SearchToolsButton = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // SearchToolsButton
            // 
            this.SearchToolsButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.SearchToolsButton.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (64)))), ((int) (((byte) (64)))), ((int) (((byte) (64)))));
            this.SearchToolsButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.SearchToolsButton.ForeColor = System.Drawing.Color.White;
            this.SearchToolsButton.Location = new System.Drawing.Point(188, 16);
            this.SearchToolsButton.Margin = new System.Windows.Forms.Padding(0);
            this.SearchToolsButton.Name = "SearchToolsButton";
            this.SearchToolsButton.Size = new System.Drawing.Size(111, 23);
            this.SearchToolsButton.TabIndex = 1;
            this.SearchToolsButton.Text = GenericCamScreenResources.Search;
            this.SearchToolsButton.UseVisualStyleBackColor = false;
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 0;
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (224)))), ((int) (((byte) (224)))), ((int) (((byte) (224)))));
            this.toolTip1.ForeColor = System.Drawing.Color.Black;
            this.toolTip1.InitialDelay = 0;
            this.toolTip1.ReshowDelay = 100;
            // 
            // SearchToolsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.SearchToolsButton);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SearchToolsView";
            this.Size = new System.Drawing.Size(300, 41);
            this.ResumeLayout(false);
        }

        #endregion
        private Button SearchToolsButton;
        private ToolTip toolTip1;

    }
}
