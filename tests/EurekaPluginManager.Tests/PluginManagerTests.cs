/*
 * xUnit tests of the Eureka plug-in manager. One test drives it through the exported Module1
 * functions the way native callers would: it passes ANSI strings in unmanaged memory and frees the
 * strings it gets back. The others call the EurekaPluginManager class or EurekaPluginForm
 * directly. The first test expects the sample plug-in to be the only one found.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

namespace EurekaPluginManager.Tests
{
    public class PluginManagerTests
    {
        /// <summary>
        /// The SamplePlugin Guid in lower case with braces, the form in which GetPluginCLSID
        /// returns it.
        /// </summary>
        private const string SampleId = "{6b1f3e52-2c4d-4b7a-9e15-3d8a0c7f4e21}";

        [Fact]
        public unsafe void InitLoadsThePluginsOfItsFolderAndUnloadRemovesOne()
        {
            IntPtr moniker = Marshal.StringToHGlobalAnsi("!Eureka.Application");
            // 0 is the success result, as it is for UnloadPlugin below.
            Assert.Equal(0, Module1.EurekaPluginManager_Init((sbyte*)moniker, 0));
            Marshal.FreeHGlobal(moniker);

            Assert.Equal(1, Module1.EurekaPluginManager_GetPluginCount());
            Assert.Equal("Sample plug-in", Take(Module1.EurekaPluginManager_GetPluginName(0)));
            Assert.Equal(SampleId, Take(Module1.EurekaPluginManager_GetPluginCLSID(0)));

            // After a successful unload, the count drops from 1 to 0.
            Assert.Equal(0, Unload(SampleId));
            Assert.Equal(0, Module1.EurekaPluginManager_GetPluginCount());
        }

        [Fact]
        public void AnIndexOutOfRangeGivesAnEmptyStringAndAnUnknownIdGivesOne()
        {
            var manager = new EurekaPluginManager();
            manager.InitManager("", 0);

            Assert.Equal("", manager.GetPluginName(1));
            Assert.Equal("", manager.GetPluginDescription(-1));
            Assert.Equal("", manager.GetPluginCLSID(1));
            Assert.Equal(1, manager.UnloadPlugin("{00000000-0000-0000-0000-000000000000}"));
            manager.UnloadPlugin(SampleId);
        }

        [Fact]
        public void AnAssemblyWithoutAPluginTypeIsNotLoaded()
        {
            var manager = new EurekaPluginManager();

            // The assembly that defines IEurekaPlugin holds no plug-in type, so GetPlugin returns
            // null for it.
            Assert.Null(manager.GetPlugin("", typeof(IEurekaPlugin).Assembly.Location));
        }

        [Fact]
        public void ClosingThePluginWindowHidesItAndRaisesFormClosed()
        {
            using (var form = new EurekaPluginForm(null))
            {
                bool closed = false;
                form.FormClosed += (sender, e) => closed = true;
                form.Show();

                // Close only hides this form and does not dispose it, yet FormClosed is still
                // raised.
                form.Close();

                Assert.True(closed);
                Assert.False(form.Visible);
                Assert.False(form.IsDisposed);
            }
        }

        /// <summary>
        /// The id is copied into unmanaged ANSI memory for the call and freed after it.
        /// </summary>
        private static unsafe int Unload(string clsid)
        {
            IntPtr text = Marshal.StringToHGlobalAnsi(clsid);
            int result = Module1.EurekaPluginManager_UnloadPlugin((sbyte*)text);
            Marshal.FreeHGlobal(text);
            return result;
        }

        /// <summary>
        /// Copies the returned native string, then frees it with FreeHGlobal, so the exported
        /// functions must allocate their results with that allocator.
        /// </summary>
        private static unsafe string Take(sbyte* text)
        {
            string value = new string(text);
            Marshal.FreeHGlobal((IntPtr)text);
            return value;
        }
    }
}
