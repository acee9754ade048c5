// Stand-in for R2API's network compatibility attribute.
namespace R2API.Utils
{
    public enum CompatibilityLevel { NoNeedForSync }

    public enum VersionStrictness { DifferentModVersionsAreOk }

    public class NetworkCompatibility(CompatibilityLevel compatibility, VersionStrictness versionStrictness) : Attribute;
}
