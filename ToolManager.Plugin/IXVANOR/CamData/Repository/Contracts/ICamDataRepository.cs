using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using IXVANOR.Cam.DataService.Contracts;
using IXVANOR.Mapping.Tool.DataContracts.Models;

namespace IXVANOR.CamData.Repository.Contracts
{
    /// <summary>
    /// The tool data server as the tool manager reads it.
    /// </summary>
    public interface ICamDataRepository
    {
        IReadOnlyCollection<Tool> GetTools(RequestFilter requestFilter);

        Task<IReadOnlyCollection<Tool>> GetToolsAsync(RequestFilter requestFilter);

        Task<Tool> GetToolAsync(string toolId);

        /// <summary>
        /// The tool at this position of the tool list, with the list's values for that position.
        /// </summary>
        Task<Tool> GetToolMergedWithListMappingAsync(string toolListId, int listPosition);

        Task<ToolList> GetToolListAsync(string toolListId);

        Task<MappedToolList> GetMappedToolListAsync(string toolListId);

        /// <summary>
        /// Whether the tool map's tool can be used; an unknown tool map fails with "Bad Request".
        /// </summary>
        Task<bool> IsToolAvailableAsync(string toolMapId);

        List<ToolState> GetToolStates(string toolId);

        /// <summary>
        /// The tool's files as a zip stream.
        /// </summary>
        Stream GetFilePackage(string assetId);
    }
}
