/*
 * Reads an optional culture name from the command line, defaulting to "en", sets it on a
 * ToolManagerBootstrapper, then calls Dispatch and UnLoad in that order.
 */
using ToolManager.Plugin;

namespace TeltaTo
{
    public class IXVANORConnector
    {
        /// <summary>
        /// 默认使用英文界面跳转
        /// </summary>
        /// <param name="args">支持的语言en/zh-cn/zh-tw</param>
        private static void Main(string[] args)
        {
            var cultureName = "en";
            // Null args, no arguments or more than one argument keep the "en" default; only a lone
            // argument replaces it.
            if (args != null && args.Length == 1)
            {
                cultureName = args[0];
            }

            //切换语言区域
            var bootstrapper = new ToolManagerBootstrapper();
            bootstrapper.SetCultureName( cultureName);

            bootstrapper.Dispatch();
            bootstrapper.UnLoad();
        }
    }
}
