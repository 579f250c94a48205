/*
 * Shows the view model's result table in a read-only, full-row-select grid, with a spinner over it
 * while loading, and reports the user's selection back. Aggregator events drive it: a renewed
 * search or a tool list search rebinds the grid once the view model has loaded, and a clear event
 * empties the table. The _filling flag mutes SelectionChanged while code rebinds or clears, so
 * those changes never reach the view model. A row is identified by its IXVANORToolId cell and, in
 * a tool list search, by its list position.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using IXVANOR.Cam.GenericCamUI.Constants;
using IXVANOR.Cam.GenericCamUI.Enums;
using IXVANOR.Cam.GenericCamUI.EventManager;
using IXVANOR.Cam.GenericCamUI.ResultsModule.ViewModels;
using IXVANOR.Cam.GenericCamUI.UserControls;
using Prism.Events;
using Prism.Regions;

namespace IXVANOR.Cam.GenericCamUI.ResultsModule.Views
{
    /// <summary>
    /// The results grid: bound to the view model's Result, captions from its Headertexts, each
    /// column shown as its "Visible" property says; reports the selected rows to the view model.
    /// </summary>
    public class ResultsView : UserControl, IWinFormDataContext
    {
        private readonly ResultsViewModel _resultsViewModel;
        private readonly DataGridView _resultsDataGrid;
        private readonly LoadingCircle _loadingCircle;
        /// <summary>
        /// Because LoadTools sets this before awaiting the search, clicks on the old rows while the
        /// search runs are ignored too.
        /// </summary>
        private bool _filling;

        public ResultsView(ResultsViewModel resultsViewModel, IEventAggregator eventAggregator)
        {
            _resultsViewModel = resultsViewModel;

            // MultiSelect reads the context's ToolSelectionMode only here, so changing the mode
            // later does not affect this grid.
            _resultsDataGrid = new DataGridView
            {
                Name = "ResultsDataGrid",
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                ReadOnly = true,
                RowHeadersVisible = false,
                BackgroundColor = System.Drawing.Color.White,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells,
                MultiSelect = resultsViewModel.GenericCamContext.ToolSelectionMode == ToolSelectionMode.Multiple,
                DataSource = resultsViewModel.Result
            };
            // Added before the grid, so it sits first in the z-order and covers the grid while it
            // is visible.
            _loadingCircle = new LoadingCircle { Dock = DockStyle.Fill, StylePreset = LoadingCircle.StylePresets.MacOSX, RotationSpeed = 40, Visible = false };
            Controls.Add(_loadingCircle);
            Controls.Add(_resultsDataGrid);
            BackColor = System.Drawing.Color.White;

            // Both bindings follow IsLoading, so the spinner shows and its timer runs only while
            // loading. They update only if the view model reports changes to IsLoading.
            _loadingCircle.DataBindings.Add(new Binding("Visible", resultsViewModel, "IsLoading"));
            _loadingCircle.DataBindings.Add(new Binding("Active", resultsViewModel, "IsLoading"));
            // Runs after every binding pass, including the one LoadTools causes by setting
            // DataSource.
            _resultsDataGrid.DataBindingComplete += (sender, e) => ShowColumns();
            _resultsDataGrid.SelectionChanged += ResultsSelectionChanged;

            // UIThread is used because the grid may be touched only on the thread that created it.
            // Both search events reload the grid the same way.
            eventAggregator.GetEvent<RenewResultsViewEvent>().Subscribe(LoadTools, ThreadOption.UIThread);
            eventAggregator.GetEvent<StartToolListSearchEvent>().Subscribe(LoadTools, ThreadOption.UIThread);
            eventAggregator.GetEvent<ClearRegionsEvent>().Subscribe(CleanUp, ThreadOption.UIThread);
        }

        public object GetViewModel()
        {
            return _resultsViewModel;
        }

        /// <summary>
        /// The code after the await resumes on the UI thread through the WinForms synchronization
        /// context.
        /// </summary>
        private async void LoadTools()
        {
            _filling = true;
            await _resultsViewModel.LoadTools();
            // Bound anew, so that the grid takes the columns the search added to the table.
            _resultsDataGrid.DataSource = null;
            _resultsDataGrid.DataSource = _resultsViewModel.Result;
            ShowColumns();
            // The selection is cleared while _filling is still set. The grid's automatic selection
            // of the first row after binding therefore never reaches the view model.
            _resultsDataGrid.ClearSelection();
            _filling = false;
        }

        private void CleanUp()
        {
            _filling = true;
            // Removes the table's rows but keeps its columns; the bound grid follows the table.
            _resultsViewModel.Result.Rows.Clear();
            _resultsViewModel.ClearSelectedToolIds();
            _filling = false;
        }

        private void ShowColumns()
        {
            foreach (DataGridViewColumn gridColumn in _resultsDataGrid.Columns)
            {
                // Grid columns are matched to table columns by DataPropertyName; a grid column
                // with no matching table column is left unchanged.
                var column = _resultsViewModel.Result.Columns[gridColumn.DataPropertyName];
                if (column == null)
                    continue;
                // Only a boxed boolean false hides a column. A missing property, true, or even the
                // string "false" leaves the column shown.
                gridColumn.Visible = !(column.ExtendedProperties["Visible"] is false);
                // Columns without an entry in Headertexts keep the header the grid gave them.
                if (_resultsViewModel.Headertexts.TryGetValue(column.ColumnName, out var caption))
                    gridColumn.HeaderText = caption;
            }

            // Tool list entries whose tool map the server does not know are greyed out.
            var unavailable = _resultsViewModel.LoadedToolList.Where(t => !t.IsAvailable).Select(t => t.ToolListEntry?.ListPosition).ToList();
            // An unavailable entry with no ToolListEntry adds null to the list, which then also
            // greys every row whose GetListPosition is null.
            foreach (DataGridViewRow row in _resultsDataGrid.Rows)
            {
                if (unavailable.Any() && unavailable.Contains(GetListPosition(row)))
                    row.DefaultCellStyle.ForeColor = System.Drawing.Color.Gray;
            }
        }

        private void ResultsSelectionChanged(object sender, EventArgs e)
        {
            // An empty selection returns early, so the view model keeps the ids selected before.
            if (_filling || _resultsDataGrid.SelectedRows.Count == 0)
                return;

            // The id set is rebuilt from the grid on every change so that it matches the current
            // selection; after that, only the first entry of SelectedRows is announced as the
            // selected tool.
            _resultsViewModel.ClearSelectedToolIds();
            foreach (DataGridViewRow row in _resultsDataGrid.SelectedRows)
                _resultsViewModel.AddSelectedToolId(GetToolId(row), GetListPosition(row));

            var selected = _resultsDataGrid.SelectedRows[0];
            _resultsViewModel.ToolSelected(GetToolId(selected), GetListPosition(selected));
        }

        private static string GetToolId(DataGridViewRow row)
        {
            // A value that is not a string gives null; a table without this column makes the
            // DataRowView indexer throw.
            return ((DataRowView)row.DataBoundItem)["IXVANORToolId"] as string;
        }

        /// <summary>
        /// The row's value of the list position parameter; null outside the tool list search.
        /// </summary>
        private int? GetListPosition(DataGridViewRow row)
        {
            // Looked up again for every row: the first parameter flagged as the list position in
            // the general tool list parameters class.
            var positionParameter = _resultsViewModel.GenericCamContext.LoadedToolClasses
                .Where(c => c.Id == StringConstants.GeneralToolListParameters)
                .SelectMany(c => c.Parameters).FirstOrDefault(p => p.IsToolListPositionParameter);
            var record = (DataRowView)row.DataBoundItem;
            if (positionParameter == null || !record.Row.Table.Columns.Contains(positionParameter.Id))
                return null;
            // A cell that is not a boxed int, such as DBNull, also gives null.
            return record[positionParameter.Id] is int position ? position : (int?)null;
        }
    }
}
