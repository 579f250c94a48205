namespace IXVANOR.Cam.GenericCamUI.Enums
{
    /// <summary>
    /// How the search button searches.
    /// </summary>
    public enum ToolManagerSearchMode
    {
        FilterSearch,
        IdSearch,
        ToolListFilterSearch,
        LoadedTool
    }

    public enum ToolSelectionMode
    {
        Single,
        Multiple
    }
}
