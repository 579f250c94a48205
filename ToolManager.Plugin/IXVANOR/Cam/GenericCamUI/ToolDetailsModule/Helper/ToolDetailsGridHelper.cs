/*
 * Fills a Parameter/Value DataTable with one row for each visible parameter of a tool.
 * ConfigurateGrid first adds any missing columns. It then walks the tool's parameters, skipping
 * list-category and hidden ones, and adds a row holding each parameter's first value. Each row is
 * labelled with a translation for the current UI culture when the loaded tool classes provide one.
 * Rows go in as three positional values (a "HiddenColumn" marker, the label and the value), so the
 * table must already have a leading column for the marker.
 */
namespace IXVANOR.Cam.GenericCamUI.ToolDetailsModule.Helper
{
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Threading;

    using IXVANOR.Cam.GenericCamUI.Context;
    using IXVANOR.CamPlugIn.ToolSearch.Contracts;
    using IXVANOR.Mapping.Tool.DataContracts.Models;

    using IXVANORResources = IXVANOR.GenericCam.TranslationResources.GenericCamScreenResources;

    public class ToolDetailsGridHelper
    {
        /// <summary>
        /// Supplies LoadedToolClasses, the only source of translated parameter labels here.
        /// </summary>
        private readonly GenericCamContext _genericCamContext;

        public ToolDetailsGridHelper(GenericCamContext genericCamContext)
        {
            _genericCamContext = genericCamContext;
        }

        /// <summary>
        /// Rows are appended without clearing the table, so earlier rows stay unless they were
        /// removed first, as the view's CleanUp does.
        /// </summary>
        public void ConfigurateGrid(DataTable table, Tool tool)
        {
            List<DataColumn> columns = CreateColumns();
            GenerateColumns(table, columns);
            GenerateRows(table, tool);
        }

        private List<DataColumn> CreateColumns()
        {
            return new List<DataColumn> { new DataColumn("Parameter"), new DataColumn("Value") };
        }

        private void GenerateColumns(DataTable table, List<DataColumn> columns)
        {
            foreach (DataColumn column in columns)
            {
                // Checking by name lets repeated calls skip columns already present, since adding
                // a second column with the same name would throw.
                if (!table.Columns.Contains(column.ColumnName))
                {
                    table.Columns.Add(column);
                }
            }
        }

        private void GenerateRows(DataTable table, Tool tool)
        {
            foreach (var parameter in tool.Parameters.Where(p => p.Category != Category.List && !p.HiddenFlag))
            {
                var parameterValue = parameter.Values.FirstOrDefault();
                var parameterWithTranslations = GetParameterWithTranslations(tool, parameter);

                // The parameter Id is the fallback label when no translation is found.
                var columnName = parameter.Id;
                if (parameterWithTranslations != null)
                {
                    // Only an exact culture-name match counts: with UI culture "de-DE", a key "de"
                    // is not used and the row keeps parameter.Id.
                    var translation = parameterWithTranslations.Description.Translations.FirstOrDefault(t => t.Key.Equals(Thread.CurrentThread.CurrentUICulture.Name));

                    if (translation != null)
                    {
                        columnName = translation.Value;
                    }
                }

                AddParameterRow(table, columnName, parameterValue);
            }
        }

        private CamPlugIn.ToolSearch.Contracts.Parameter GetParameterWithTranslations(Tool tool, Mapping.Tool.DataContracts.Models.Parameter parameter)
        {
            // Returns the projection for the first class whose Id matches, so if that class lacks
            // the parameter, the result is null without looking at later matches.
            return _genericCamContext.LoadedToolClasses
              .Where(t => t.Id.Equals(tool.ClassId))
              .Select(c => c.Parameters.FirstOrDefault(p => p.Id.Equals(parameter.Id) && p.Description != null && p.Description.Translations.Any())).FirstOrDefault();
        }

        private static void AddParameterRow(DataTable table, string parameterName, ParameterValue parameterValue)
        {
            // A null ParameterValue adds no row, a null Value adds a row with an empty value cell,
            // and a value whose text is "-2147483648" adds no row either.
            if (parameterValue != null && parameterValue.Value != null && !parameterValue.Value.ToString().Equals("-2147483648"))
            {
                table.Rows.Add("HiddenColumn", parameterName, parameterValue.Value.ToString());
            }
            else if (parameterValue != null && parameterValue.Value == null)
            {
                table.Rows.Add("HiddenColumn", parameterName, string.Empty);
            }
        }
    }
}
