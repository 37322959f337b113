// Test stand-in for WPF's PresentationFramework, which Mono lacks: Mono loads the type of every
// assembly attribute when Strings' resource manager starts, and Kingdee.K3.Setup.UI carries
// ThemeInfoAttribute. This assembly holds just that attribute, so the tests can read Strings.
namespace System.Windows
{
    public enum ResourceDictionaryLocation
    {
        None,
        SourceAssembly,
        ExternalAssembly
    }

    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ThemeInfoAttribute : Attribute
    {
        public ThemeInfoAttribute(ResourceDictionaryLocation themeDictionaryLocation, ResourceDictionaryLocation genericDictionaryLocation)
        {
        }
    }
}
