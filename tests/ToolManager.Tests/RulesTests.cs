/*
 * Checks how the loaded tool classes shape the results grid and the tool details, and which events
 * the search button publishes in each search mode. One shared GenericCamContext holds a
 * GeneralParameters class and a Drill class. DataGridHelper merges the two into the grid's
 * columns, and ToolDetailsGridHelper uses them to caption and filter detail rows.
 * SearchToolsViewModel is run against a Prism EventAggregator whose subscribers record each event
 * by name.
 */
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using IXVANOR.Cam.GenericCamUI.Context;
using IXVANOR.Cam.GenericCamUI.Enums;
using IXVANOR.Cam.GenericCamUI.EventManager;
using IXVANOR.Cam.GenericCamUI.ResultsModule;
using IXVANOR.Cam.GenericCamUI.SearchToolsModule.ViewModels;
using IXVANOR.Cam.GenericCamUI.ToolDetailsModule.Helper;
using IXVANOR.CamPlugIn.ToolSearch.Contracts;
using IXVANOR.Mapping.Tool.DataContracts.Models;
using Prism.Events;
using Xunit;
using ClassParameter = IXVANOR.CamPlugIn.ToolSearch.Contracts.Parameter;
using Parameter = IXVANOR.Mapping.Tool.DataContracts.Models.Parameter;

namespace ToolManager.Tests
{
    public class RulesTests
    {
        /// <summary>
        /// Every column order, caption, visibility and type asserted below comes from these
        /// entries. SortOrder orders parameters within a class, FieldTypeId picks the column type
        /// (2 gives double), and a "de" translation supplies the German caption. A ColumnType.None
        /// entry is added but hidden in GeneralParameters, yet left out entirely in Drill.
        /// </summary>
        private static readonly GenericCamContext Context = new GenericCamContext
        {
            LoadedToolClasses = new List<ToolClass>
            {
                new ToolClass { Id = "GeneralParameters", Parameters = new List<ClassParameter>
                {
                    ClassParameter("IXVANORPartNumber", 4, 1, ColumnType.None),
                    ClassParameter("IXVANORToolId", 1, 1, ColumnType.ResultsIncludedInGrid, new Translation { Key = "de", Value = "Werkzeug-ID" }),
                    ClassParameter("IXVANORUnitSystem", 2, 1, ColumnType.ResultsIncludedInGrid),
                    ClassParameter("IXVANORToolType", 3, 1, ColumnType.ResultsIncludedInGrid)
                } },
                new ToolClass { Id = "Drill", Parameters = new List<ClassParameter>
                {
                    ClassParameter("PointAngle", 11, 2, ColumnType.ResultsIncludedInGrid),
                    ClassParameter("Diameter", 10, 2, ColumnType.ResultsIncludedInGrid, new Translation { Key = "de", Value = "Durchmesser" }),
                    ClassParameter("Coating", 12, 1, ColumnType.ResultsIncludedInGrid),
                    ClassParameter("CuttingSpeed", 13, 2, ColumnType.None)
                } }
            }
        };

        [Fact]
        public void TheResultsGridTakesItsColumnsCaptionsAndVisibilityFromTheToolClasses()
        {
            var table = new DataTable();
            var headerTexts = new Dictionary<string, string>();
            // The UI culture is switched to "de" so the German translations are picked, and it is
            // restored straight after the call, before the assertions.
            var culture = Thread.CurrentThread.CurrentUICulture;
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("de");

            // An empty tool list still builds every column, so the columns come from the classes
            // alone.
            new DataGridHelper(Context).FillGrid(table, "Drill", new List<ExtendedTool>(), headerTexts);
            Thread.CurrentThread.CurrentUICulture = culture;

            // GeneralParameters come first by SortOrder (ToolId 1, UnitSystem 2, ToolType 3,
            // PartNumber 4), then Drill by SortOrder (Diameter 10, PointAngle 11, Coating 12).
            // CuttingSpeed at 13 is missing because of its ColumnType.None.
            Assert.Equal(new[] { "IXVANORToolId", "IXVANORUnitSystem", "IXVANORToolType", "IXVANORPartNumber", "Diameter", "PointAngle", "Coating" },
                table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal("Werkzeug-ID", table.Columns["IXVANORToolId"].Caption);
            // headerTexts holds the translated caption where one exists, and otherwise the
            // parameter id itself, as PointAngle shows.
            Assert.Equal("Durchmesser", headerTexts["Diameter"]);
            Assert.Equal("PointAngle", headerTexts["PointAngle"]);
            Assert.Equal(false, table.Columns["IXVANORPartNumber"].ExtendedProperties["Visible"]);
            Assert.Equal(true, table.Columns["Diameter"].ExtendedProperties["Visible"]);
            // Diameter's FieldTypeId of 2 makes the column a double column.
            Assert.Equal(typeof(double), table.Columns["Diameter"].DataType);
        }

        [Fact]
        public void TheResultsGridConvertsValuesToItsColumnTypes()
        {
            var table = new DataTable();
            // The unit system and tool type are set as tool properties, not as parameters, yet
            // they fill the general grid columns.
            var tool = new Tool
            {
                Id = "DR-1", ClassId = "Drill", UnitOfMeasure = UnitOfMeasure.Imperial, ToolType = ToolType.Assembly,
                Parameters = new List<Parameter>
                {
                    Parameter("IXVANORPartNumber", "P-1"),
                    Parameter("Diameter", 8),
                    Parameter("PointAngle", 118.5),
                    Parameter("Coating", -2147483648)
                }
            };

            new DataGridHelper(Context).FillGrid(table, "Drill", new List<ExtendedTool> { new ExtendedTool(tool) }, new Dictionary<string, string>());

            var row = table.Rows.Cast<DataRow>().Single();
            // These two columns hold the names of the tool's UnitOfMeasure and ToolType values as
            // text.
            Assert.Equal("Imperial", row["IXVANORUnitSystem"]);
            Assert.Equal("Assembly", row["IXVANORToolType"]);
            Assert.Equal("P-1", row["IXVANORPartNumber"]);
            // The integer 8 is converted to the double column type, so it reads back as 8.0.
            Assert.Equal(8.0, row["Diameter"]);
            Assert.Equal(118.5, row["PointAngle"]);
            // In the text column Coating, int.MinValue comes out as empty text, the same blanking
            // that UtilitiesTests checks on EliminateNullValue.
            Assert.Equal("", row["Coating"]);
        }

        [Fact]
        public void ToolDetailsLeaveOutHiddenListAndMissingValues()
        {
            var table = new DataTable();
            // ConfigurateGrid gets a table that already has a column. The rows are read back only
            // through its Parameter and Value columns.
            table.Columns.Add("HiddenColumn");
            // Each parameter meets a different rule. Diameter shows with its German caption,
            // PointAngle holds int.MinValue and is dropped, and Coating's null value stays with an
            // empty value. StorageCode is hidden, Pocket is a List parameter, and Length has no
            // values, so all three are dropped.
            var tool = new Tool
            {
                Id = "DR-1", ClassId = "Drill",
                Parameters = new List<Parameter>
                {
                    Parameter("Diameter", 8.5),
                    Parameter("PointAngle", -2147483648),
                    Parameter("Coating", null),
                    new Parameter { Id = "StorageCode", HiddenFlag = true, Values = { new ParameterValue { Value = "R1" } } },
                    new Parameter { Id = "Pocket", Category = Category.List, Values = { new ParameterValue { Value = 3 } } },
                    new Parameter { Id = "Length" }
                }
            };
            var culture = Thread.CurrentThread.CurrentUICulture;
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("de");

            new ToolDetailsGridHelper(Context).ConfigurateGrid(table, tool);
            Thread.CurrentThread.CurrentUICulture = culture;

            Assert.Equal(new[] { "Durchmesser=8.5", "Coating=" },
                table.Rows.Cast<DataRow>().Select(r => r["Parameter"] + "=" + r["Value"]));
        }

        /// <summary>
        /// Each mode publishes a fixed sequence of events. LoadedTool publishes none of the
        /// recorded ones, so the joined text is empty.
        /// </summary>
        [Theory]
        [InlineData(ToolManagerSearchMode.FilterSearch, "UpdateParameterFilters RenewResultsView ClearDrawingView ClearToolDetailsView")]
        [InlineData(ToolManagerSearchMode.IdSearch, "StartToolIdSearch")]
        [InlineData(ToolManagerSearchMode.ToolListFilterSearch, "UpdateToolListFilters ClearRegions StartToolListSearch")]
        [InlineData(ToolManagerSearchMode.LoadedTool, "")]
        public void TheSearchButtonPublishesTheEventsOfItsMode(ToolManagerSearchMode mode, string expected)
        {
            var eventAggregator = new EventAggregator();
            var published = new List<string>();
            // Subscribe with a plain action handles the event on the publisher's thread, so names
            // are added synchronously in publish order. Each name drops "Event" to match the
            // expected text.
            void Record<TEvent>() where TEvent : PubSubEvent, new() =>
                eventAggregator.GetEvent<TEvent>().Subscribe(() => published.Add(typeof(TEvent).Name.Replace("Event", "")));
            Record<UpdateParameterFiltersEvent>();
            Record<RenewResultsViewEvent>();
            Record<ClearDrawingViewEvent>();
            Record<ClearToolDetailsViewEvent>();
            Record<StartToolIdSearchEvent>();
            Record<UpdateToolListFiltersEvent>();
            Record<ClearRegionsEvent>();
            Record<StartToolListSearchEvent>();

            // A fresh context for each case holds nothing but the mode under test.
            new SearchToolsViewModel(eventAggregator, new GenericCamContext { ToolManagerSearchMode = mode }).SearchButtonClicked();

            Assert.Equal(expected, string.Join(" ", published));
        }

        /// <summary>
        /// With no translations the description gets an empty list, and the caption falls back to
        /// the parameter id.
        /// </summary>
        private static ClassParameter ClassParameter(string id, int sortOrder, int fieldTypeId, ColumnType columnType, params Translation[] translations)
        {
            return new ClassParameter
            {
                Id = id, SortOrder = sortOrder, FieldTypeId = fieldTypeId, ColumnType = columnType,
                Description = new Description { Translations = translations.ToList() }
            };
        }

        /// <summary>
        /// The parameter gets one value with no category or index, which counts as a general
        /// parameter in the grids.
        /// </summary>
        private static Parameter Parameter(string id, object value)
        {
            return new Parameter { Id = id, Values = { new ParameterValue { Value = value } } };
        }
    }
}
