/*
 * Under Mono the first HttpUtility call looks up its encoder in ASP.NET's configuration, and that
 * replaces the program's own settings (appSettings, system.net) with the web ones. Choosing the
 * default encoder when Common loads keeps the program's settings.
 */
namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

namespace Common
{
    internal static class ModuleSetup
    {
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Init()
        {
            System.Web.Util.HttpEncoder.Current = new System.Web.Util.HttpEncoder();
        }
    }
}
