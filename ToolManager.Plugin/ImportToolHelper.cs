using System.IO;
using System.Windows.Forms;
using EurekaAccess;
using Ionic.Zip;
using IXVANOR.CamData.Repository.Contracts;
using IXVANOR.Mapping.Tool.DataContracts;
using IXVANOR.Mapping.Tool.DataContracts.Models;
using IXVANOR.External.Logger;
using System.Configuration;

namespace ToolManager.Plugin
{
    /// <summary>
    /// Unpacks a tool's file package from the repository into a temporary folder and creates the
    /// CAM tool from the unpacked files.
    /// </summary>
    public class ImportToolHelper
    {
        private readonly ICamDataRepository _camDataRepository;

        public ImportToolHelper(ICamDataRepository camDataRepository)
        {
            _camDataRepository = camDataRepository;
        }

        /// <summary>
        /// Import tool to Access or Ixvanor
        /// </summary>
        /// <param name="tool">tool to import to Access</param>
        /// <param name="config"></param>
        /// <returns>valid flag</returns>
        public bool ImportTool(Tool tool, Configuration config)
        {
            // Start wait cursor
            Cursor.Current = Cursors.WaitCursor;
            // The usings dispose in reverse order: the temporary folder is deleted first, then the
            // zip and the package stream are closed. The unpacked files exist only while
            // DoImportTool runs.
            using (var fileStream = _camDataRepository.GetFilePackage(tool.AssetId))
            using (var zip = ZipFile.Read(fileStream))
            using (var workingDirectory = new TemporaryDirectory())
            {
                zip.ExtractAll(workingDirectory.DirectoryInfo.FullName);
                return DoImportTool(tool, workingDirectory.DirectoryInfo, config);
            }
        }

        private bool DoImportTool(Tool tool, DirectoryInfo assetsFolder, Configuration config)
        {
            // A new accessor with an empty culture name is created for each imported tool.
            var ixvanor2EurekaAccess = new IXVANOR2EurekaAccess(config, "");
            ixvanor2EurekaAccess.CreateCamTool(tool, assetsFolder.FullName);

            return true;
        }
    }
}
