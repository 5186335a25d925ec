namespace Skoruba.Duende.IdentityServer.Admin.EntityFramework.Admin.Storage.ConfigurationRules;

/// <summary>
/// Registry of validation rules known to the application. Distinguishes the rules distributed
/// with the template (built-in) from rules registered by an installation.
/// </summary>
public interface IConfigurationRuleRegistry
{
    /// <summary>
    /// Every known rule.
    /// </summary>
    IReadOnlyList<ConfigurationRuleDescriptor> Rules { get; }

    /// <summary>
    /// Descriptor for a rule key, or <c>null</c> when no rule knows the key.
    /// </summary>
    ConfigurationRuleDescriptor Find(string key);
}
