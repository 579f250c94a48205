/*
 * Builds the columns and rows of a DataTable that shows tool search results in a grid. FillGrid
 * clears the rows and calls ConfigurateColumns, which adds columns for the general parameters and
 * then for the selected tool class's grid parameters. GenerateRows then adds one row per tool. The
 * search mode in the shared context decides both which general classes give columns and how each
 * row is filled. Columns are keyed by parameter id and never added twice, headerTexts is filled as
 * a side output, and both public methods log and show a message box on any exception instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using IXVANOR.Cam.GenericCamUI.Context;
using IXVANOR.Cam.GenericCamUI.Enums;
using IXVANOR.Cam.GenericCamUI.Extensions;
using IXVANOR.CamPlugIn.ToolSearch.Contracts;
using IXVANOR.External.Data.Utilities;
using IXVANOR.External.Data.Utilities.Extensions;
using IXVANOR.External.Logger;
using IXVANOR.GenericCam.TranslationResources;
using IXVANOR.Mapping.Tool.DataContracts.Models;
using Parameter = IXVANOR.CamPlugIn.ToolSearch.Contracts.Parameter;

namespace IXVANOR.Cam.GenericCamUI.ResultsModule
{
    public class DataGridHelper
    {
        /// <summary>
        /// Shared context, read on every call for the current search mode and the loaded tool
        /// classes.
        /// </summary>
        private readonly GenericCamContext _genericCamContext;

        public DataGridHelper(GenericCamContext genericCamContext)
        {
            _genericCamContext = genericCamContext;
        }

        /// <summary>
        /// Only adds columns and never removes any, so columns from earlier calls stay in the
        /// table.
        /// </summary>
        public void ConfigurateColumns(DataTable table, string toolClassFilter, Dictionary<string, string> headerTexts)
        {
            using (new ActivityScope(Logger.Source, "DataGridHelper: Configuring Grid"))
            {
                try
                {
                    if (_genericCamContext.ToolManagerSearchMode.Equals(ToolManagerSearchMode.ToolListFilterSearch))
                    {
                        // Both general classes are merged and sorted together by SortOrder, so
                        // their columns interleave by sort order rather than by class; if neither
                        // class is loaded, no general columns are added.
                        var param = _genericCamContext.LoadedToolClasses
                            .Where(c => c.Id.Equals("GeneralParameters", StringComparison.OrdinalIgnoreCase)
                                        || c.Id.Equals("GeneralToolListParameters", StringComparison.OrdinalIgnoreCase))
                            .SelectMany(c => c.Parameters)
                            .OrderBy(p => p.SortOrder);

                        CreateDataColumns(param, headerTexts, table);

                        // Class columns follow the general ones; a class parameter whose id is
                        // already a column is skipped by CreateDataColumns.
                        ConfigureColumnsForToolClassParameters(table, toolClassFilter, headerTexts);
                    }
                    else
                    {
                        // First throws if no class has the id GeneralParameters; the catch below
                        // then reports it and no columns are added.
                        var toolClassGeneralParameters = _genericCamContext.LoadedToolClasses
                            .First(p => string.Equals(p.Id, "GeneralParameters", StringComparison.OrdinalIgnoreCase))
                            .Parameters
                            .OrderBy(p => p.SortOrder);

                        CreateDataColumns(toolClassGeneralParameters, headerTexts, table);

                        ConfigureColumnsForToolClassParameters(table, toolClassFilter, headerTexts);
                    }
                }
                catch (Exception exception)
                {
                    // The exception is not rethrown, so the table can be left with only part of
                    // its columns.
                    Logger.Error("Error Occurred In DataGridHelper");
                    Logger.Error($"Exception {exception} Occurred With Message:\n{exception.Message}");
                    MessageBox.Show(GenericCamMessageResources.TDMGC0003);
                }
            }
        }

        private void ConfigureColumnsForToolClassParameters(DataTable table, string toolClassFilter, Dictionary<string, string> headerTexts)
        {
            // An unknown or empty toolClassFilter finds no class and adds no columns; the match
            // ignores case, as in FillGrid.
            var toolClass = _genericCamContext.LoadedToolClasses.FirstOrDefault(p => string.Equals(p.Id, toolClassFilter, StringComparison.OrdinalIgnoreCase));

            // Guards against both a missing class and a class whose Parameters is null.
            if (toolClass is { Parameters: not null } && toolClass.Parameters.Any())
            {
                // Only ResultsIncludedInGrid parameters become columns here, so every class column
                // is marked visible.
                var toolClassFilteredParameters = toolClass.Parameters.Where(p => p.ColumnType == ColumnType.ResultsIncludedInGrid)
                    .OrderBy(p => p.SortOrder);

                CreateDataColumns(toolClassFilteredParameters, headerTexts, table);
            }
        }

        public void FillGrid(DataTable table, string toolClassFilter, List<ExtendedTool> toolList, Dictionary<string, string> headertexts)
        {
            using (new ActivityScope(Logger.Source, "DataGridHelper: Filling Grid"))
            {
                try
                {
                    // Only rows are cleared; columns from an earlier tool class filter remain and
                    // stay empty in the new rows.
                    table.Rows.Clear();

                    ConfigurateColumns(table, toolClassFilter, headertexts);

                    // This match ignores case, as in ConfigureColumnsForToolClassParameters, so the
                    // class parameter columns that were built also get their values.
                    var toolClassParameterIds = _genericCamContext.LoadedToolClasses
                        .Where(c => c.Id.Equals(toolClassFilter, StringComparison.OrdinalIgnoreCase))
                        .SelectMany(c => c.Parameters)
                        .Where(p => p.ColumnType == ColumnType.ResultsIncludedInGrid).Select(p => p.Id)
                        .ToList();

                    // The part number is copied from each tool's own parameters too, although it
                    // is not a class parameter; the column lookup in FillToolClassFilterRow
                    // expects a column of this id from the general parameters.
                    toolClassParameterIds.Add("IXVANORPartNumber");

                    // In tool list filter search mode these ids are not used; rows are filled from
                    // the mapped tool list parameters instead.
                    GenerateRows(table, toolList, toolClassParameterIds);
                }
                catch (Exception exception)
                {
                    Logger.Error("Error Occurred In DataGridHelper");
                    Logger.Error($"Exception {exception} Occurred With Message:\n{exception.Message}");

                    // Rows added before the failure stay in the table.
                    MessageBox.Show(GenericCamMessageResources.TDMGC0004);
                }
            }
        }

        /// <summary>
        /// The first parameter with a given id decides the column's type and caption. An id already
        /// in headerTexts keeps its old text there, even though the column caption comes from the
        /// translation. Parameters that are not ResultsIncludedInGrid still get a column with
        /// Visible set to false, so their values can be stored but not shown.
        /// </summary>
        private void CreateDataColumns(IEnumerable<Parameter> parameters, Dictionary<string, string> headerTexts, DataTable table)
        {
            foreach (var parameter in parameters)
            {
                if (!table.Columns.Contains(parameter.Id))
                {
                    // The resolved Type becomes the column DataType, which later decides how
                    // values are converted when rows are filled.
                    var fieldtype = FieldTypeResolver.Convert(parameter.FieldTypeId);
                    var caption = GetTranslationForParameterName(parameter);

                    if (!headerTexts.ContainsKey(parameter.Id))
                    {
                        headerTexts.Add(parameter.Id, caption);
                    }

                    var column = new DataColumn
                    {
                        ColumnName = parameter.Id,
                        Caption = caption,
                        DataType = fieldtype.Type
                    };
                    column.ExtendedProperties.Add("Visible", parameter.ColumnType == ColumnType.ResultsIncludedInGrid);

                    table.Columns.Add(column);
                }
            }
        }

        private void GenerateRows(DataTable table, List<ExtendedTool> tools, List<string> toolClassParameterIds)
        {
            // Tools with the same id end up next to each other, ordered by their unit of measure.
            var sortedTools = tools.OrderBy(t => t.Tool.Id).ThenBy(t => t.Tool.UnitOfMeasure);

            foreach (var extendedTool in sortedTools)
            {
                var row = table.NewRow();
                // The DataRow indexer throws if no column has this name, which FillGrid's handler
                // then reports.
                row["IXVANORToolId"] = extendedTool.Tool.Id;

                if (_genericCamContext.ToolManagerSearchMode.Equals(ToolManagerSearchMode.ToolListFilterSearch))
                {
                    FillToolListFilterRow(table, extendedTool, row);
                }
                else
                {
                    // Unit system and tool type are set only in this mode; tool list rows leave
                    // them empty.
                    row["IXVANORUnitSystem"] = extendedTool.Tool.UnitOfMeasure.ToColumnCaption();
                    row["IXVANORToolType"] = extendedTool.Tool.ToolType.ToColumnCaption();

                    FillToolClassFilterRow(table, toolClassParameterIds, extendedTool, row);
                }

                table.Rows.Add(row);
            }
        }

        /// <summary>
        /// For each id, the first value found on the tool is written in one of three ways. A string
        /// column gets the en-US text, so 12.5 is stored as "12.5" and never "12,5". A column of
        /// the value's exact type gets the value as it is. Any other column logs a warning and
        /// converts through the en-US text, leaving the cell DBNull if that fails. Ids the tool
        /// lacks are skipped silently, and a tool with null or empty parameters fills none of these
        /// cells.
        /// </summary>
        private static void FillToolClassFilterRow(DataTable table, List<string> toolClassParameterIds, ExtendedTool extendedTool, DataRow row)
        {
            if (extendedTool.Tool.Parameters is { } && extendedTool.Tool.Parameters.Any())
            {
                foreach (var id in toolClassParameterIds)
                {
                    if (extendedTool.Tool.Parameters.TryGetFirstValue(id, out var value))
                    {
                        if (value != null)
                        {
                            // The column must exist for every id the tool has a non-null value
                            // for.
                            var columnType = table.Columns[id]!.DataType;

                            if (columnType == typeof(string))
                            {
                                row[id] = Convert.ToString(value, CultureInfo.CreateSpecificCulture("en-US")).EliminateNullValue();
                            }
                            else if (columnType == value.GetType())
                            {
                                row[id] = value;
                            }
                            else
                            {
                                Logger.Warn($"Type mismatch for parameter '{id}' with value '{Convert.ToString(value)}'. Expected column data type: '{Convert.ToString(columnType)}' / Parameter type: '{Convert.ToString(value.GetType())}'");

                                var stringValue = Convert.ToString(value, CultureInfo.CreateSpecificCulture("en-US"));

                                if (stringValue.TryConvertValue(columnType, out var convertedValue))
                                {
                                    row[id] = convertedValue;
                                }
                                else
                                {
                                    Logger.Warn($"Fallback conversion of string value '{stringValue}' for parameter '{id}' to type '{Convert.ToString(columnType)}' failed.'");
                                }
                            }
                        }
                        else
                        {
                            Logger.Warn($"Found empty/null value for parameter '{id}' for tool '{extendedTool.Tool.Id}'");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each mapped key that has no column is skipped. Its value is first converted to the
        /// column type and then written by the same three-way rule as FillToolClassFilterRow, so
        /// the mismatch branch is reached only when that conversion yields a different runtime
        /// type. The tool list entry must be present even though this method reads nothing from it.
        /// </summary>
        private static void FillToolListFilterRow(DataTable table, ExtendedTool extendedTool, DataRow row)
        {
            if (extendedTool.ToolListEntry is { } && extendedTool.MappedToolListParameters is { } && extendedTool.MappedToolListParameters.Any())
            {
                foreach (var mappedToolListProp in extendedTool.MappedToolListParameters.Keys)
                {
                    var column = table.Columns[mappedToolListProp];

                    // A value that fails this first conversion leaves the cell empty and logs no
                    // warning.
                    if (column is { } && extendedTool.MappedToolListParameters[mappedToolListProp].TryConvertValue(column.DataType, out var value))
                    {
                        if (value != null)
                        {
                            var columnType = table.Columns[mappedToolListProp]!.DataType;

                            if (columnType == typeof(string))
                            {
                                row[mappedToolListProp] = Convert.ToString(value, CultureInfo.CreateSpecificCulture("en-US")).EliminateNullValue();
                            }
                            else if (columnType == value.GetType())
                            {
                                row[mappedToolListProp] = value;
                            }
                            else
                            {
                                Logger.Warn($"Type mismatch for parameter '{mappedToolListProp}' with value '{Convert.ToString(value)}'. Expected column data type: '{Convert.ToString(columnType)}' / Parameter type: '{Convert.ToString(value.GetType())}'");

                                var stringValue = Convert.ToString(value, CultureInfo.CreateSpecificCulture("en-US"));

                                if (stringValue.TryConvertValue(columnType, out var convertedValue))
                                {
                                    row[mappedToolListProp] = convertedValue;
                                }
                                else
                                {
                                    Logger.Warn($"Fallback conversion of string value '{stringValue}' for parameter '{mappedToolListProp}' to type '{Convert.ToString(columnType)}' failed.'");
                                }
                            }
                        }
                        else
                        {
                            Logger.Warn($"Found empty/null value for parameter '{mappedToolListProp}' for tool '{extendedTool.Tool.Id}'");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the translation whose key equals the current UI culture name exactly, for example
        /// "de-DE", so an entry keyed only "de" does not match; without one, the parameter id
        /// becomes the caption.
        /// </summary>
        private string GetTranslationForParameterName(Parameter parameter)
        {
            if (parameter.Description is { } && parameter.Description.Translations.Any())
            {
                var translatedText = parameter.Description.Translations.FirstOrDefault(t => t.Key.Equals(System.Threading.Thread.CurrentThread.CurrentUICulture.Name));

                if (translatedText != null)
                {
                    return translatedText.Value;
                }
            }

            return parameter.Id;
        }
    }
}
