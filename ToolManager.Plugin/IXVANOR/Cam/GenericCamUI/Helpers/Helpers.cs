using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Runtime.CompilerServices;

namespace IXVANOR.Cam.GenericCamUI.Helpers
{
    /// <summary>
    /// Base of the view models whose properties the views bind to.
    /// </summary>
    public abstract class NotifyPropertyChanged : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            return true;
        }
    }

    /// <summary>
    /// Reads the appSettings of the plug-in's own .config (ToolManager.Plugin.dll.config).
    /// </summary>
    public class AppSettingsHelper
    {
        private readonly Configuration _configuration;

        public AppSettingsHelper(string pluginPath)
        {
            _configuration = ConfigurationManager.OpenExeConfiguration(pluginPath);
        }

        /// <summary>
        /// The setting's value; throws when the setting is missing.
        /// </summary>
        public string GetValue(string key)
        {
            var setting = _configuration.AppSettings.Settings[key]
                          ?? throw new ConfigurationErrorsException("Setting '" + key + "' is missing in " + _configuration.FilePath);
            return setting.Value;
        }

        public T GetEnumValue<T>(string key) where T : struct
        {
            return (T)Enum.Parse(typeof(T), GetValue(key), true);
        }
    }
}
