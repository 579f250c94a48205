// Stand-in for the tool data server, which is not to be had here: an ICamDataRepository over the
// plain files of a data folder (Tools.xml, ToolLists.xml, and Assets/<AssetId>/ with each tool's
// files, zipped on request). It reads the files anew on every call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using Ionic.Zip;
using IXVANOR.Cam.DataService.Contracts;
using IXVANOR.CamData.Repository.Contracts;
using IXVANOR.Mapping.Tool.DataContracts.Models;

namespace CamDataServer
{
    public class FileCamDataRepository : ICamDataRepository
    {
        private readonly string _dataFolder;

        public FileCamDataRepository(string dataFolder)
        {
            _dataFolder = dataFolder;
        }

        public IReadOnlyCollection<Tool> GetTools(RequestFilter requestFilter)
        {
            var tools = LoadTools().Where(t => t.ClassId == requestFilter.ClassId)
                .Where(t => requestFilter.ParameterFilters == null || requestFilter.ParameterFilters.All(f =>
                    t.Parameters.Any(p => p.Id == f.ParameterId && p.Values.Any(v =>
                        string.Equals(Convert.ToString(v.Value, CultureInfo.InvariantCulture), f.Value, StringComparison.OrdinalIgnoreCase)))))
                .ToList();
            if (requestFilter.ParameterIds != null && requestFilter.ParameterIds.Any())
                tools.ForEach(t => t.Parameters = t.Parameters.Where(p => requestFilter.ParameterIds.Contains(p.Id)).ToList());
            return tools;
        }

        public Task<IReadOnlyCollection<Tool>> GetToolsAsync(RequestFilter requestFilter)
        {
            return Task.Run(() => GetTools(requestFilter));
        }

        public Task<Tool> GetToolAsync(string toolId)
        {
            return Task.Run(() => FindTool(toolId));
        }

        public Task<Tool> GetToolMergedWithListMappingAsync(string toolListId, int listPosition)
        {
            return Task.Run(() =>
            {
                var list = FindToolList(toolListId);
                var entry = ReadToolList(list).ToolListEntries.First(e => e.ListPosition == listPosition);
                var tool = FindTool(entry.EntryId);
                var mapping = list.Element("MappedList");
                var mappedParameters = mapping.Elements("Parameter").Select(ReadParameter).ToList();
                var index = mappedParameters.First(p => p.Id == (string)mapping.Attribute("PositionParameterId"))
                    .Values.First(v => Convert.ToInt32(v.Value) == listPosition).Index;

                foreach (var mapped in mappedParameters)
                {
                    tool.Parameters.RemoveAll(p => p.Id == mapped.Id);
                    tool.Parameters.Add(new Parameter
                    {
                        Id = mapped.Id,
                        Category = Category.List,
                        Values = mapped.Values.Where(v => v.Index == index).Select(v => new ParameterValue { Value = v.Value }).ToList()
                    });
                }
                return tool;
            });
        }

        public Task<ToolList> GetToolListAsync(string toolListId)
        {
            return Task.Run(() => ReadToolList(FindToolList(toolListId)));
        }

        public Task<MappedToolList> GetMappedToolListAsync(string toolListId)
        {
            return Task.Run(() =>
            {
                var mapping = FindToolList(toolListId).Element("MappedList");
                return new MappedToolList
                {
                    Id = (string)mapping.Attribute("Id"),
                    Parameters = mapping.Elements("Parameter").Select(ReadParameter).ToList()
                };
            });
        }

        /// <summary>
        /// As the server does, an unknown tool map is a bad request.
        /// </summary>
        public Task<bool> IsToolAvailableAsync(string toolMapId)
        {
            return Task.Run(() =>
            {
                if (ToolElements().All(t => (string)t.Attribute("Id") != toolMapId))
                    throw new InvalidOperationException("Bad Request: tool map " + toolMapId + " not found");
                return true;
            });
        }

        public List<ToolState> GetToolStates(string toolId)
        {
            return ToolElement(toolId).Elements("State").Select(s => new ToolState
            {
                Id = (string)s.Attribute("Id"),
                Name = (string)s.Attribute("Name"),
                Note = (string)s.Attribute("Note"),
                StateNumber = ReadEnum<StateNumber>(s, "StateNumber")
            }).ToList();
        }

        public Stream GetFilePackage(string assetId)
        {
            var package = new MemoryStream();
            using (var zip = new ZipFile())
            {
                zip.AddDirectory(Path.Combine(_dataFolder, "Assets", assetId));
                zip.Save(package);
            }
            package.Position = 0;
            return package;
        }

        private IEnumerable<XElement> ToolElements()
        {
            return XDocument.Load(Path.Combine(_dataFolder, "Tools.xml")).Root.Elements("Tool");
        }

        private XElement ToolElement(string toolId)
        {
            return ToolElements().FirstOrDefault(t => (string)t.Attribute("Id") == toolId)
                   ?? throw new KeyNotFoundException("Tool " + toolId + " not found");
        }

        private Tool FindTool(string toolId)
        {
            return ReadTool(ToolElement(toolId));
        }

        private List<Tool> LoadTools()
        {
            return ToolElements().Select(ReadTool).ToList();
        }

        private XElement FindToolList(string toolListId)
        {
            return XDocument.Load(Path.Combine(_dataFolder, "ToolLists.xml")).Root.Elements("ToolList")
                       .FirstOrDefault(l => (string)l.Attribute("Id") == toolListId)
                   ?? throw new KeyNotFoundException("Tool list " + toolListId + " not found");
        }

        private static Tool ReadTool(XElement element)
        {
            return new Tool
            {
                Id = (string)element.Attribute("Id"),
                ClassId = (string)element.Attribute("ClassId"),
                AssetId = (string)element.Attribute("AssetId"),
                GroupId = (string)element.Attribute("GroupId"),
                LastChanged = DateTime.Parse((string)element.Attribute("LastChanged"), CultureInfo.InvariantCulture),
                ToolType = ReadEnum<ToolType>(element, "ToolType"),
                UnitOfMeasure = ReadEnum<UnitOfMeasure>(element, "UnitOfMeasure"),
                Parameters = element.Elements("Parameter").Select(ReadParameter).ToList()
            };
        }

        private static ToolList ReadToolList(XElement element)
        {
            return new ToolList
            {
                Id = (string)element.Attribute("Id"),
                ToolListEntries = element.Elements("Entry").Select(e => new ToolListEntry
                {
                    EntryId = (string)e.Attribute("EntryId"),
                    ListPosition = (int)e.Attribute("ListPosition"),
                    Type = ReadEnum<ToolListEntryType>(e, "Type")
                }).ToList()
            };
        }

        private static Parameter ReadParameter(XElement element)
        {
            return new Parameter
            {
                Id = (string)element.Attribute("Id"),
                Category = ReadEnum<Category>(element, "Category"),
                HiddenFlag = (bool?)element.Attribute("HiddenFlag") ?? false,
                Values = element.Elements("Value").Select(v => new ParameterValue
                {
                    Value = ReadValue(v),
                    Index = (int?)v.Attribute("Index") ?? 0,
                    KeyValue1 = (string)v.Attribute("KeyValue1"),
                    KeyValue2 = (string)v.Attribute("KeyValue2")
                }).ToList()
            };
        }

        /// <summary>
        /// A value typed by its Type attribute (double, int, bool), else text; an empty element with
        /// Null="true" is a null value.
        /// </summary>
        private static object ReadValue(XElement value)
        {
            if ((bool?)value.Attribute("Null") == true)
                return null;
            switch ((string)value.Attribute("Type"))
            {
                case "double": return double.Parse(value.Value, CultureInfo.InvariantCulture);
                case "int": return int.Parse(value.Value, CultureInfo.InvariantCulture);
                case "bool": return bool.Parse(value.Value);
                default: return value.Value;
            }
        }

        private static T ReadEnum<T>(XElement element, string attribute) where T : struct
        {
            var text = (string)element.Attribute(attribute);
            return text == null ? default(T) : (T)Enum.Parse(typeof(T), text);
        }
    }
}
