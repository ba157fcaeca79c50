global using ClientBLL;
global using ClientConfig = ClientBLL.Config;
global using get_keywords = DataType.get_keywords;
global using send_keywords = DataType.send_keywords;

namespace BLL
{
    internal static class ModuleSetup
    {
        /// <summary>
        /// Baidu.GetRankInfo calls HttpUtility before any of Common's code runs (see Common.ModuleSetup)
        /// </summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Init()
        {
            Common.ModuleSetup.Init();
        }
    }
}
