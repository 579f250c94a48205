namespace IXVANOR.Cam.GenericCamUI.ToolDetailsModule.Views
{
    using IXVANORResources = IXVANOR.GenericCam.TranslationResources.GenericCamScreenResources;

    partial class ToolDetailsView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ToolDetailsDataGrid = new System.Windows.Forms.DataGridView();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.Row1Panel = new System.Windows.Forms.Panel();
            this.HeaderLabel = new System.Windows.Forms.Label();
            this.Row2Panel = new System.Windows.Forms.Panel();
            this.LoadingCircle = new IXVANOR.Cam.GenericCamUI.UserControls.LoadingCircle();
            ((System.ComponentModel.ISupportInitialize)(this.ToolDetailsDataGrid)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.Row1Panel.SuspendLayout();
            this.Row2Panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolDetailsDataGrid
            // 
            this.ToolDetailsDataGrid.AllowUserToAddRows = false;
            this.ToolDetailsDataGrid.AllowUserToDeleteRows = false;
            this.ToolDetailsDataGrid.AllowUserToResizeRows = false;
            this.ToolDetailsDataGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.ToolDetailsDataGrid.BackgroundColor = System.Drawing.Color.White;
            this.ToolDetailsDataGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ToolDetailsDataGrid.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.ToolDetailsDataGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ToolDetailsDataGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.ToolDetailsDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ToolDetailsDataGrid.DefaultCellStyle = dataGridViewCellStyle2;
            this.ToolDetailsDataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ToolDetailsDataGrid.EnableHeadersVisualStyles = false;
            this.ToolDetailsDataGrid.GridColor = System.Drawing.Color.Black;
            this.ToolDetailsDataGrid.Location = new System.Drawing.Point(0, 0);
            this.ToolDetailsDataGrid.Margin = new System.Windows.Forms.Padding(0);
            this.ToolDetailsDataGrid.MultiSelect = false;
            this.ToolDetailsDataGrid.Name = "ToolDetailsDataGrid";
            this.ToolDetailsDataGrid.ReadOnly = true;
            this.ToolDetailsDataGrid.RowHeadersVisible = false;
            this.ToolDetailsDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ToolDetailsDataGrid.Size = new System.Drawing.Size(334, 335);
            this.ToolDetailsDataGrid.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.Row1Panel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.Row2Panel, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(340, 371);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // Row1Panel
            // 
            this.Row1Panel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.Row1Panel.Controls.Add(this.HeaderLabel);
            this.Row1Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Row1Panel.Location = new System.Drawing.Point(3, 3);
            this.Row1Panel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.Row1Panel.Name = "Row1Panel";
            this.Row1Panel.Size = new System.Drawing.Size(334, 30);
            this.Row1Panel.TabIndex = 1;
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.AutoSize = true;
            this.HeaderLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HeaderLabel.ForeColor = System.Drawing.Color.White;
            this.HeaderLabel.Location = new System.Drawing.Point(8, 4);
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.Size = new System.Drawing.Size(106, 22);
            this.HeaderLabel.TabIndex = 0;
            this.HeaderLabel.Text = IXVANORResources.ToolDetails;
            // 
            // Row2Panel
            // 
            this.Row2Panel.Controls.Add(this.LoadingCircle);
            this.Row2Panel.Controls.Add(this.ToolDetailsDataGrid);
            this.Row2Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Row2Panel.Location = new System.Drawing.Point(3, 36);
            this.Row2Panel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.Row2Panel.Name = "Row2Panel";
            this.Row2Panel.Size = new System.Drawing.Size(334, 335);
            this.Row2Panel.TabIndex = 2;
            // 
            // LoadingCircle
            // 
            this.LoadingCircle.Active = true;
            this.LoadingCircle.Color = System.Drawing.Color.DarkGray;
            this.LoadingCircle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LoadingCircle.InnerCircleRadius = 6;
            this.LoadingCircle.Location = new System.Drawing.Point(0, 0);
            this.LoadingCircle.Margin = new System.Windows.Forms.Padding(0);
            this.LoadingCircle.Name = "LoadingCircle";
            this.LoadingCircle.NumberSpoke = 9;
            this.LoadingCircle.OuterCircleRadius = 7;
            this.LoadingCircle.RotationSpeed = 40;
            this.LoadingCircle.Size = new System.Drawing.Size(334, 335);
            this.LoadingCircle.SpokeThickness = 4;
            this.LoadingCircle.StylePreset = IXVANOR.Cam.GenericCamUI.UserControls.LoadingCircle.StylePresets.MacOSX;
            this.LoadingCircle.TabIndex = 1;
            this.LoadingCircle.Text = "LoadingCircle";
            // 
            // ToolDetailsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ToolDetailsView";
            this.Size = new System.Drawing.Size(340, 371);
            ((System.ComponentModel.ISupportInitialize)(this.ToolDetailsDataGrid)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.Row1Panel.ResumeLayout(false);
            this.Row1Panel.PerformLayout();
            this.Row2Panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        public System.Windows.Forms.DataGridView ToolDetailsDataGrid;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel Row1Panel;
        private System.Windows.Forms.Label HeaderLabel;
        private System.Windows.Forms.Panel Row2Panel;
        private IXVANOR.Cam.GenericCamUI.UserControls.LoadingCircle LoadingCircle;
    }
}
