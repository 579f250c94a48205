using System;
using System.Collections.Generic;
using System.Linq;
using IXVANOR.External.Logger;
using IXVANOR.Mapping.Tool.DataContracts.Models;

namespace IXVANOR.Cam.GenericCamUI.Contracts
{
    public interface IImportToolService
    {
        /// <summary>
        /// Takes one confirmed tool into the transfer.
        /// </summary>
        void ImportTool(Tool tool);

        /// <summary>
        /// Imports the transfer's tools at once.
        /// </summary>
        void ImportSelectedToolsAtOnce(List<Tool> tools);
    }

    /// <summary>
    /// Collects the tools of one transfer and hands them, each once, to the bootstrapper's
    /// ImportSelectedToolsAtOnceHandler.
    /// </summary>
    public class ImportToolService : IImportToolService
    {
        private readonly Func<Func<List<Tool>, bool>> _importHandler;
        private readonly List<Tool> _transfer = new List<Tool>();

        public ImportToolService(Func<Func<List<Tool>, bool>> importHandler)
        {
            _importHandler = importHandler;
        }

        public void ImportTool(Tool tool)
        {
            if (!_transfer.Contains(tool))
                _transfer.Add(tool);
        }

        public void ImportSelectedToolsAtOnce(List<Tool> tools)
        {
            var batch = tools.Concat(_transfer).Distinct().ToList();
            _transfer.Clear();
            var handler = _importHandler();
            if (handler == null)
            {
                Logger.Error("No import handler is set; " + batch.Count + " tools were not imported");
                return;
            }
            handler(batch);
        }
    }
}
