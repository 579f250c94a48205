/*
 * WinForms user control that holds the tool-import button and forwards its clicks to the view
 * model passed into the constructor. GetViewModel returns that same instance through
 * IWinFormDataContext.
 */
using System;
using System.Windows.Forms;
using Prism.Regions;
using IXVANOR.Cam.GenericCamUI.NavigationModule.ViewModels;
using IXVANOR.GenericCam.TranslationResources;

namespace IXVANOR.Cam.GenericCamUI.NavigationModule.Views
{
    public partial class NavigationView: UserControl, IWinFormDataContext
    {
        private readonly NavigationViewModel _navigationViewModel;

        public NavigationView(NavigationViewModel navigationViewModel)
        {
            _navigationViewModel = navigationViewModel;
            // The button is created in InitializeComponent, so this call must come before
            // SubscribeEvents attaches the click handler.
            InitializeComponent();
            SubscribeEvents();
        }

        public void SubscribeEvents()
        {
            ToolImportButton.Click += TransferButtonClicked;
        }

        ~NavigationView()
        {
            ToolImportButton.Click -= TransferButtonClicked;
        }

        public object GetViewModel()
        {
            return _navigationViewModel;
        }

        /// <summary>
        /// The view model method is async void, so this handler returns at its first await and does
        /// not wait for the import to finish.
        /// </summary>
        private void TransferButtonClicked(object sender, EventArgs e)
        {
            _navigationViewModel.TransferButtonClicked();
        }
    }
}
