using System.Collections.Generic;
using IXVANOR.Mapping.Tool.DataContracts.Filters;

namespace IXVANOR.Cam.DataService.Contracts
{
    /// <summary>
    /// Asks for the tools of one class that pass every parameter filter; ParameterIds, when not
    /// empty, names the parameters to deliver with them.
    /// </summary>
    public class RequestFilter
    {
        public string ClassId { get; set; }
        public List<string> ParameterIds { get; set; } = new List<string>();
        public List<ParameterFilter> ParameterFilters { get; set; } = new List<ParameterFilter>();
    }
}
