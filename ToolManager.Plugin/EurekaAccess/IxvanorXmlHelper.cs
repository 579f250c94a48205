/*
 * Writes a tool as an indented UTF-8 XML file named after the tool id and returns its path.
 * Parameters in the SpeedsAndFeeds category are pivoted by GetToolTechnoTable into a table with
 * one row per value index and written as FeedSpeedDataSet elements. All other parameters are
 * written as flat elements named after the parameter id.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;
using IXVANOR.External.Logger;
using IXVANOR.Mapping.Tool.DataContracts.Models;

namespace EurekaAccess
{
    public class IxvanorXmlHelper
    {
        /// <summary>
        /// A row is marked selected="true" when its Key text equals selectedTechnoIndexKey; the
        /// default -1 matches no row whose index is zero or above.
        /// </summary>
        public static string SaveToolAsXml(Tool tool, Configuration config, string folderPath,
            int selectedTechnoIndexKey = -1)
        {
            Logger.WriteLine(System.Diagnostics.TraceEventType.Information,
                "Starting SaveToolAsXml() with tool: " + tool.Id);
            var parameterListGeometry = new List<Parameter>();
            var parameterListSpeedsAndFeeds = new List<Parameter>();
            var toolClassId = tool.ClassId;
            var toolGroupId = tool.GroupId;
            var toolId = tool.Id;
            // The file has no extension, and an existing file with that name is replaced.
            var path = Path.Combine(folderPath, toolId);
            var writer = new XmlTextWriter(path, Encoding.UTF8);
            try
            {
                writer.Formatting = Formatting.Indented;

                writer.WriteStartDocument(false);
                writer.WriteComment("XML Export for Tool: " + toolId);
                writer.WriteComment("CAM ClassID   : " + toolClassId);
                writer.WriteComment("CAM GroupID   : " + toolGroupId);
                writer.WriteStartElement("ToolImport");
                // The namespace declarations are written as plain attributes on the root element.
                writer.WriteAttributeString("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
                writer.WriteAttributeString("xmlns:xsd", "http://www.w3.org/2001/XMLSchema");
                writer.WriteStartElement("tools");
                writer.WriteStartElement("ToolSerializer");
                writer.WriteAttributeString("type", "CAM.ToolImport." + toolClassId);
                // The class id becomes an element name, so an id that is not a valid XML name
                // makes the writer throw.
                writer.WriteStartElement(toolClassId);

                var unit = "Metric";
                // Only Imperial maps to "Imperial"; every other unit value is written as "Metric".
                if (tool.UnitOfMeasure == UnitOfMeasure.Imperial) unit = "Imperial";
                writer.WriteElementString("units", unit);

                foreach (var p in tool.Parameters)
                    if (p.Category == Category.SpeedsAndFeeds)
                        parameterListSpeedsAndFeeds.Add(p);
                    else
                        parameterListGeometry.Add(p);

                // Each non-null value writes its own element, so a parameter with several values
                // repeats its element.
                foreach (var p in parameterListGeometry)
                foreach (var pv in p.Values)
                    if (pv.Value != null)
                    {
                        var value = pv.Value.ToString();
                        // Numeric text has its commas changed to dots, for example "12,5" becomes
                        // "12.5"; text that does not parse is written unchanged.
                        if (decimal.TryParse(value, out _))
                            value = value.Replace(",", ".");
                        writer.WriteElementString(p.Id, value);
                    }

                var toolTechnoTable = new DataTable();
                // The table starts empty, so GetToolTechnoTable creates the Key, TechIndex and
                // TechStep columns and one column per parameter.
                GetToolTechnoTable(ref toolTechnoTable, parameterListSpeedsAndFeeds);
                writer.WriteStartElement("SpeedsAndFeeds");
                for (var row = 0; row < toolTechnoTable.Rows.Count; row++)
                {
                    writer.WriteStartElement("FeedSpeedDataSet");
                    for (var col = 0; col < toolTechnoTable.Columns.Count; col++)
                    {
                        var columnName = toolTechnoTable.Columns[col].ColumnName;
                        // Cells never filled hold DBNull and are written as empty elements.
                        var cell = toolTechnoTable.Rows[row][col].ToString();
                        // Key is column 0, so its attribute is written while the start tag is
                        // still open; if an element came first, the attribute write would throw.
                        if (columnName == "Key")
                        {
                            writer.WriteAttributeString(columnName, cell);
                            if (cell == selectedTechnoIndexKey.ToString())
                                writer.WriteAttributeString("selected", "true");
                        }
                        else
                        {
                            writer.WriteElementString(columnName, cell);
                        }
                    }

                    writer.WriteEndElement();
                }

                writer.WriteEndElement();

                // Closes the class-id element, ToolSerializer, tools and ToolImport in that order.
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.Flush();
            }
            finally
            {
                // Closing in finally releases the file also when a write throws partway, for
                // example on a parameter id that is not a valid XML name.
                writer.Close();
            }

            Logger.WriteLine(System.Diagnostics.TraceEventType.Information, "XML Path: " + path);
            return path;
        }

        /// <summary>
        /// Builds the speeds-and-feeds table: value Index selects the row, parameter id selects the
        /// column, and KeyValue1 and KeyValue2 fill TechIndex and TechStep.
        /// </summary>
        private static void GetToolTechnoTable(ref DataTable table, List<Parameter> parameterListSpeedsAndFeeds)
        {
            var needToAddColumnDefinition = false;
            if (table.Columns.Count == 0)
            {
                needToAddColumnDefinition = true;
                table.Columns.Add("Key", typeof(int));
                table.Columns.Add("TechIndex");
                table.Columns.Add("TechStep");
            }
            else if (!table.Columns.Contains("Key"))
            {
                table.Columns.Add("Key", typeof(int));
                table.Columns["Key"].SetOrdinal(0);
            }

            foreach (var p in parameterListSpeedsAndFeeds)
            {
                var columnName = p.Id;

                // Parameter columns are only added when the table started empty; otherwise the
                // value write below throws for an unknown column.
                if (!table.Columns.Contains(columnName))
                    if (needToAddColumnDefinition)
                        table.Columns.Add(columnName);
                // A failing value, including a null Value, ends only that parameter's loop; later
                // parameters are still processed.
                try
                {
                    foreach (var pv in p.Values)
                    {
                        var valueAsString = pv.Value.ToString();
                        if (decimal.TryParse(valueAsString, out _))
                            valueAsString = valueAsString.Replace(",", ".");
                        var index = pv.Index;
                        var keyValue1 = pv.KeyValue1;
                        var keyValue2 = pv.KeyValue2;
                        // At most one row is added per value, for example index 2 with two rows
                        // present adds the third row.
                        if (table.Rows.Count < index + 1) table.Rows.Add();
                        // Later parameters overwrite TechIndex and TechStep only with non-empty
                        // key values.
                        if (table.Columns.Contains("TechIndex") && !string.IsNullOrEmpty(keyValue1))
                            table.Rows[index]["TechIndex"] = keyValue1;
                        if (table.Columns.Contains("TechStep") && !string.IsNullOrEmpty(keyValue2))
                            table.Rows[index]["TechStep"] = keyValue2;

                        table.Rows[index]["Key"] = index;
                        table.Rows[index][columnName] = valueAsString;
                    }
                }
                catch (Exception ex)
                {
                    Logger.WriteLine(System.Diagnostics.TraceEventType.Warning,
                        "Failed to create ToolTechnoTable for Parameter " + columnName + "\n" + ex.Message);
                }
            }
        }
    }
}
