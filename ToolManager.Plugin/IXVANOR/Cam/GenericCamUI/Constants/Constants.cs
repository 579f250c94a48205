namespace IXVANOR.Cam.GenericCamUI.Constants
{
    /// <summary>
    /// The four regions of the shell.
    /// </summary>
    public static class RegionNames
    {
        public const string SearchToolsRegion = "SearchToolsRegion";
        public const string ResultsRegion = "ResultsRegion";
        public const string ToolDetailsRegion = "ToolDetailsRegion";
        public const string NavigationRegion = "NavigationRegion";
    }

    public static class StringConstants
    {
        /// <summary>
        /// Tool classes of ToolClassesAndParameters.xml: the columns of every search, and those
        /// added in the tool list search.
        /// </summary>
        public const string GeneralParameters = "GeneralParameters";
        public const string GeneralToolListParameters = "GeneralToolListParameters";
        public const string IsToolListPositionParameter = "IsToolListPositionParameter";

        /// <summary>
        /// Keys of the appSettings of ToolManager.Plugin.dll.config.
        /// </summary>
        public const string ToolSelectionModeSettingsKey = "ToolSelectionMode";
        public const string ToolManagerSearchModeSettingsKey = "ToolManagerSearchMode";
        public const string SelectedToolClassSettingsKey = "SelectedToolClass";
        public const string ActiveToolListIdSettingsKey = "ActiveToolListId";
        public const string CamDataFolderSettingsKey = "CamDataFolder";

        public const string ToolClassesAndParametersFileName = "ToolClassesAndParameters.xml";
    }
}
