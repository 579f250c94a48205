/*
 * Handles the tool-import button by choosing between a batch transfer of the context's selected
 * tools and a transfer of the single active tool. Before a tool is imported, the user must confirm
 * it whenever any of its repository states carries a note. Both paths hand each accepted tool to
 * ImportTool and then pass the collected list to ImportSelectedToolsAtOnce. Failures are caught,
 * logged through Logger and shown in message boxes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using IXVANOR.Cam.GenericCamUI.Contracts;
using IXVANOR.Cam.GenericCamUI.Context;
using IXVANOR.Cam.GenericCamUI.Enums;
using IXVANOR.CamData.Repository.Contracts;
using IXVANOR.External.Logger;
using IXVANOR.Mapping.Tool.DataContracts.Models;
using IXVANOR.GenericCam.TranslationResources;

namespace IXVANOR.Cam.GenericCamUI.NavigationModule.ViewModels
{
    public class NavigationViewModel
    {
        private readonly IImportToolService _importToolService;
        private readonly GenericCamContext _genericCamContext;
        private readonly ICamDataRepository _camDataRepository;

        public NavigationViewModel(IImportToolService importToolService, GenericCamContext genericCamContext, ICamDataRepository camDataRepository)
        {
            _importToolService = importToolService;
            _genericCamContext = genericCamContext;
            _camDataRepository = camDataRepository;
        }

        /// <summary>
        /// The batch path runs only in Multiple mode with more than one selected id. For example,
        /// Multiple mode with exactly one selected id falls through to the active tool instead. The
        /// using block wraps the await, so the activity scope closes only after the batch finishes.
        /// </summary>
        public async void TransferButtonClicked()
        {
            using (new ActivityScope(Logger.Source, "NavigationViewModel: Starting Tool Import"))
            {
                if (_genericCamContext.ToolSelectionMode == ToolSelectionMode.Multiple && _genericCamContext.SelectedToolIds.Count > 1)
                {
                    await MultipleToolTransfer();
                    return;
                }

                SingleToolTransfer();
            }
        }

        /// <summary>
        /// Each selected id is a pair: Item1 is the string tool id, and Item2 is an optional
        /// mapping number that is cast to int. An error on one tool is reported and that tool is
        /// skipped while the loop continues. The outer catch covers the loop and the batch import.
        /// </summary>
        private async Task MultipleToolTransfer()
        {
            List<Tool> toolsToBeTransferred = new List<Tool>();
            try
            {
                foreach (var toolId in _genericCamContext.SelectedToolIds)
                {
                    try
                    {
                        Tool tool;
                        if (_genericCamContext.ToolManagerSearchMode == ToolManagerSearchMode.ToolListFilterSearch)
                        {
                            // In the tool list search an id with a mapping number gets the tool
                            // merged with the active list's mapping. Without a number, the plain
                            // tool is loaded by Item1.
                            if (toolId.Item2 != null)
                            {
                                tool = await _camDataRepository.GetToolMergedWithListMappingAsync(_genericCamContext.ActiveToolListId, (int)toolId.Item2);
                            }
                            else
                            {
                                tool = await _camDataRepository.GetToolAsync(toolId.Item1);
                            }
                        }
                        else
                        {
                            tool = await _camDataRepository.GetToolAsync(toolId.Item1);
                        }
                        // A tool that was not loaded is reported below like one whose import
                        // throws, and neither goes into the batch.
                        if (tool == null)
                            throw new InvalidOperationException("The tool " + toolId.Item1 + " was not loaded");
                        // The note check always uses Item1, even when the tool was loaded through
                        // its list mapping. ImportTool runs for each accepted tool as it is
                        // accepted, before the batch call.
                        if (CheckForToolStatusNote(toolId.Item1))
                        {
                            _importToolService.ImportTool(tool);
                            toolsToBeTransferred.Add(tool);
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.Error("Error Occurred In NavigationViewModel");
                        Logger.Error($"Exception {e} Occurred With Message:\n{e.Message}");
                        MessageBox.Show(string.Format(GenericCamMessageResources.TDMGC0006, toolId));
                    }
                }

                // The batch receives the tools in reverse selection order, so selecting A, B and C
                // passes C, B and A.
                toolsToBeTransferred.Reverse();
                // This call still runs when every tool failed or was declined, and then it
                // receives an empty list.
                _importToolService.ImportSelectedToolsAtOnce(toolsToBeTransferred);
            }
            catch (Exception e)
            {
                Logger.Error("Error Occurred In NavigationViewModel");
                Logger.Error($"Exception {e} Occurred With Message:\n{e.Message}");
                MessageBox.Show(GenericCamMessageResources.TDMGC0001);
            }
        }

        /// <summary>
        /// Uses the context's ActiveTool directly, without loading it from the repository. It makes
        /// the same ImportTool-then-batch pair of calls as the multiple path, with a one-element
        /// list.
        /// </summary>
        private void SingleToolTransfer()
        {
            try
            {
                if (_genericCamContext.ActiveTool != null)
                {
                    if (CheckForToolStatusNote(_genericCamContext.ActiveTool.Id))
                    {
                        _importToolService.ImportTool(_genericCamContext.ActiveTool);
                        _importToolService.ImportSelectedToolsAtOnce(new List<Tool>() { _genericCamContext.ActiveTool });
                    }
                }
                else
                {
                    MessageBox.Show(GenericCamMessageResources.TDMGC0007);
                }
            }
            catch (Exception e)
            {
                Logger.Error("Error Occurred In NavigationViewModel");
                Logger.Error($"Exception {e} Occurred With Message:\n{e.Message}");
                MessageBox.Show(string.Format(GenericCamMessageResources.TDMGC0006, _genericCamContext.ActiveTool.Id));
            }
        }

        /// <summary>
        /// Returns true when the repository returns null or no state has a note. When at least one
        /// note exists, the user sees the notes in a Yes/No box, and only Yes returns true. A
        /// repository failure shows TDMGC0021 and returns false, so the tool is not imported.
        /// </summary>
        private bool CheckForToolStatusNote(string toolId)
        {
            try
            {
                var toolStatesResultList = GetToolStates(toolId);
                if (toolStatesResultList != null)
                {
                    if (toolStatesResultList.Any(a => !string.IsNullOrEmpty(a.Note)))
                    {
                        if (MessageBox.Show(GetToolStatesConcatenated(toolStatesResultList), GenericCamMessageResources.TDMGC0022, MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                            DialogResult.Yes)
                        {
                            return true;
                        }
                        return false;
                    }
                }

                return true;
            }
            catch (Exception)
            {
                MessageBox.Show(GenericCamMessageResources.TDMGC0021);
                return false;
            }
        }

        /// <summary>
        /// Only states that have a note are listed. The label is the State1 or State2 resource
        /// text, or empty for any other state number. For example, a State2 entry with Id "T1",
        /// Name "Drill" and Note "worn" adds "\n&lt;State2 text&gt;: T1 / Drill\nNote: worn\n".
        /// </summary>
        private string GetToolStatesConcatenated(List<ToolState> toolStates)
        {
            string toolStateConcatenated = string.Empty;
            foreach (ToolState toolState in toolStates)
            {
                if (!string.IsNullOrEmpty(toolState.Note))
                {
                    string stateNumber = string.Empty;
                    if (toolState.StateNumber == StateNumber.State1)
                    {
                        stateNumber = GenericCamScreenResources.State1;
                    }
                    if (toolState.StateNumber == StateNumber.State2)
                    {
                        stateNumber = GenericCamScreenResources.State2;
                    }

                    toolStateConcatenated += $"\n{stateNumber}: {toolState.Id} / {toolState.Name}\nNote: {toolState.Note}\n";
                }
            }

            return toolStateConcatenated;
        }

        /// <summary>
        /// The exception is logged here and then rethrown, so CheckForToolStatusNote can show its
        /// message and decline the tool.
        /// </summary>
        private List<ToolState> GetToolStates(string toolId)
        {
            try
            {
                return _camDataRepository.GetToolStates(toolId);
            }
            catch (Exception e)
            {
                Logger.Error("Error Occurred In NavigationViewModel");
                Logger.Error($"Exception {e} Occurred With Message:\n{e.Message}");
                throw;
            }
        }
    }
}
