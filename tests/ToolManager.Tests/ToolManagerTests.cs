/*
 * Drives the whole tool manager the way a user would. The Bootstrapper builds the plug-in's views
 * into a ToolManagerForm shell; the tests click the search and navigation buttons, select grid
 * rows, and poll the view models until asynchronous work has landed. Each test gets a new shell
 * and bootstrapper from the constructor, whose import handler records every batch instead of
 * importing, and Dispose tears them down. The file also covers the ExportTool progress dialog with
 * the real ImportToolHelper, the class query of TestToolManagerBootstrapper, and the culture
 * handling of ToolManagerBootstrapper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CamDataServer;
using Infrastructure;
using IXVANOR.Cam.GenericCamUI;
using IXVANOR.Cam.DataService.Contracts;
using IXVANOR.Cam.GenericCamUI.Context;
using IXVANOR.Cam.GenericCamUI.Enums;
using IXVANOR.Cam.GenericCamUI.ResultsModule.ViewModels;
using IXVANOR.Cam.GenericCamUI.ToolDetailsModule.ViewModels;
using IXVANOR.Mapping.Tool.DataContracts.Filters;
using IXVANOR.Mapping.Tool.DataContracts.Models;
using Prism.Regions;
using ToolManager.Plugin;
using Xunit;

namespace ToolManager.Tests
{
    /// <summary>
    /// The tool manager as the bootstrapper builds it into its shell, driven through its views.
    /// </summary>
    public sealed class ToolManagerTests : IDisposable
    {
        /// <summary>
        /// Its panels are the regions that View reads each plug-in view from.
        /// </summary>
        private readonly ToolManagerForm _shell = new ToolManagerForm();
        private readonly Bootstrapper _bootstrapper;
        /// <summary>
        /// Every call of the import handler adds one list, so the count is the number of batches
        /// handed over.
        /// </summary>
        private readonly List<List<Tool>> _importedBatches = new List<List<Tool>>();

        public ToolManagerTests()
        {
            // The views' UI-thread events and awaits come back through this thread's message queue.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // The plug-in assembly is loaded from the test's base directory, with the thread's
            // current UI culture.
            _bootstrapper = new Bootstrapper(_shell, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ToolManager.Plugin.dll"), Thread.CurrentThread.CurrentUICulture);
            _bootstrapper.Run();
            // Set after Run so that imports from the navigation button reach this recorder.
            // Returning true reports the import as successful without writing files.
            _bootstrapper.ImportSelectedToolsAtOnceHandler = tools =>
            {
                _importedBatches.Add(tools);
                return true;
            };
            // PerformClick only clicks a button that can be selected, which needs the form to be
            // shown.
            _shell.Show();
        }

        /// <summary>
        /// Each region holds one view whose data context gives its view model. It is looked up
        /// again on every access.
        /// </summary>
        private ResultsViewModel Results => (ResultsViewModel)((IWinFormDataContext)View(_shell.ResultsPanel)).GetViewModel();

        private ToolDetailsViewModel ToolDetails => (ToolDetailsViewModel)((IWinFormDataContext)View(_shell.ToolDetailsPanel)).GetViewModel();

        private GenericCamContext Context => Results.GenericCamContext;

        [Fact]
        public void SearchFillsTheResultsWithTheToolsOfTheConfiguredClass()
        {
            Search();

            // Both sample end mills come back, in this row order.
            Assert.Equal(new[] { "EM-1001", "EM-1002" }, ResultIds());
            Assert.Equal("Imperial", Results.Result.Rows[1]["IXVANORUnitSystem"]);
            // OverallLength is a double column holding the same 72.5 that ImportTests finds in
            // EM-1001's XML.
            Assert.Equal(72.5, Results.Result.Rows[0]["OverallLength"]);
        }

        [Fact]
        public void SelectingAResultShowsTheToolsDetails()
        {
            Search();

            SelectRows(0);

            // The details are filled after the selection, asynchronously, so the test waits for
            // rows.
            WaitFor(() => ToolDetails.ToolDetails.Rows.Count > 0);
            Assert.Equal("EM-1001", Context.ActiveTool.Id);
            Assert.Contains(ToolDetails.ToolDetails.Rows.Cast<DataRow>(), r => (string)r["Parameter"] == "Diameter" && (string)r["Value"] == "10");
        }

        [Fact]
        public void ImportingTheActiveToolHandsItToTheImportHandlerOnce()
        {
            // EM-1001 has a state without a note, so it is imported without asking.
            Search();
            SelectRows(0);
            WaitFor(() => Context.ActiveTool != null);

            // The navigation view's only button imports the active tool.
            Click(View(_shell.NavigationPanel));

            // Assert.Single proves the handler ran exactly once and got just the one tool.
            var batch = Assert.Single(_importedBatches);
            Assert.Equal("EM-1001", Assert.Single(batch).Id);
        }

        [Fact]
        public void TheToolListSearchListsTheToolMapsWithTheirListValues()
        {
            // The mode is set before Search because the search button reads it. RulesTests show
            // that this mode publishes UpdateToolListFilters, ClearRegions and
            // StartToolListSearch.
            Context.ToolManagerSearchMode = ToolManagerSearchMode.ToolListFilterSearch;

            Search();

            // One row per tool map; the new tool is left out, the unknown tool map stays.
            var rows = Results.Result.Rows.Cast<DataRow>().ToDictionary(r => (int)r["IXVANORListPosition"]);
            Assert.Equal(new[] { 1, 2, 3, 5 }, rows.Keys.OrderBy(p => p));
            // TM-9999 stays in the loaded list but is marked as not available.
            Assert.False(Results.LoadedToolList.Single(t => t.Tool.Id == "TM-9999").IsAvailable);
            // Position 5 holds the list's values of index 0, converted to the columns' types.
            Assert.Equal("EM-1001", rows[5]["IXVANORToolId"]);
            Assert.Equal("T12", rows[5]["IXVANORPocket"]);
            // The text value becomes a double in its typed column, while the empty position 3
            // holds DBNull.
            Assert.Equal(72.4, rows[5]["IXVANORLengthOffset"]);
            Assert.Equal(DBNull.Value, rows[3]["IXVANORLengthOffset"]);
        }

        [Fact]
        public void SelectingAToolListRowLoadsTheToolMergedWithItsListPosition()
        {
            Context.ToolManagerSearchMode = ToolManagerSearchMode.ToolListFilterSearch;
            Search();

            // Rows are found by list position, not by grid index, so the test does not depend on
            // the grid's row order.
            SelectRows(RowOfListPosition(5));

            WaitFor(() => Context.ActiveTool != null);
            Assert.Equal("EM-1001", Context.ActiveTool.Id);
            // The merged tool carries pocket T12 of its list position as a parameter of its own.
            Assert.Equal("T12", Context.ActiveTool.Parameters.Single(p => p.Id == "IXVANORPocket").Values.Single().Value);
        }

        [Fact]
        public void ImportingSeveralSelectedToolsHandsThemToTheImportHandlerAsOneBatch()
        {
            Context.ToolManagerSearchMode = ToolManagerSearchMode.ToolListFilterSearch;
            // Multiple selection is switched on both in the context and on the grid, because
            // SelectRows selects several rows directly.
            Context.ToolSelectionMode = ToolSelectionMode.Multiple;
            Search();
            View(_shell.ResultsPanel).Controls.OfType<DataGridView>().Single().MultiSelect = true;
            SelectRows(RowOfListPosition(1), RowOfListPosition(2));

            Click(View(_shell.NavigationPanel));

            // The batch arrives asynchronously, so the test waits for the handler's call.
            WaitFor(() => _importedBatches.Count == 1);
            var batch = _importedBatches.Single();
            Assert.Equal(new[] { "DR-2001", "EM-1001" }, batch.Select(t => t.Id).OrderBy(id => id));
            // EM-1001 sits at position 1 with pocket T1, whereas position 5 gave T12, so each
            // imported tool carries the pocket of the row it was picked from.
            Assert.Equal("T1", batch.Single(t => t.Id == "EM-1001").Parameters.Single(p => p.Id == "IXVANORPocket").Values.Single().Value);
        }

        [Fact]
        public void TheProgressDialogImportsItsToolsAndEndsItsModalRun()
        {
            var repository = new FileCamDataRepository(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CamData"));
            // No await: the dialog must run its modal loop on the thread of the other window tests.
            var tool = repository.GetToolAsync("EM-1002").Result;
            // File.Delete does not throw on a missing file. Deleting the old XML means the check
            // below passes only if the dialog writes it again.
            File.Delete(Path.Combine(ImportTests.PickUpFolder, "EM-1002"));

            using (var exportTool = new ExportTool(new List<Tool> { tool }, new ImportToolHelper(repository), null))
            using (var fallback = new System.Windows.Forms.Timer { Interval = 20000 })
            {
                // Should the dialog not end its own run, this closes it and the result is Cancel.
                fallback.Tick += (sender, e) => exportTool.Close();
                // The timer ticks through the message loop that ShowDialog runs, 20 seconds after
                // the start.
                fallback.Start();

                // OK means every import finished. A run closed by the fallback timer would give
                // Cancel instead.
                Assert.Equal(DialogResult.OK, exportTool.ShowDialog());
            }
            Assert.True(File.Exists(Path.Combine(ImportTests.PickUpFolder, "EM-1002")));
        }

        [Fact]
        public void TheProgressDialogEndsItsModalRunWhenAnImportFails()
        {
            var repository = new FileCamDataRepository(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CamData"));
            // The repository holds no files for this asset, so its import throws.
            var tool = new Tool { Id = "NO-FILES", AssetId = "A-NO-FILES" };

            using (var exportTool = new ExportTool(new List<Tool> { tool }, new ImportToolHelper(repository), null))
            using (var fallback = new System.Windows.Forms.Timer { Interval = 20000 })
            {
                fallback.Tick += (sender, e) => exportTool.Close();
                fallback.Start();

                // A failing import ends the dialog with Abort, which is neither the OK of success
                // nor the Cancel of the fallback.
                Assert.Equal(DialogResult.Abort, exportTool.ShowDialog());
            }
        }

        [Fact]
        public void QueryToolByCamClassGivesTheIdsOfTheMatchingTools()
        {
            var bootstrapper = new TestToolManagerBootstrapper();

            // Of the EndMill tools only EM-1002 has a FluteCount of 2, and the matches come back
            // as tool ids.
            var ids = bootstrapper.QueryToolByCamClass(new RequestFilter
            {
                ClassId = "EndMill",
                ParameterFilters = new List<ParameterFilter> { new ParameterFilter { ParameterId = "FluteCount", Value = "2" } }
            });

            Assert.Equal(new[] { "EM-1002" }, ids);
            // UnLoad releases what the query built.
            bootstrapper.UnLoad();
        }

        [Fact]
        public void TheCultureArgumentSetsTheThreadCultures()
        {
            // Initialize changes the cultures of the whole test thread, so they are saved here and
            // restored at the end.
            var culture = Thread.CurrentThread.CurrentCulture;
            var bootstrapper = new ToolManagerBootstrapper();
            // "de-DE" is asked for, yet both cultures end up named "de", as the assertions below
            // show.
            bootstrapper.SetCultureName("de-DE");

            // Under the test host the plug-in's .config is not beside the entry assembly, so
            // Initialize stops there, after it has set the cultures.
            Assert.ThrowsAny<Exception>(() => bootstrapper.Initialize());

            Assert.Equal("de", Thread.CurrentThread.CurrentUICulture.Name);
            Assert.Equal("de", Thread.CurrentThread.CurrentCulture.Name);
            // The form the bootstrapper created is disposed here, because UnLoad is never called
            // on this bootstrapper.
            bootstrapper.ToolManagerForm.Dispose();
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = culture;
        }

        public void Dispose()
        {
            _bootstrapper.Dispose();
            // Clearing the context leaves no Windows Forms context on the thread for the next
            // test.
            SynchronizationContext.SetSynchronizationContext(null);
        }

        /// <summary>
        /// Polls for up to ten seconds and pumps messages with DoEvents, so UI-thread continuations
        /// and bindings can run. The final assertion turns a timeout into a failed test instead of
        /// a hang.
        /// </summary>
        internal static void WaitFor(Func<bool> condition)
        {
            var until = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(condition());
        }

        private void Search()
        {
            Click(View(_shell.SearchToolsPanel));
            // Waits until loading has ended and rows exist, so a search that finds nothing times
            // out here.
            WaitFor(() => !Results.IsLoading && Results.Result.Rows.Count > 0);
        }

        private void SelectRows(params int[] rows)
        {
            var grid = View(_shell.ResultsPanel).Controls.OfType<DataGridView>().Single();
            // Grid rows only appear once the results are bound. ClearSelection makes sure that
            // only the given rows end up selected.
            WaitFor(() => grid.Rows.Count > 0);
            grid.ClearSelection();
            foreach (var row in rows)
                grid.Rows[row].Selected = true;
        }

        private int RowOfListPosition(int listPosition)
        {
            var grid = View(_shell.ResultsPanel).Controls.OfType<DataGridView>().Single();
            // Each grid row's DataBoundItem is a DataRowView over the results table, and from it
            // the list position is read.
            return grid.Rows.Cast<DataGridViewRow>().Single(r => (int)((DataRowView)r.DataBoundItem)["IXVANORListPosition"] == listPosition).Index;
        }

        private string[] ResultIds()
        {
            return Results.Result.Rows.Cast<DataRow>().Select(r => (string)r["IXVANORToolId"]).ToArray();
        }

        private static void Click(Control view)
        {
            // Each view must hold exactly one button, or Single throws.
            view.Controls.OfType<Button>().Single().PerformClick();
        }

        private static Control View(Control region)
        {
            // Each region panel holds its view as its first control.
            return region.Controls[0];
        }
    }

    /// <summary>
    /// Under the test host the entry assembly is not the program, so the plug-in is built here as
    /// Initialize builds it, from the plug-in beside the tests.
    /// </summary>
    internal class TestToolManagerBootstrapper : ToolManagerBootstrapper
    {
        public override void Initialize()
        {
            // A second call returns at once, so the plug-in is built only once per instance.
            if (ToolManagerBootstrapper != null) return;
            ToolManagerBootstrapper = new Bootstrapper(ToolManagerForm, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ToolManager.Plugin.dll"), Thread.CurrentThread.CurrentUICulture);
            ToolManagerBootstrapper.Run();
            // The repository is read from the plug-in once it has run.
            CamDataRepository = ToolManagerBootstrapper.GetCamDataRepository();
        }
    }
}
