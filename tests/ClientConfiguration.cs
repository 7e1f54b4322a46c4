// Windows Forms under Mono draws text through libgdiplus and fontconfig, which crash when two test
// threads measure fonts at once, so the test classes run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

namespace Valleza.Tests
{
    using System.Configuration;
    using System.Reflection;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Under Mono the first use of System.Web (HttpUtility, as Valleza.CodeDOM and Valleza.Web
    /// call it) swaps the process's configuration system for the web one, which does not read this
    /// test assembly's config file. The test process shares one AppDomain for all classes, so the
    /// database tests put the application's configuration system back before they read it.
    /// </summary>
    internal static class ClientConfiguration
    {
        private static readonly FieldInfo ConfigSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
        private static object saved;

        [ModuleInitializer]
        internal static void Save()
        {
            saved = ConfigSystem.GetValue(null);
        }

        internal static void Restore()
        {
            ConfigSystem.SetValue(null, saved);
        }
    }
}
