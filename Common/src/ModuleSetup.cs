/*
 * Under Mono the first HttpUtility call looks up its encoder in ASP.NET's configuration, and that
 * replaces the program's own settings (appSettings, system.net) with the web ones. Choosing the
 * default encoder when Common, ClientBLL or BLL loads (whichever comes first) keeps the program's
 * settings.
 */
namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

namespace Common
{
    public static class ModuleSetup
    {
        [System.Runtime.CompilerServices.ModuleInitializer]
        public static void Init()
        {
            System.Web.Util.HttpEncoder.Current = new System.Web.Util.HttpEncoder();
        }
    }
}
