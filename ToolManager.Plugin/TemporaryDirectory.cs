/*
 * Creates a uniquely named folder under the system temp path and deletes it, with all its
 * contents, when disposed or finalized.
 */
using System;
using System.IO;

namespace ToolManager.Plugin
{
    /// <summary>
    /// Auto cleaned temporary directory
    /// </summary>
    public class TemporaryDirectory : IDisposable
    {
        private bool _disposed;

        public DirectoryInfo DirectoryInfo { get; private set; }

        public TemporaryDirectory()
        {
            DirectoryInfo = new DirectoryInfo(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            DirectoryInfo.Create();
        }

        ~TemporaryDirectory()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Both paths delete recursively; the flag is set only after Delete returns, so a delete
        /// that throws leaves it unset and a later call retries.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed) return;

            // Clean up the directory

            DirectoryInfo.Delete(recursive: true);
            _disposed = true;
        }
    }
}
