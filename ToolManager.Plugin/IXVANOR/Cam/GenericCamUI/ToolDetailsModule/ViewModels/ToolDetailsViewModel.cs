/*
 * Holds the DataTable the tool-details grid is bound to, plus the IsLoading flag that drives the
 * loading indicator. Each UpdateToolEvent arrives on the UI thread. A non-null tool fills the
 * table through ToolDetailsGridHelper and clears IsLoading; a null tool clears the flag and shows
 * a message box instead.
 */
namespace IXVANOR.Cam.GenericCamUI.ToolDetailsModule.ViewModels
{
    using System.Data;
    using System.Windows.Forms;

    using Prism.Events;

    using IXVANOR.Cam.GenericCamUI.EventManager;
    using IXVANOR.Cam.GenericCamUI.Helpers;
    using IXVANOR.Cam.GenericCamUI.ToolDetailsModule.Helper;
    using IXVANOR.External.Logger;
    using IXVANOR.Mapping.Tool.DataContracts.Models;

    using IXVANORResources = IXVANOR.GenericCam.TranslationResources.GenericCamScreenResources;
    using IXVANORMessages = IXVANOR.GenericCam.TranslationResources.GenericCamMessageResources;

    public class ToolDetailsViewModel : NotifyPropertyChanged
    {
        private readonly ToolDetailsGridHelper _toolDetailsGridHelper;
        private bool _retrievingTool;
        private bool _isLoading;

        /// <summary>
        /// The view binds to this instance and to its column events once at construction, so the
        /// table is filled in place; assigning a new table would not reach the grid.
        /// </summary>
        public DataTable ToolDetails { get; set; }

        public bool IsLoading
        {
            get
            {
                return this._isLoading;
            }

            set
            {
                // The name passed here must match the property name, because the view's indicator
                // bindings listen for it.
                SetField(ref this._isLoading, value, "IsLoading");
            }
        }

        public ToolDetailsViewModel(IEventAggregator eventAggregator, ToolDetailsGridHelper toolDetailsGridHelper)
        {
            _toolDetailsGridHelper = toolDetailsGridHelper;

            ToolDetails = new DataTable();

            eventAggregator.GetEvent<UpdateToolEvent>().Subscribe(
              this.SetToolDetails,
              ThreadOption.UIThread);
        }

        public void SetLoadingIndicator()
        {
            this.IsLoading = true;
        }

        private void SetToolDetails(Tool tool)
        {
            if (tool != null)
            {
                using (new ActivityScope(Logger.Source, "ToolDetailsViewModel: Setting Tool Details"))
                {
                    // Guards against a nested update on the same thread while the grid is being
                    // filled; a nested call skips filling but still clears IsLoading.
                    if (!_retrievingTool)
                    {
                        this._retrievingTool = true;
                        _toolDetailsGridHelper.ConfigurateGrid(ToolDetails, tool);
                        this._retrievingTool = false;
                    }

                    this.IsLoading = false;
                }
            }
            else
            {
                this.IsLoading = false;
                MessageBox.Show(IXVANORMessages.TDMGC0005);
            }
        }
    }
}
