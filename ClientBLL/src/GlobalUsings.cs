global using Model.Client;

namespace ClientBLL
{
    internal static class ModuleSetup
    {
        /// <summary>
        /// UrlHelper calls HttpUtility before any of Common's code runs (see Common.ModuleSetup)
        /// </summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Init()
        {
            Common.ModuleSetup.Init();
        }
    }
}
