/*
 * Turns a search request into a sequence of Prism events chosen by the search mode held in the
 * shared context. The request arrives either through StartSearchEvent or through a direct call
 * from the view's button, and both paths end in SearchButtonClicked.
 */
using IXVANOR.Cam.GenericCamUI.Context;
using IXVANOR.Cam.GenericCamUI.EventManager;
using IXVANOR.Cam.GenericCamUI.Enums;
using IXVANOR.Cam.GenericCamUI.Helpers;
using Prism.Events;
using System;
using IXVANOR.Cam.GenericCamUI.Constants;
using Prism.Regions;

namespace IXVANOR.Cam.GenericCamUI.SearchToolsModule.ViewModels
{
    public class SearchToolsViewModel : NotifyPropertyChanged
    {

        #region members

        private readonly IEventAggregator _eventAggregator;
        private readonly GenericCamContext _genericCamContext;

        #endregion

        public SearchToolsViewModel(IEventAggregator eventAggregator, GenericCamContext genericCamContext)
        {
            _eventAggregator = eventAggregator;
            _genericCamContext = genericCamContext;

            eventAggregator.GetEvent<StartSearchEvent>().Subscribe(SearchButtonClicked);
        }

        public void SearchButtonClicked()
        {
            // The mode is read on every call, so a change in the context takes effect at the next
            // search; a mode other than these three publishes nothing.
            if (_genericCamContext.ToolManagerSearchMode.Equals(ToolManagerSearchMode.FilterSearch))
            {
                // normal search with optional parameter search-filters
                _eventAggregator.GetEvent<UpdateParameterFiltersEvent>().Publish();

                // Comes after the filter update so that subscribers running on the publisher
                // thread see the updated filters before the results are renewed.
                _eventAggregator.GetEvent<RenewResultsViewEvent>().Publish();
                _eventAggregator.GetEvent<ClearDrawingViewEvent>().Publish();
                _eventAggregator.GetEvent<ClearToolDetailsViewEvent>().Publish();
            }
            else if (_genericCamContext.ToolManagerSearchMode.Equals(ToolManagerSearchMode.IdSearch))
            {
                // id search only
                _eventAggregator.GetEvent<StartToolIdSearchEvent>().Publish();
            }
            else if (_genericCamContext.ToolManagerSearchMode.Equals(ToolManagerSearchMode.ToolListFilterSearch))
            {
                // list search with tool-items and search-filters from ToolListView
                _eventAggregator.GetEvent<UpdateToolListFiltersEvent>().Publish();
                // In list mode the regions are cleared before the list search starts, whereas
                // filter mode clears only the drawing and tool-details views.
                _eventAggregator.GetEvent<ClearRegionsEvent>().Publish();
                _eventAggregator.GetEvent<StartToolListSearchEvent>().Publish();
            }
        }
    }
}
