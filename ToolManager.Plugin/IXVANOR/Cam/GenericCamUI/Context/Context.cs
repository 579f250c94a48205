using System;
using System.Collections.Generic;
using System.Drawing;
using IXVANOR.Cam.GenericCamUI.Enums;
using IXVANOR.CamPlugIn.ToolSearch.Contracts;
using IXVANOR.Mapping.Tool.DataContracts.Filters;
using IXVANOR.Mapping.Tool.DataContracts.Models;

namespace IXVANOR.Cam.GenericCamUI.Context
{
    /// <summary>
    /// The state the views share: the search, the selection and the active tool.
    /// </summary>
    public class GenericCamContext
    {
        public ToolManagerSearchMode ToolManagerSearchMode { get; set; }
        public ToolSelectionMode ToolSelectionMode { get; set; }
        public List<ToolClass> LoadedToolClasses { get; set; } = new List<ToolClass>();
        public string SelectedToolClass { get; set; }
        public List<string> SelectedParameterIds { get; set; } = new List<string>();
        public List<ParameterFilter> SelectedParameterFilters { get; set; }
        public string ActiveToolListId { get; set; }
        public Tool ActiveTool { get; set; }

        /// <summary>
        /// The selected results: tool id and, in the tool list search, list position.
        /// </summary>
        public List<Tuple<string, int?>> SelectedToolIds { get; } = new List<Tuple<string, int?>>();
    }

    /// <summary>
    /// A tool of the results; in the tool list search with its list entry and its list values.
    /// </summary>
    public class ExtendedTool
    {
        public ExtendedTool(Tool tool)
        {
            Tool = tool;
            IsAvailable = true;
        }

        public ExtendedTool(Tool tool, ToolListEntry toolListEntry, bool isAvailable)
        {
            Tool = tool;
            ToolListEntry = toolListEntry;
            IsAvailable = isAvailable;
        }

        public Tool Tool { get; }
        public ToolListEntry ToolListEntry { get; }
        public bool IsAvailable { get; }
        public Dictionary<string, string> MappedToolListParameters { get; } = new Dictionary<string, string>();
    }
}

namespace IXVANOR.Cam.GenericCamUI.Context.Properties
{
    public static class Resources
    {
        /// <summary>
        /// The Copy menu's icon: a blank placeholder.
        /// </summary>
        public static Bitmap CopyToClipboard => new Bitmap(16, 16);
    }
}
