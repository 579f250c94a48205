/*
 * Loads tools for a results grid according to GenericCamContext.ToolManagerSearchMode, wraps each
 * one as an ExtendedTool, and hands them with the shared Result table to DataGridHelper.FillGrid.
 * FilterSearch queries the repository with a RequestFilter built from the selected class,
 * parameter ids and filters. LoadedTool shows only the context's active tool. ToolListFilterSearch
 * walks the active tool list, keeps the ToolMap entries and attaches each one's values from the
 * mapped tool list at the same list position. Selecting a single tool publishes ToolSelectedEvent,
 * then fetches the full tool into GenericCamContext.ActiveTool and publishes UpdateToolEvent.
 */
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using IXVANOR.Cam.DataService.Contracts;
using IXVANOR.Cam.GenericCamUI.Constants;
using IXVANOR.Cam.GenericCamUI.Context;
using IXVANOR.Cam.GenericCamUI.EventManager;
using IXVANOR.Cam.GenericCamUI.Enums;
using IXVANOR.Cam.GenericCamUI.Helpers;
using IXVANOR.CamData.Repository.Contracts;
using IXVANOR.External.Logger;
using IXVANOR.GenericCam.TranslationResources;
using IXVANOR.Mapping.Tool.DataContracts.Filters;
using IXVANOR.Mapping.Tool.DataContracts.Models;
using System.Windows.Forms;

namespace IXVANOR.Cam.GenericCamUI.ResultsModule.ViewModels
{
    public class ResultsViewModel : NotifyPropertyChanged
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly ICamDataRepository _camDataRepository;
        private List<ExtendedTool> _loadedToolList;
        private readonly DataGridHelper _dataGridHelper;
        private bool _isLoading;

        public GenericCamContext GenericCamContext { get; set; } //set in reflected constructor
        /// <summary>
        /// Created once in the constructor and never reassigned here; the same instance goes to
        /// FillGrid after every load.
        /// </summary>
        public DataTable Result { get; set; }
        public Dictionary<string, string> Headertexts { get; set; }

        public bool IsLoading
        {
            get { return _isLoading; }
            // Goes through SetField rather than assigning the field directly; LoadTools uses this
            // flag to refuse overlapping loads.
            set { SetField(ref _isLoading, value, "IsLoading"); }
        }

        public List<ExtendedTool> LoadedToolList
        {
            get { return _loadedToolList; }
        }
        
        /// <summary>
        /// All dependencies are stored, and the result containers start empty, before the settings
        /// read, so the object is usable even if that read fails.
        /// </summary>
        public ResultsViewModel(IEventAggregator eventAggregator, ICamDataRepository camDataRepository, GenericCamContext genericCamContext, DataGridHelper dataGridHelper, AppSettingsHelper appSettingsHelper)
        {
            _eventAggregator = eventAggregator;
            _camDataRepository = camDataRepository;
            GenericCamContext = genericCamContext;
            _dataGridHelper = dataGridHelper;
            Result = new DataTable();
            _loadedToolList = new List<ExtendedTool>();
            Headertexts = new Dictionary<string, string>();

            try
            {
                // A missing or unparsable setting is only logged, so
                // GenericCamContext.ToolSelectionMode keeps whatever value it already had.
                genericCamContext.ToolSelectionMode = appSettingsHelper.GetEnumValue<ToolSelectionMode>(StringConstants.ToolSelectionModeSettingsKey);
            }
            catch (Exception e)
            {
                Logger.Error("Error Occurred While Reading ToolSelectionMode From App.config");
                Logger.Error($"Exception {e} Occurred With Message:\n{e.Message}");
            }
        }

        public async Task LoadTools()
        {
            // A call made while a load is running returns at once without reloading.
            if (!IsLoading)
            {
                IsLoading = true;
                _loadedToolList.Clear();
                await LoadToolsAndFillResultTable();
                // LoadToolsAndFillResultTable catches exceptions from its body, so the flag is
                // also reset after a failed load.
                IsLoading = false;
            }
        }
        
        #region Private Management Mode Functions

        private async Task LoadToolsAndFillResultTable()
        {
            using (new ActivityScope(Logger.Source, "ResultsViewModel: Loading Tools"))
            {
                try
                {
                    _loadedToolList = new List<ExtendedTool>();

                    if (GenericCamContext.ToolManagerSearchMode.Equals(ToolManagerSearchMode.FilterSearch))
                    {
                        var loadResults = await LoadResults();
                        foreach (var tool in loadResults)
                        {
                            _loadedToolList.Add(new ExtendedTool(tool));
                        }
                    }
                    else
                    {
                        // A mode that matches none of the three branches leaves the list empty,
                        // and FillGrid still runs with it.
                        if (GenericCamContext.ToolManagerSearchMode.Equals(ToolManagerSearchMode.LoadedTool))
                        {
                            //Add active tool so that the current miller tool will be shown incl. potential mapping
                            _loadedToolList.Add(new ExtendedTool(GenericCamContext.ActiveTool));
                        }
                        else if (GenericCamContext.ToolManagerSearchMode.Equals(ToolManagerSearchMode.ToolListFilterSearch))
                        {
                            await LoadToolsForToolListFilterSearch();
                            // Set after the list entries are loaded, so FillGrid receives
                            // GeneralParameters as the class in this mode.
                            GenericCamContext.SelectedToolClass = StringConstants.GeneralParameters;
                        }
                    }

                    // Inside the try, so after any failure above the grid is not refilled and
                    // keeps its previous content.
                    _dataGridHelper.FillGrid(Result, GenericCamContext.SelectedToolClass, _loadedToolList, Headertexts);  // create a datatable object representing the search result
                }
                catch (Exception e)
                {
                    Logger.Error("Error Occurred In ResultsViewModel");
                    Logger.Error($"Exception {e} Occurred With Message:\n{e.Message}");
                    // Every error from the three modes, including rethrown ones from the helpers
                    // below, ends here as one generic message box.
                    System.Windows.Forms.MessageBox.Show(GenericCamMessageResources.TDMGC0001);
                }
            }
        }

        /// <summary>
        /// Both lists are fetched for the same ActiveToolListId, and the position parameter id is
        /// resolved once before the loop. Entries are checked one after another, so the result
        /// keeps the order of ToolListEntries, and entries for which CheckIfToolMappingExists
        /// returns null are left out.
        /// </summary>
        private async Task LoadToolsForToolListFilterSearch()
        {
            var mappedToolList = await _camDataRepository.GetMappedToolListAsync(GenericCamContext.ActiveToolListId);
            var toolList = await _camDataRepository.GetToolListAsync(GenericCamContext.ActiveToolListId);
            var toolListPositionParameterId = GetToolListPositionParameterId();

            foreach (var toolEntry in toolList.ToolListEntries)
            {
                var extendedTool = await CheckIfToolMappingExists(toolEntry, toolList);

                if (extendedTool != null)
                {
                    AddMappedToolListParametersToExtendedTool(extendedTool, mappedToolList, toolListPositionParameterId, toolEntry);
                    _loadedToolList.Add(extendedTool);
                }
            }
        }

        /// <summary>
        /// Receive the parameterID of the element that has the attribute
        /// 'IsToolListPositionParameter' = "true". This is only retrievable
        /// from within the configuration file. 
        /// </summary>
        /// <returns>ParameterId of toolListPositionParameter element.</returns>
        private string GetToolListPositionParameterId()
        {
            string toolListPositionParameterId;
            // First throws if no class with id GeneralToolListParameters is loaded. A null
            // parameter collection, or one with no flagged parameter, throws an Exception carrying
            // the same message. If several parameters are flagged, the first one wins.
            if (GenericCamContext.LoadedToolClasses.First(c => c.Id.Equals(StringConstants.GeneralToolListParameters)).Parameters != null)
            {
                if (GenericCamContext.LoadedToolClasses.First(c => c.Id.Equals(StringConstants.GeneralToolListParameters)).Parameters.Any(p => p.IsToolListPositionParameter))
                {
                    toolListPositionParameterId = GenericCamContext.LoadedToolClasses.First(c => c.Id.Equals(StringConstants.GeneralToolListParameters)).Parameters.First(p => p.IsToolListPositionParameter).Id;
                }
                else
                {
                    var message = "Parameter with element '" + StringConstants.IsToolListPositionParameter + "' does not exist within class '" + StringConstants.GeneralToolListParameters + "' in 'ToolClassesAndParameters.xml'";
                    Logger.Error(message);
                    throw new Exception(message);
                }
            }
            else
            {
                var message = "Parameter with element '" + StringConstants.IsToolListPositionParameter + "' does not exist within class '" + StringConstants.GeneralToolListParameters + "' in 'ToolClassesAndParameters.xml'";
                Logger.Error(message);
                throw new Exception(message);
            }
            return toolListPositionParameterId;
        }
        
        /// <summary>
        /// Example: the mapped list has parameters A and B with three values each, C with one
        /// value, and position parameter P whose values at indexes 0, 1 and 2 are 1, 5 and 7. For
        /// an entry at list position 5 the index is 1. A, B and P each add their index-1 value as a
        /// string, while C is skipped because 1 is not the maximum count of 3.
        /// </summary>
        private void AddMappedToolListParametersToExtendedTool(ExtendedTool extendedTool, MappedToolList mappedToolList, string toolListPositionParameterId, ToolListEntry toolEntry)
        {
            try
            {
                //Retrieves the maximum count of values in a parameter contained within a mappedToolList.
                //DEPENDENCY: Must be the same count of values in parameters within a single list!
                var amountOfValues = mappedToolList.Parameters.Max(p => p.Values.Count());
                // Throws when no value of the position parameter equals the entry's ListPosition,
                // and that aborts the whole tool-list load.
                var index = GetArrayPositionOfToolListPositionParameter(mappedToolList, toolListPositionParameterId, toolEntry);
                foreach (var parameter in mappedToolList.Parameters)
                {
                    //Check if count of values equals the maximum count of values needed for a parameterValue platzhalter
                    if (parameter.Values.Count().Equals(amountOfValues))
                    {
                        //Check if parameter contains a value from the same index position as toolListPositionParameter within the tool list
                        if (parameter.Values.Any(i => i.Index.Equals(index)))
                        {
                            if (parameter.Values.First(i=>i.Index.Equals(index)).Value == null)
                            {
                                // A null value is stored as null rather than converted, so a
                                // missing value stays distinguishable from an empty string.
                                extendedTool.MappedToolListParameters.Add(parameter.Id, null);
                            }
                            else
                            {
                                extendedTool.MappedToolListParameters.Add(parameter.Id, parameter.Values.First(i => i.Index.Equals(index)).Value.ToString());
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Error($"Exception {e} Occurred With Message:\n{e.Message}");
                // Rethrown so one bad entry stops LoadToolsForToolListFilterSearch and reaches the
                // handler that shows the message box.
                throw;
            }
        }

        /// <summary>
        /// Retrieve the array position of the parameterValue of the toolListPositionParameter from within the mappedToolList.
        /// </summary>
        /// <param name="mappedToolList">The tool list that was mapped for the current active Miller Tool</param>
        /// <param name="toolListPositionParameterId">The Id of the parameter which is the 'ToolListPosition'</param>
        /// <param name="toolEntry">The entry within the ToolList, also known as EntryInList</param>
        /// <returns></returns>
        private int GetArrayPositionOfToolListPositionParameter(MappedToolList mappedToolList, string toolListPositionParameterId, ToolListEntry toolEntry)
        {
            try
            {
                // Each value is passed through Convert.ToInt32, so a null value matches position 0
                // and a non-numeric value throws FormatException. The Index of the first match is
                // returned. First throws if the parameter id is absent or no value matches.
                return mappedToolList.Parameters.First(p => p.Id.Equals(toolListPositionParameterId)).Values.First(v => Convert.ToInt32(v.Value) == toolEntry.ListPosition).Index;
            }
            catch (Exception e)
            {
                // Logs the lookup context first, then the exception, and rethrows.
                Logger.Info($"Could not find array index position for: '{toolEntry.EntryId}' of parameter: '{toolListPositionParameterId}' within mapped tool list: '{mappedToolList.Id}'");
                Logger.Error(e);
                throw;
            }
        }

        /// <summary>
        /// Checks If ToolMapping In ToolEntry Is a Toolmap Or a New Tool
        /// <param name="toolEntry">ToolEntry whose EntryId is the ToolMapId or a New Tool</param>
        /// <param name="toolList">The opened toollist </param>
        /// <returns>Extended Tool With Or Without Mapping</returns>
        /// </summary>
        private async Task<ExtendedTool> CheckIfToolMappingExists(ToolListEntry toolEntry, ToolList toolList)
        {
            // Stays null for any entry that is not a ToolMap, which tells the caller to skip it.
            ExtendedTool extendedTool = null;

            if (toolEntry.Type.Equals(ToolListEntryType.ToolMap))
            {
                try
                {
                    var active = await _camDataRepository.IsToolAvailableAsync(toolEntry.EntryId);
                    // Only the Id is filled in on the tool; the repository's availability answer
                    // is passed as the third argument.
                    extendedTool = new ExtendedTool(new Mapping.Tool.DataContracts.Models.Tool { Id = toolEntry.EntryId }, toolEntry, active);
                }
                catch (Exception ex)
                {
                    // An error whose message contains "Bad Request" is taken to mean the tool map
                    // was not found, and the entry is still kept with availability false. Every
                    // other error propagates.
                    if (ex.Message.Contains("Bad Request"))
                    {
                        extendedTool = new ExtendedTool(new Mapping.Tool.DataContracts.Models.Tool { Id = toolEntry.EntryId }, toolEntry, false); 
                        //BAD REQUEST:::: THE TOOLMAP WAS NOT FOUND! BUT when u create the new Tool.  It will be fine
                    }
                    else
                    {
                        throw;
                    }
                }             
            }
            return extendedTool;
        }
        
        #endregion

        /// <summary>
        /// listPosition is only used in ToolListFilterSearch mode, where it picks the tool instead
        /// of toolId.
        /// </summary>
        public void ToolSelected(string toolId, int? listPosition = null)
        {
            // With more than one tool selected through AddSelectedToolId, no single active tool is
            // loaded.
            if (GenericCamContext.SelectedToolIds.Count > 1) return;

            // Published with a null payload before the load starts; UpdateToolEvent later carries
            // the loaded tool.
            _eventAggregator.GetEvent<ToolSelectedEvent>().Publish(null);
            // SetActiveTool is async void, so this method returns before the tool is loaded, and
            // its errors never reach the caller.
            SetActiveTool(toolId, listPosition);
        }

        private async Task<IEnumerable<Mapping.Tool.DataContracts.Models.Tool>> LoadResults()
        {
            if (GenericCamContext.SelectedToolClass == null || GenericCamContext.SelectedParameterIds == null)
            {
                // A null return here reaches the foreach in LoadToolsAndFillResultTable.
                return null;
            }

            using (new ActivityScope(Logger.Source, "ResultViewModel: Loading Tools"))
            {
                RequestFilter requestFilter;
                // Filters are copied with ToList only when present; otherwise the request has only
                // class and parameter ids.
                if (GenericCamContext.SelectedParameterFilters != null)
                {
                    requestFilter = new RequestFilter
                    {
                        ClassId = GenericCamContext.SelectedToolClass,
                        ParameterIds = GenericCamContext.SelectedParameterIds,
                        ParameterFilters = GenericCamContext.SelectedParameterFilters.ToList()
                    };
                }
                else
                {
                    requestFilter = new RequestFilter
                    {
                        ClassId = GenericCamContext.SelectedToolClass,
                        ParameterIds = GenericCamContext.SelectedParameterIds
                    };
                }

                try
                {
                    return await _camDataRepository.GetToolsAsync(requestFilter);
                }
                catch (Exception e)
                {
                    Logger.Error("Error Occurred In ResultViewModel");
                    Logger.Error($"Exception {e} Occurred With Message:\n{e.Message}");
                    // Rethrown so LoadToolsAndFillResultTable logs it again and shows the user
                    // message.
                    throw;
                }
            }
        }

        /// <summary>
        /// Every path ends in the finally, which publishes UpdateToolEvent. The payload is null
        /// after a failure, and it is the previous active tool when listPosition is missing or the
        /// mode matches neither branch.
        /// </summary>
        private async void SetActiveTool(string toolId, int? listPosition)
        {
            using (new ActivityScope(Logger.Source, "ResultViewModel: Loading Tool With Following Id: " + toolId))
            {
                try
                {
                    if (GenericCamContext.ToolManagerSearchMode.Equals(ToolManagerSearchMode.FilterSearch) || GenericCamContext.ToolManagerSearchMode.Equals(ToolManagerSearchMode.LoadedTool))
                    {
                        GenericCamContext.ActiveTool = await _camDataRepository.GetToolAsync(toolId);
                    }
                    else if (GenericCamContext.ToolManagerSearchMode.Equals(ToolManagerSearchMode.ToolListFilterSearch))
                    {
                        if (listPosition != null)
                        {
                            // Fetched by list id and position, so toolId is used only in the
                            // activity scope name in this mode.
                            GenericCamContext.ActiveTool = await _camDataRepository.GetToolMergedWithListMappingAsync(GenericCamContext.ActiveToolListId, listPosition.Value);
                        }
                        else
                        {
                            Logger.Error("Error Occurred In ResultsViewModel");
                            Logger.Error("Tool could not be loaded. List position is not available.");
                            // ActiveTool is not cleared here, so subscribers get the previously
                            // active tool.
                            MessageBox.Show(GenericCamMessageResources.TDMGC0025);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Cleared before the finally runs, so subscribers receive null instead of a
                    // stale tool.
                    GenericCamContext.ActiveTool = null;
                    Logger.Error("Error Occurred In ResultViewModel");
                    Logger.Error($"Exception {e} Occurred With Message:\n{e.Message}");
                }
                finally
                {                    
                    _eventAggregator.GetEvent<UpdateToolEvent>().Publish(GenericCamContext.ActiveTool);
                }
            }
        }

        public void AddSelectedToolId(string toolId, int? listPosition)
        {
            // The number of entries decides whether ToolSelected acts, and listPosition is kept
            // alongside the id.
            GenericCamContext.SelectedToolIds.Add(new Tuple<string, int?>(toolId, listPosition));
        }

        public void ClearSelectedToolIds()
        {
            // Clearing the ids lets ToolSelected load a single tool again.
            GenericCamContext.SelectedToolIds.Clear();
        }
    }
}
