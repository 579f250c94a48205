/*
 * Hosts the search button as a WinForms user control and passes each click to its view model,
 * which it also hands out through GetViewModel.
 */
using IXVANOR.Cam.GenericCamUI.SearchToolsModule.ViewModels;
using Prism.Regions;
using System;
using System.Windows.Forms;

namespace IXVANOR.Cam.GenericCamUI.SearchToolsModule.Views
{
    public partial class SearchToolsView : UserControl, IWinFormDataContext
    {
        private readonly SearchToolsViewModel _searchToolsViewModel;

        public SearchToolsView(SearchToolsViewModel searchToolsViewModel)
        {
            _searchToolsViewModel = searchToolsViewModel;

            // InitializeComponent creates SearchToolsButton, so it must run before SubscribeEvents
            // attaches the click handler.
            InitializeComponent();
            SubscribeEvents();
        }

        private void SubscribeEvents()
        {
            SearchToolsButton.Click += SearchButtonClicked;
        }

        /// <summary>
        /// Unsubscribe from events
        /// </summary>
        ~SearchToolsView()
        {
            // Runs only when the garbage collector finalizes the control, and detaches the click
            // handler from the button.
            SearchToolsButton.Click -= SearchButtonClicked;
        }

        public void SearchButtonClicked(object sender, EventArgs e)
        {
            _searchToolsViewModel.SearchButtonClicked();
        }

        public object GetViewModel()
        {
            return _searchToolsViewModel;
        }
    }
}
