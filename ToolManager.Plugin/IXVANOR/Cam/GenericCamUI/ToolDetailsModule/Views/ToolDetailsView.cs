/*
 * WinForms user control that shows the tool-details table in a read-only grid and overlays a
 * loading indicator bound to the view model. A Copy context-menu item copies the right-clicked
 * cell or header. Tool selection and clear events reset the table to a single hidden marker
 * column, the view model later fills it, and each change to the table's columns rebinds the grid.
 * The marker column is meant to stay first so the helper's positional rows line up, and it is kept
 * hidden in the grid.
 */
namespace IXVANOR.Cam.GenericCamUI.ToolDetailsModule.Views
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;

    using Prism.Events;
    using Prism.Regions;

    using IXVANOR.Cam.GenericCamUI.EventManager;
    using IXVANOR.Cam.GenericCamUI.ToolDetailsModule.ViewModels;

    using IXVANORResources = IXVANOR.GenericCam.TranslationResources.GenericCamScreenResources;

    public partial class ToolDetailsView : UserControl, IWinFormDataContext
    {
        private readonly ToolDetailsViewModel _toolDetailsViewModel;
        private ToolStripMenuItem _copyMenuItem;
        /// <summary>
        /// Indices from the last right-click, where a row of -1 means a column header. Both start
        /// at 0, so Copy before any right-click targets the first cell.
        /// </summary>
        private int _clickedRow;
        private int _clickedColumn;

        public ToolDetailsView(ToolDetailsViewModel toolDetailsViewModel, IEventAggregator eventAggregator)
        {
            _toolDetailsViewModel = toolDetailsViewModel;
            // InitializeComponent must run first because the menu, mouse handler and bindings
            // below all use the designer-created grid.
            InitializeComponent();
            ConfigureContextStripMenu();
            SubscribeEvents();
            AddDataBindings();

            // ThreadOption.UIThread delivers these events on the UI thread, where the grid and its
            // bound table have to be changed.
            eventAggregator.GetEvent<ToolSelectedEvent>().Subscribe(this.CleanUpAndSetLoadingIndicator, ThreadOption.UIThread);
            eventAggregator.GetEvent<ClearToolDetailsViewEvent>().Subscribe(this.CleanUp, ThreadOption.UIThread);
            eventAggregator.GetEvent<ClearRegionsEvent>().Subscribe(this.CleanUp, ThreadOption.UIThread);
        }

        private void ConfigureContextStripMenu()
        {
            var menuStrip = new ContextMenuStrip();
            _copyMenuItem = new ToolStripMenuItem("Copy", IXVANOR.Cam.GenericCamUI.Context.Properties.Resources.CopyToClipboard);
            _copyMenuItem.Click += this.SetValueToClipBoard;
            menuStrip.Items.AddRange(new ToolStripItem[] { _copyMenuItem });
            ToolDetailsDataGrid.ContextMenuStrip = menuStrip;
        }

        /// <summary>
        /// The payload is ignored; any selection clears the old details and shows the indicator
        /// until UpdateToolEvent fills the table.
        /// </summary>
        private void CleanUpAndSetLoadingIndicator(object payload)
        {
            this.CleanUp();
            this._toolDetailsViewModel.SetLoadingIndicator();
        }

        /// <summary>
        /// Clean up the dataTable otherwise appear a sorting-bug in the DataGrid.
        /// </summary>
        private void CleanUp()
        {
            // Adding the marker column first means the clear below always runs, since the table
            // then has at least one column.
            AddHiddenColumn();
            ClearToolDetailsAndFixSort();
        }

        private void ClearToolDetailsAndFixSort()
        {
            if (_toolDetailsViewModel.ToolDetails.Columns.Count > 0)
            {
                _toolDetailsViewModel.ToolDetails.Rows.Clear();
                // Columns are collected first because removing from the collection while
                // enumerating it throws.
                var columnsToBeDeleted = new System.Collections.Generic.List<DataColumn>();

                foreach (DataColumn column in _toolDetailsViewModel.ToolDetails.Columns)
                {
                    if (!column.ColumnName.Equals("HiddenColumn"))
                    {
                        columnsToBeDeleted.Add(column);
                    }
                }

                foreach (DataColumn columnToDelete in columnsToBeDeleted)
                {
                    _toolDetailsViewModel.ToolDetails.Columns.Remove(columnToDelete);
                }

                // Only the marker column is left, so column 0 is that column, and sorting on it
                // replaces any sort the user applied to a removed column.
                ToolDetailsDataGrid.Sort(ToolDetailsDataGrid.Columns[0], ListSortDirection.Ascending);
            }
        }

        private void AddHiddenColumn()
        {
            bool columnAlreadyExist = false;

            foreach (DataColumn column in _toolDetailsViewModel.ToolDetails.Columns)
            {
                if (column.ColumnName.Equals("HiddenColumn"))
                {
                    columnAlreadyExist = true;
                }
            }

            if (!columnAlreadyExist)
            {
                var hiddenColumn = new DataColumn("HiddenColumn");
                _toolDetailsViewModel.ToolDetails.Columns.Add(hiddenColumn);
                // When the table had no columns, the marker becomes column 0 of the grid, which
                // the column-change handler has already rebound; it is hidden here as well as by
                // name in that handler.
                ToolDetailsDataGrid.Columns[0].Visible = false;
            }
        }

        private void AddDataBindings()
        {
            ToolDetailsDataGrid.DataSource = this._toolDetailsViewModel.ToolDetails;
            // Mono's grid does not take columns added to a table it is bound to, so it is bound
            // again whenever they change.
            this._toolDetailsViewModel.ToolDetails.Columns.CollectionChanged += (sender, e) =>
            {
                ToolDetailsDataGrid.DataSource = null;
                ToolDetailsDataGrid.DataSource = this._toolDetailsViewModel.ToolDetails;
                // Rebinding regenerates the grid columns as visible, so the marker column is
                // hidden again after each change.
                if (ToolDetailsDataGrid.Columns.Contains("HiddenColumn"))
                    ToolDetailsDataGrid.Columns["HiddenColumn"].Visible = false;
                ToolDetailsDataGrid.AutoResizeColumns();
            };
            // Binding both Visible and Active to IsLoading shows and spins the indicator only
            // while the view model reports loading, updating on its property-change notifications.
            this.LoadingCircle.DataBindings.Add(new Binding("Visible", this._toolDetailsViewModel, "IsLoading"));
            this.LoadingCircle.DataBindings.Add(new Binding("Active", this._toolDetailsViewModel, "IsLoading"));
        }

        public object GetViewModel()
        {
            return this._toolDetailsViewModel;
        }

        private void SubscribeEvents()
        {
            this.ToolDetailsDataGrid.CellMouseDown += this.ToolDetailsDataGridCellMouseDown;
        }

        private void ToolDetailsDataGridCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Only right-clicks are recorded, since they are what open the Copy menu.
                this._clickedRow = e.RowIndex;
                this._clickedColumn = e.ColumnIndex;
            }
        }

        /// <summary>
        /// Store the value which was clicked in clipboard.
        /// </summary>
        private void SetValueToClipBoard(object sender, EventArgs args)
        {
            // If a column header or cell was right-clicked
            if (this._clickedRow >= -1 && this._clickedColumn >= -1)
            {
                // Index pairs that name no cell, such as the top-left corner or a row-header cell,
                // and cells with a null value throw here and are only logged.
                try
                {
                    // Header right-clicked
                    if (this._clickedRow == -1)
                    {
                        Clipboard.SetData(DataFormats.Text, this.ToolDetailsDataGrid.Columns[this._clickedColumn].HeaderCell.Value.ToString());
                    }

                    // Cell(Row) right-clicked
                    else
                    {
                        Clipboard.SetData(DataFormats.Text, this.ToolDetailsDataGrid.Rows[this._clickedRow].Cells[this._clickedColumn].Value.ToString());
                    }
                }
                catch (Exception ex)
                {
                    External.Logger.Logger.Error(ex);
                }
            }
        }

        /// <summary>
        /// Runs on the finalizer thread when the control is collected and detaches the grid and
        /// menu handlers.
        /// </summary>
        ~ToolDetailsView()
        {
            this.ToolDetailsDataGrid.CellMouseDown -= this.ToolDetailsDataGridCellMouseDown;
            _copyMenuItem.Click -= this.SetValueToClipBoard;
        }
    }
}
