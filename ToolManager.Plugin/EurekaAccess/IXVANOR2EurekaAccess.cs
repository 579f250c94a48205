/*
 * Copies every file in an asset folder into one fixed folder under the user's temp directory and
 * then has IxvanorXmlHelper.SaveToolAsXml write the tool's XML there. It also turns the stored
 * culture name into a two-letter interface culture. The configuration and culture name passed to
 * the constructor are kept for these calls.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using IXVANOR.External.Logger;
using IXVANOR.Mapping.Tool.DataContracts.Models;

namespace EurekaAccess
{
    public class IXVANOR2EurekaAccess
    {
        private readonly Configuration _config;

        public string _cultureName;

        public IXVANOR2EurekaAccess(Configuration config, string cultureName)
        {
            _config = config;
            _cultureName = cultureName;
        }

        public bool CreateCamTool(Tool tool, string assetFolderPath)
        {
            Logger.WriteLine(TraceEventType.Information, "CreateCamTool assetFolderPath: " + assetFolderPath);
            // The same folder is used on every call, so files from earlier tools stay there and
            // files with the same name are overwritten.
            var tempDir = Path.Combine(Path.GetTempPath(), "Dorlerex", "IXVANOR2Eureka");
            Directory.CreateDirectory(tempDir);
            Logger.WriteLine(TraceEventType.Information, "Copy file for tool: " + tool.Id);

            // Only files directly in the asset folder are copied; subfolders are not searched.
            var files = Directory.GetFiles(assetFolderPath);
            foreach (var file in files)
                File.Copy(file, Path.Combine(tempDir, Path.GetFileName(file)), true);

            // The path returned by SaveToolAsXml is discarded; the method returns true unless an
            // exception escapes.
            IxvanorXmlHelper.SaveToolAsXml(tool, _config, tempDir);
            return true;
        }

        public CultureInfo GetCamInterfaceLanguage()
        {
            try
            {
                // Only the first two characters are used, for example "de-DE" gives "de"; a null
                // or one-character name throws and ends up at the "en" fallback.
                return new CultureInfo(_cultureName.Substring(0, 2));
            }
            catch (Exception ex)
            {
                Logger.WriteLine(TraceEventType.Error,
                    "Failed to Get GetCamInterfaceLanguage \n " + ex.Message);
                return new CultureInfo("en");
            }
        }

        /// <summary>
        /// Writes the tool's fields to the console one per line, listing every value of each
        /// parameter under its id.
        /// </summary>
        private void DumpTool(Tool tool, string assetFolderPath)
        {
            Console.WriteLine(assetFolderPath);
            Console.WriteLine(tool.ClassId);
            Console.WriteLine(tool.AssetId);
            Console.WriteLine(tool.GroupId);
            Console.WriteLine(tool.Id);
            Console.WriteLine(tool.LastChanged);
            foreach (var parameter in tool.Parameters)
            {
                Console.WriteLine(parameter.Id);
                foreach (var val in parameter.Values) Console.WriteLine(val.Value);
            }

            Console.WriteLine(tool.ToolType);
            Console.WriteLine(tool.UnitOfMeasure);
        }
    }
}
