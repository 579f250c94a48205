using System;
using System.Collections.Generic;
using System.Linq;

namespace IXVANOR.Mapping.Tool.DataContracts.Models
{
    /// <summary>
    /// A tool as the tool data server delivers it.
    /// </summary>
    public class Tool
    {
        public string Id { get; set; }
        public string ClassId { get; set; }
        public string AssetId { get; set; }
        public string GroupId { get; set; }
        public DateTime LastChanged { get; set; }
        public List<Parameter> Parameters { get; set; } = new List<Parameter>();
        public ToolType ToolType { get; set; }
        public UnitOfMeasure UnitOfMeasure { get; set; }
    }

    public class Parameter
    {
        public string Id { get; set; }
        public Category Category { get; set; }
        public bool HiddenFlag { get; set; }
        public List<ParameterValue> Values { get; set; } = new List<ParameterValue>();
    }

    /// <summary>
    /// One value of a parameter. Speeds-and-feeds and list values carry several, told apart by
    /// Index; KeyValue1 and KeyValue2 name the technology index and step of a speeds-and-feeds row.
    /// </summary>
    public class ParameterValue
    {
        public object Value { get; set; }
        public int Index { get; set; }
        public string KeyValue1 { get; set; }
        public string KeyValue2 { get; set; }
    }

    public enum Category
    {
        General,
        SpeedsAndFeeds,
        List
    }

    public enum UnitOfMeasure
    {
        Metric,
        Imperial
    }

    public enum ToolType
    {
        Tool,
        Assembly
    }

    public enum StateNumber
    {
        State1,
        State2
    }

    public class ToolState
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Note { get; set; }
        public StateNumber StateNumber { get; set; }
    }

    public class ToolList
    {
        public string Id { get; set; }
        public List<ToolListEntry> ToolListEntries { get; set; } = new List<ToolListEntry>();
    }

    /// <summary>
    /// An entry of a tool list: a tool map (EntryId is the tool map's id) or a new tool, at its
    /// position in the list.
    /// </summary>
    public class ToolListEntry
    {
        public string EntryId { get; set; }
        public int ListPosition { get; set; }
        public ToolListEntryType Type { get; set; }
    }

    public enum ToolListEntryType
    {
        ToolMap,
        NewTool
    }

    /// <summary>
    /// The list values of a tool list: value Index i of every parameter belongs to one entry,
    /// the one whose position the list-position parameter holds at that index.
    /// </summary>
    public class MappedToolList
    {
        public string Id { get; set; }
        public List<Parameter> Parameters { get; set; } = new List<Parameter>();
    }

    public static class ParameterExtensions
    {
        /// <summary>
        /// The first value of the parameter with this id; false when the tool has no such
        /// parameter or it has no value.
        /// </summary>
        public static bool TryGetFirstValue(this IEnumerable<Parameter> parameters, string id, out object value)
        {
            var first = parameters.FirstOrDefault(p => p.Id == id)?.Values.FirstOrDefault();
            value = first?.Value;
            return first != null;
        }
    }
}
