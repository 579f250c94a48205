namespace IXVANOR.Cam.GenericCamUI.Enums
{
    /// <summary>
    /// How the search button searches. The views name one mode several ways; each name of a mode
    /// has that mode's one value.
    /// </summary>
    public enum ToolManagerSearchMode
    {
        FilterSearch,
        FilteredSearch = FilterSearch,
        IdSearch,
        ListSearch,
        ToolListFilterSearch = ListSearch,
        ToolListFilter = ListSearch,
        MagazineMapping = ListSearch,
        LoadedTool
    }

    public enum ToolSelectionMode
    {
        Single,
        Multiple
    }
}
