using IXVANOR.Mapping.Tool.DataContracts.Models;
using Prism.Events;

namespace IXVANOR.Cam.GenericCamUI.EventManager
{
    /// <summary>Starts the search as the search button does.</summary>
    public class StartSearchEvent : PubSubEvent { }

    /// <summary>Asks the parameter filter views to hand their filters to the context.</summary>
    public class UpdateParameterFiltersEvent : PubSubEvent { }

    /// <summary>Reloads the results of the filtered search.</summary>
    public class RenewResultsViewEvent : PubSubEvent { }

    public class ClearDrawingViewEvent : PubSubEvent { }

    public class ClearToolDetailsViewEvent : PubSubEvent { }

    public class StartToolIdSearchEvent : PubSubEvent { }

    /// <summary>Asks the tool list views to hand their list and filters to the context.</summary>
    public class UpdateToolListFiltersEvent : PubSubEvent { }

    public class ClearRegionsEvent : PubSubEvent { }

    /// <summary>Loads the results of the tool list search.</summary>
    public class StartToolListSearchEvent : PubSubEvent { }

    /// <summary>A tool was selected and is being loaded; the payload is null.</summary>
    public class ToolSelectedEvent : PubSubEvent<object> { }

    /// <summary>The selected tool was loaded: the active tool, or null when loading failed.</summary>
    public class UpdateToolEvent : PubSubEvent<Tool> { }
}
