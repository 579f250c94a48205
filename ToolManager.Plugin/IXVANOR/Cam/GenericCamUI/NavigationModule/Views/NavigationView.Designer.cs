using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IXVANOR.GenericCam.TranslationResources;

namespace IXVANOR.Cam.GenericCamUI.NavigationModule.Views
{
    partial class NavigationView
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private IContainer components = null;

        private Button ToolImportButton;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            ToolImportButton = new Button();
            SuspendLayout();
            // 
            // ToolImportButton
            // 
            ToolImportButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            ToolImportButton.BackColor = Color.FromArgb(64, 64, 64);
            ToolImportButton.FlatStyle = FlatStyle.Flat;
            ToolImportButton.ForeColor = Color.White;
            ToolImportButton.Location = new Point(227, 16);
            ToolImportButton.Name = "ToolImportButton";
            ToolImportButton.Size = new System.Drawing.Size(111, 23);
            ToolImportButton.TabIndex = 0;
            ToolImportButton.Text = GenericCamScreenResources.ImportTool;
            ToolImportButton.UseVisualStyleBackColor = false;
            // 
            // NavigationView
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            Controls.Add(ToolImportButton);
            Margin = new Padding(0);
            Name = "NavigationView";
            Size = new Size(340, 41);
            ResumeLayout(false);
        }
        #endregion
    }
}
