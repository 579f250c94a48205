/*
 * Checks that a tool is written into the pick-up folder. A sample tool loaded from the repository
 * goes through ImportToolHelper and must leave its files and its XML in the folder. A hand-built
 * tool goes straight through IxvanorXmlHelper.SaveToolAsXml to pin down how values are written.
 * The progress-dialog tests in ToolManagerTests also use PickUpFolder: they delete a file in it
 * and then expect that file back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using CamDataServer;
using EurekaAccess;
using IXVANOR.Mapping.Tool.DataContracts.Models;
using ToolManager.Plugin;
using Xunit;

namespace ToolManager.Tests
{
    public class ImportTests
    {
        /// <summary>
        /// A fixed folder under the user's temp path, not one per run, so files written by earlier
        /// runs remain. A test that must prove a fresh write deletes its file first.
        /// </summary>
        internal static readonly string PickUpFolder = Path.Combine(Path.GetTempPath(), "Dorlerex", "IXVANOR2Eureka");

        [Fact]
        public async Task ImportingASampleToolPutsItsFilesAndItsXmlIntoThePickUpFolder()
        {
            // Sample tools are read from the CamData folder under the test's base directory.
            var repository = new FileCamDataRepository(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CamData"));
            var tool = await repository.GetToolAsync("EM-1001");

            Assert.True(new ImportToolHelper(repository).ImportTool(tool, null));

            Assert.True(File.Exists(Path.Combine(PickUpFolder, "EM-1001.stl")));
            Assert.True(File.Exists(Path.Combine(PickUpFolder, "holder.txt")));
            // The XML goes to a file named by the tool id with no extension, beside the .stl and
            // holder files, and its tool element is named after the tool's class.
            var toolElement = XDocument.Load(Path.Combine(PickUpFolder, "EM-1001")).Descendants("EndMill").Single();
            Assert.Equal("Metric", toolElement.Element("units").Value);
            Assert.Equal("72.5", toolElement.Element("OverallLength").Value);
            // The sample tool has two speed-and-feed rows, and each becomes one FeedSpeedDataSet
            // element.
            Assert.Equal(2, toolElement.Element("SpeedsAndFeeds").Elements("FeedSpeedDataSet").Count());
        }

        [Fact]
        public void TheToolXmlTurnsDecimalCommasIntoDotsAndKeysRowsByValueIndex()
        {
            // The values mix a decimal comma, a comma-separated list, a null value, and two
            // indexed speed-and-feed rows in which the second row's feed is null, so every case
            // asserted below is present.
            var tool = new Tool
            {
                Id = "XML-1", ClassId = "Drill", UnitOfMeasure = UnitOfMeasure.Imperial,
                Parameters = new List<Parameter>
                {
                    Parameter("Diameter", Category.General, new ParameterValue { Value = "12,5" }),
                    Parameter("Coating", Category.General, new ParameterValue { Value = "TiN,TiAlN" }),
                    Parameter("Comment", Category.General, new ParameterValue { Value = null }),
                    Parameter("Speed", Category.SpeedsAndFeeds,
                        new ParameterValue { Value = 90.5, Index = 0, KeyValue1 = "1", KeyValue2 = "Drilling" },
                        new ParameterValue { Value = 80, Index = 1, KeyValue1 = "2" }),
                    Parameter("Feed", Category.SpeedsAndFeeds,
                        new ParameterValue { Value = 0.1, Index = 0 },
                        new ParameterValue { Value = null, Index = 1 })
                }
            };
            // A random folder keeps this test out of the shared pick-up folder. It is deleted as
            // soon as the file is loaded, before any assertion can fail.
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);

            // SaveToolAsXml returns the path of the file it wrote, which XDocument.Load reads
            // back.
            var toolElement = XDocument.Load(IxvanorXmlHelper.SaveToolAsXml(tool, null, folder)).Descendants("Drill").Single();
            Directory.Delete(folder, true);

            Assert.Equal("Imperial", toolElement.Element("units").Value);
            // "12,5" comes back as "12.5", while the list text "TiN,TiAlN" keeps its comma.
            Assert.Equal("12.5", toolElement.Element("Diameter").Value);
            Assert.Equal("TiN,TiAlN", toolElement.Element("Coating").Value);
            // A general parameter whose only value is null writes no element at all.
            Assert.Null(toolElement.Element("Comment"));
            var rows = toolElement.Element("SpeedsAndFeeds").Elements("FeedSpeedDataSet").ToList();
            // Rows are keyed by ParameterValue.Index. KeyValue1 and KeyValue2 become TechIndex and
            // TechStep, and Speed and Feed values with the same index land in the same row.
            Assert.Equal(new[] { "0", "1" }, rows.Select(r => r.Attribute("Key").Value));
            Assert.Equal(new[] { "1", "Drilling", "90.5", "0.1" },
                new[] { "TechIndex", "TechStep", "Speed", "Feed" }.Select(name => rows[0].Element(name).Value));
            Assert.Equal("80", rows[1].Element("Speed").Value);
            // Inside a row a null value still gives its element, left empty, unlike the general
            // Comment parameter above.
            Assert.Equal("", rows[1].Element("Feed").Value);
        }

        /// <summary>
        /// Keeps the values in the order given, so a test controls which value comes first.
        /// </summary>
        private static Parameter Parameter(string id, Category category, params ParameterValue[] values)
        {
            return new Parameter { Id = id, Category = category, Values = values.ToList() };
        }
    }
}
